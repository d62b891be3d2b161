// Starts the game as example/ does, each test from a fresh app start, and keeps what it prints.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	private readonly TextWriter m_console = Console.Out;
	protected readonly StringWriter Output = new StringWriter();

	/// <summary>A new process would start with these statics unset; the app is restarted in-process.</summary>
	protected GameTest()
	{
		Engine.Quit();
		foreach (Type type in new[] { typeof(GameManager), typeof(MobileSocialPlugin), typeof(SocialGamingPlugin), typeof(MonsterBehaviour) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.IsLiteral || typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
				field.SetValue(null, field.FieldType == typeof(string) ? "" : field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
		}
		Time.timeScale = 1;
		PlayerPrefs.path = null;
		Console.SetOut(Output);
	}

	protected void Launch(string language = "en-US")
	{
		CultureInfo.CurrentUICulture = new CultureInfo(language);
		Scene.Build();
	}

	/// <summary>Runs the commands and returns the screen line after the last.</summary>
	protected string Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
		return Commands.ScreenLine();
	}

	protected string Printed { get { return Output.ToString(); } }

	protected void ClearPrinted() { Output.GetStringBuilder().Clear(); }

	protected int Count(string text)
	{
		return Printed.Split(text).Length - 1;
	}

	/// <summary>Starts a round and scores points, each leaving a Spacing trigger past the score delay.</summary>
	protected void Score(int points)
	{
		Do("click Start", "tap");
		for (int i = 0; i < points; i++) Do("pass", "wait 0.6");
	}

	/// <summary>Hits a tower, lands and waits out the display delay.</summary>
	protected string GameOver()
	{
		return Do("hit", "ground", "wait 4");
	}

	public void Dispose()
	{
		Engine.Quit();
		Console.SetOut(m_console);
	}
}
