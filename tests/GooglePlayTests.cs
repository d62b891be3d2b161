/*
 * Exercises the Google Play layer through SocialGamingPlugin and GooglePlayConnection. It checks
 * the connect-on-demand path of the Rank button, the queue of requests made while disconnected,
 * and the failure dialog text for each system language.
 */
using UnityEngine;
using Xunit;

public class GooglePlayTests : GameTest
{
	[Fact]
	public void Rank_connects_when_needed_and_shows_the_leaderboards()
	{
		// Turns off connecting at start, so the first Rank click has to connect on its own.
		PlayerPrefs.SetInt("ConnectGooglePlayServicesOnInitialize", 0);
		Launch();
		Do("click Rank");
		// Removing carriage returns makes the multi-line match independent of the platform's line
		// ending.
		Assert.Contains("Google Play: connected\nGoogle Play: player Player loaded\nGoogle Play: show leaderboards", Printed.Replace("\r", ""));
		Do("click Rank");
		// The second click finds the connection already open, so it shows the leaderboards again
		// without reconnecting.
		Assert.Equal(1, Count("Google Play: connected"));
		Assert.Equal(2, Count("show leaderboards"));
	}

	[Fact]
	public void Requests_made_while_disconnected_are_sent_once_on_connect_and_empty_names_ignored()
	{
		PlayerPrefs.SetInt("ConnectGooglePlayServicesOnInitialize", 0);
		Launch();
		// Empty names are sent before the connection, and none of them may show up among the
		// requests replayed later.
		SocialGamingPlugin.SubmitScore(SocialGamingPlatformID.GOOGLE_PLAY, "", 5);
		SocialGamingPlugin.UnlockAchievement(SocialGamingPlatformID.GOOGLE_PLAY, "");
		Assert.False(SocialGamingPlugin.isSocialGamingConnected(SocialGamingPlatformID.GOOGLE_PLAY));

		SocialGamingPlugin.SubmitScore(SocialGamingPlatformID.GOOGLE_PLAY, "board", 5);
		SocialGamingPlugin.ShowAchievments(SocialGamingPlatformID.GOOGLE_PLAY);
		SocialGamingPlugin.UnlockAchievement(SocialGamingPlatformID.GOOGLE_PLAY, "first");
		SocialGamingPlugin.IncrementAchievement(SocialGamingPlatformID.GOOGLE_PLAY, "steps", 2);
		SocialGamingPlugin.RevealAchievement(SocialGamingPlatformID.GOOGLE_PLAY, "hidden");
		// Simulates the connection event, which must flush each queued request exactly once.
		GooglePlayConnection.instance.dispatch("player_connected");

		foreach (string line in new[] { "submit score 5 to board", "show achievements", "unlock first", "increment steps by 2", "reveal hidden" })
		{
			Assert.Equal(1, Count("Google Play: " + line));
		}
	}

	[Theory]
	[InlineData("en-US", "dialog: Connection Failed: Google Play services could not connect.")]
	[InlineData("fr-FR", "dialog: Connexion Impossible: Impossible de se connecter aux services Google Play.")]
	public void Failed_connection_shows_the_dialog_in_the_system_language(string language, string dialog)
	{
		Launch(language);
		GooglePlayConnection.instance.dispatch("google_play_services_connection_failed");
		Assert.Contains(dialog, Printed);
	}
}
