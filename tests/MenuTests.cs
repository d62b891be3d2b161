/*
 * Covers the menus, pausing and sound settings through typed commands. MenuTests checks that Retry
 * resets the level, that MainMenu tears it down and unpauses, and that the monster colour steps on
 * each reset once the app is rated. PauseTests checks what pausing stops and what triggers it, and
 * SoundTests checks that the two checkboxes are saved to a temporary prefs file and read back on a
 * fresh launch.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Retry_resets_the_level_and_main_menu_destroys_it()
	{
		Launch();
		Score(1);
		GameOver();

		Assert.Equal("screen: ResetLevelUI", Do("click Retry"));
		Assert.Contains("sound: LevelReset", Printed);
		Assert.Equal("screen: InGameUI InGameScore=0", Do("tap"));

		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=on", Do("click Pause", "click MainMenu"));
		// After MainMenu no monster is left in the scene, so Find gives null.
		Assert.Null(Commands.Find<MonsterBehaviour>(m => true));
		Assert.False(GameManager.isPaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Once_rated_each_reset_steps_the_monster_through_six_colours()
	{
		PlayerPrefs.SetInt("HasRatedApp", 1);
		Launch();
		// The first game is played before the loop; each later reset should then advance the
		// colour by one.
		Do("click Start", "tap", "hit", "ground", "wait 2");
		Animator animator = Commands.Find<MonsterBehaviour>(m => true).m_animator;
		int colour = Animator.StringToHash("Color");
		// The colour goes 1 through 5 and then wraps to 0, which makes six colours in all.
		foreach (int expected in new[] { 1, 2, 3, 4, 5, 0 })
		{
			Do("click Retry", "tap", "hit", "ground", "wait 2");
			Assert.Equal(expected, animator.GetInteger(colour));
		}
	}
}

public class PauseTests : GameTest
{
	[Fact]
	public void Pause_stops_time_and_ignores_taps_and_pausable_buttons_until_resume()
	{
		Launch();
		Do("click Start", "tap");
		// Printed output is cleared here, so only the sounds made from the pause onward are
		// counted.
		ClearPrinted();

		Assert.Equal("screen: InGameUI InGameScore=0 | PauseUI", Do("click Pause"));
		Assert.Equal(0f, Time.timeScale);
		// The ButtonUp counted comes from the first Pause click; the tap and the second Pause
		// click made while paused must produce no sound and no jump.
		Do("tap", "click Pause");
		Assert.Equal(1, Count("sound: ButtonUp"));
		Assert.DoesNotContain("Jump", Printed);

		Assert.Equal("screen: InGameUI InGameScore=0", Do("click Resume"));
		Assert.Equal(1f, Time.timeScale);
		Do("tap");
		Assert.Contains("sound: play Jump", Printed);
	}

	[Fact]
	public void Background_and_ad_click_pause_the_reset_and_in_game_screens()
	{
		Launch();
		// On the start screen, going to the background must not pause anything.
		Do("background");
		Assert.False(GameManager.isPaused);

		Do("click Start", "tap", "background");
		Assert.True(GameManager.isPaused);
		Assert.Contains("Flurry: event Games this session {Games=1}", Printed);

		// Going to the background again after resuming must not log the session's games event a
		// second time.
		Do("foreground", "click Resume", "background");
		Assert.Equal(1, Count("Games this session"));

		// An ad click during play pauses the game just as the Pause button does.
		Assert.Equal("screen: InGameUI InGameScore=0 | PauseUI", Do("click Resume", "adclick"));
		Assert.Equal(0f, Time.timeScale);
	}
}

public class SoundTests : GameTest
{
	[Fact]
	public void Music_and_sound_checkboxes_flip_save_at_once_and_are_read_back()
	{
		// A temporary prefs file lets the test read what was saved straight from disk.
		PlayerPrefs.path = System.IO.Path.GetTempFileName();
		Launch();
		ClearPrinted();

		Assert.Equal("screen: StartUI MusicEnabled=off SoundEnabled=on", Do("click MusicEnabled"));
		Assert.Contains("sound: stop Music", Printed);
		// The saved file holds one tab-separated line per value: type, key and value.
		Assert.Contains("int\tMusicEnabled\t0", System.IO.File.ReadAllText(PlayerPrefs.path));
		Do("click MusicEnabled");
		// The second click starts the music again, so one stop and one play give a total of 2.
		Assert.Equal(2, Count("sound: play Music") + Count("sound: stop Music"));

		Do("click SoundEnabled");
		ClearPrinted();
		Do("click Start", "tap");
		// With sound off, neither the Start click nor the tap may print any sound line.
		Assert.DoesNotContain("sound:", Printed);

		// The app is quit and launched again with the same prefs file, so the flags shown can only
		// come from what was saved.
		Engine.Quit();
		PlayerPrefs.path = PlayerPrefs.path;
		Launch();
		Assert.Equal("screen: StartUI MusicEnabled=on SoundEnabled=off", Commands.ScreenLine());
		Assert.False(GameManager.isSoundEnabled);
		System.IO.File.Delete(PlayerPrefs.path);
	}
}
