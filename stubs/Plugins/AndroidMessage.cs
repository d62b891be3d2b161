// Stand-in for the Android native dialog plugin: prints the dialog's title and message.
using System;

public class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Console.WriteLine("dialog: " + title + ": " + message);
	}
}
