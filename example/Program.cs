// The start: builds the scene, launches the game and runs one typed command a line, printing
// what is on screen after each. PlayerPrefs are kept in playerprefs.txt in the current folder.
using System;
using UnityEngine;

PlayerPrefs.path = "playerprefs.txt";
Scene.Build();
Console.WriteLine(Commands.ScreenLine());
string line;
while ((line = Console.ReadLine()) != null && Commands.Run(line))
{
	Console.WriteLine(Commands.ScreenLine());
}
if (line == null) Engine.Quit();
