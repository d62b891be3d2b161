// Stand-in for the Flurry analytics plugin and service: prints each session call and event.
using System;
using System.Collections.Generic;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void StartSession(string apiKey) { Console.WriteLine("Flurry: start session " + apiKey); }

	public void EndSession() { Console.WriteLine("Flurry: end session"); }

	public void LogEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in parameters) pairs.Add(pair.Key + "=" + pair.Value);
		Console.WriteLine("Flurry: event " + eventName + " {" + string.Join(", ", pairs) + "}");
	}
}
