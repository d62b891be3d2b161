// Stand-in for the Android Google Play games plugin and the service behind it: no network, each
// call prints what it was given. Connecting always succeeds; the host may raise
// "google_play_services_connection_failed" on GooglePlayConnection.instance.
using System;
using UnityEngine;

public class GooglePlayConnection : Singletone<GooglePlayConnection>
{
	public static GPConnectionState state { get; private set; }

	/// <summary>A new connection starts disconnected.</summary>
	void Awake()
	{
		state = GPConnectionState.STATE_DISCONNECTED;
	}

	public void start(int clientsToUse)
	{
		Console.WriteLine("Google Play: start");
		dispatch("connection_initialized");
	}

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Console.WriteLine("Google Play: connected");
		dispatch("player_connected");
	}
}

public class GooglePlayManager : Singletone<GooglePlayManager>
{
	public GooglePlayPlayer player { get; private set; }

	public void loadPlayer()
	{
		player = new GooglePlayPlayer();
		Console.WriteLine("Google Play: player " + player.name + " loaded");
		dispatch("player_loaded", new GooglePlayResult(true));
	}

	public void showLeaderBoardsUI() { Console.WriteLine("Google Play: show leaderboards"); }

	public void showAchivmentsUI() { Console.WriteLine("Google Play: show achievements"); }

	public void submitScore(string leaderboardName, int score)
	{
		Console.WriteLine("Google Play: submit score " + score + " to " + leaderboardName);
		dispatch("score_submited", new GooglePlayResult(true));
	}

	public void reportAchievement(string achievementName)
	{
		Console.WriteLine("Google Play: unlock " + achievementName);
		dispatch("achievement_updated", new GooglePlayResult(true));
	}

	public void incrementAchievement(string achievementName, int numsteps)
	{
		Console.WriteLine("Google Play: increment " + achievementName + " by " + numsteps);
		dispatch("achievement_updated", new GooglePlayResult(true));
	}

	public void revealAchievement(string achievementName)
	{
		Console.WriteLine("Google Play: reveal " + achievementName);
		dispatch("achievement_updated", new GooglePlayResult(true));
	}
}

public class GooglePlayPlayer
{
	public readonly string name = "Player";
}

public class GooglePlayResult
{
	public readonly bool isSuccess;

	public GooglePlayResult(bool isSuccess) { this.isSuccess = isSuccess; }
}
