/*
 * Checks the rating flow, which writes HasRatedApp as 1 after rating and -1 after NoThanks, and
 * leaves it at 0 with a first-opened date after Later. It checks the prefs file as well as the
 * screen, and tests that the prompt appears after the sixth game only when the app is unrated and
 * the hi score is 3.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RateTests : GameTest
{
	[Fact]
	public void Get_more_colors_asks_to_rate_and_rate_opens_the_store()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		// A value of -1 makes the GetMoreColors button show, and clicking it opens the rate
		// dialog.
		PlayerPrefs.SetInt("HasRatedApp", -1);
		Launch();

		Assert.Equal("screen: StartUI GetMoreColors MusicEnabled=on SoundEnabled=on | RateUI", Do("click GetMoreColors"));
		Assert.True(GameManager.isPaused);
		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=on", Do("click Rate"));
		Assert.Contains("url: market://details?id=", Printed);
		Assert.Equal(1, GameManager.hasRatedApp);
		Assert.Contains("int\tHasRatedApp\t1", File.ReadAllText(PlayerPrefs.path));
		File.Delete(PlayerPrefs.path);
	}

	[Fact]
	public void Request_before_start_shows_at_start_no_thanks_shows_get_more_colors_and_later_saves_the_date()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		// Asking to rate before launch must make the dialog show as soon as the start screen
		// appears.
		GameManager.RateGame();
		Launch();

		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=on | RateUI", Commands.ScreenLine());
		Assert.Equal("screen: StartUI GetMoreColors MusicEnabled=on SoundEnabled=on", Do("click NoThanks"));
		// NoThanks saves -1, which is what makes GetMoreColors appear afterwards.
		Assert.Contains("int\tHasRatedApp\t-1", File.ReadAllText(PlayerPrefs.path));

		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=on", Do("click GetMoreColors", "click Later"));
		Assert.Contains("string\tDateFirstOpenedApp\t", File.ReadAllText(PlayerPrefs.path));
		Assert.Equal(0, GameManager.hasRatedApp);
		Assert.DoesNotContain("url:", Printed);
		File.Delete(PlayerPrefs.path);
	}

	[Theory]
	[InlineData(0, 3, true)]
	[InlineData(1, 3, false)]
	[InlineData(0, 2, false)]
	public void Rating_is_asked_after_the_sixth_game_when_not_rated_and_hi_score_is_three(int hasRatedApp, int hiScore, bool asked)
	{
		PlayerPrefs.SetInt("HasRatedApp", hasRatedApp);
		PlayerPrefs.SetInt("HiScore", hiScore);
		Launch();
		Do("click Start");
		// Five games each end with Retry, so the check after the sixth game is the first one at
		// which the prompt may appear.
		for (int game = 1; game <= 5; game++)
		{
			Assert.DoesNotContain("RateUI", Do("tap", "hit", "ground", "wait 2"));
			Do("click Retry");
		}
		Assert.Equal(asked, Do("tap", "hit", "ground", "wait 2").Contains("RateUI"));
	}
}
