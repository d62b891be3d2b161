/*
 * Checks what one launch shows and starts, and that quitting stops the banner and the analytics
 * session. A second case saves settings before launching and checks that the start screen, the
 * music and the Google Play connection follow them.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void Launch_shows_start_screen_and_starts_services_then_closing_stops_them()
	{
		Launch();

		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=on", Commands.ScreenLine());
		foreach (string line in new[] { "sound: play Music", "Facebook: init", "Twitter: init", "MoPub: banner YOUR_MOPUB_BANNER_AD_UNIT_ID created at BottomCenter",
			"Flurry: start session", "Google Play: start", "Google Play: connected", "Google Play: player Player loaded" })
		{
			Assert.Contains(line, Printed);
		}

		// The quit command ends the app, which must destroy the banner and end the Flurry session.
		Do("quit");
		Assert.Contains("MoPub: banner destroyed", Printed);
		Assert.Contains("Flurry: end session", Printed);
	}

	[Fact]
	public void Launch_follows_saved_settings_and_french_language()
	{
		PlayerPrefs.SetInt("MusicEnabled", 0);
		PlayerPrefs.SetInt("SoundEnabled", 0);
		// A value of -1 is what makes the GetMoreColors button show on the start screen.
		PlayerPrefs.SetInt("HasRatedApp", -1);
		PlayerPrefs.SetInt("ConnectGooglePlayServicesOnInitialize", 0);

		Launch("fr-FR");

		Assert.Equal("screen: StartUI_FR GetMoreColors MusicEnabled=off SoundEnabled=off", Commands.ScreenLine());
		Assert.DoesNotContain("sound: play Music", Printed);
		Assert.Contains("Google Play: start", Printed);
		Assert.DoesNotContain("Google Play: connected", Printed);
	}
}
