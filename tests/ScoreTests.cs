/*
 * Tests scoring and game over by driving the game through text commands with Do and checking the
 * screen description it returns plus the Printed log of sounds, Flurry events and Google Play
 * calls. PlayerPrefs values set before Launch seed the hi score, the connection setting or the
 * save file. Score, GameOver and Count are shared helpers from GameTest.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScoreTests : GameTest
{
	[Fact]
	public void Leaving_a_spacing_scores_once_per_half_second_and_every_third_point_powers_up()
	{
		Launch();
		Do("click Start", "tap");

		// Two passes in one step give one point, because the second falls inside the half-second
		// spacing.
		Assert.Equal("screen: InGameUI InGameScore=1", Do("pass", "pass"));
		// A wait of 0.6 s exceeds the spacing, so the next pass counts again.
		Assert.Equal("screen: InGameUI InGameScore=2", Do("wait 0.6", "pass"));
		Assert.Equal(0, Count("sound: LevelUp"));
		Assert.Equal("screen: InGameUI InGameScore=3", Do("wait 0.6", "pass"));
		// Three points but only two Point sounds, because the third point plays LevelUp instead.
		Assert.Equal(2, Count("sound: Point"));
		Assert.Equal(1, Count("sound: LevelUp"));
	}

	[Fact]
	public void Achievements_unlock_at_their_scores_only_while_connected()
	{
		// Zero stops the connection at start, so reaching 10 unlocks nothing.
		PlayerPrefs.SetInt("ConnectGooglePlayServicesOnInitialize", 0);
		Launch();
		Score(10);
		Assert.DoesNotContain("unlock", Printed);

		// ShowAchievments connects, so the 15 further points (10 to 25) unlock bronze and silver.
		SocialGamingPlugin.ShowAchievments(SocialGamingPlatformID.GOOGLE_PLAY);
		for (int i = 0; i < 15; i++) Do("pass", "wait 0.6");
		Assert.Contains("Google Play: unlock achievement_bronze_medal", Printed);
		// Silver unlocks once even though later passes stay at or above its score.
		Assert.Equal(1, Count("Google Play: unlock achievement_silver_medal"));
	}
}

public class GameOverTests : GameTest
{
	[Fact]
	public void Hit_and_landing_show_the_score_with_its_medal_and_save_the_hi_score()
	{
		// A temporary file lets the saved prefs be read back as tab-separated text.
		PlayerPrefs.path = Path.GetTempFileName();
		Launch();
		Score(10);

		Do("hit");
		Assert.Contains("Flurry: event Killed by {Obstacle=Normal}", Printed);
		// GameOver sounds between 0.2 and 0.4 s after the hit.
		Do("wait 0.2");
		Assert.DoesNotContain("sound: GameOver", Printed);
		Do("wait 0.2");
		Assert.Contains("sound: GameOver", Printed);

		Assert.Equal("screen: ScoreUI NewScore MedalBronze Score=10 HiScore=10", Do("ground", "wait 2"));
		Assert.Contains("int\tHiScore\t10", File.ReadAllText(PlayerPrefs.path));
		Assert.Contains("Google Play: submit score 10 to leaderboard_best_score", Printed);
		Assert.Contains("Flurry: event Score this game {Score=10}", Printed);
		File.Delete(PlayerPrefs.path);
	}

	[Fact]
	public void Fire_barrier_is_logged_as_such()
	{
		Launch();
		Do("click Start", "tap", "hit fire");
		Assert.Contains("sound: Burn", Printed);
		Assert.Contains("Flurry: event Killed by {Obstacle=Fire Barrier}", Printed);
	}

	/// <summary>
	/// Cases: 9 earns no medal but beats 0; 25 ties 25, so it is not new; 50 shows gold but the hi
	/// score stays 60.
	/// </summary>
	[Theory]
	[InlineData(9, 0, "screen: ScoreUI NewScore Score=9 HiScore=9")]
	[InlineData(25, 25, "screen: ScoreUI MedalSilver Score=25 HiScore=25")]
	[InlineData(50, 60, "screen: ScoreUI MedalGold Score=50 HiScore=60")]
	public void Only_the_highest_medal_shows_and_only_a_higher_score_is_new(int points, int hiScore, string screen)
	{
		PlayerPrefs.SetInt("HiScore", hiScore);
		Launch();
		Score(points);
		Assert.Equal(screen, GameOver());
		Assert.Contains("Google Play: submit score " + System.Math.Max(points, hiScore) + " ", Printed);
	}

	[Fact]
	public void Score_screen_waits_for_both_the_display_delay_and_the_landing()
	{
		Launch();
		Do("click Start", "tap", "hit");
		// Three seconds after a hit, the game still shows the in-game screen because the monster
		// has not landed.
		Assert.Equal("screen: InGameUI InGameScore=0", Do("wait 3"));
		// A collision with a UI-tagged collider must not count as landing.
		Engine.Send(Commands.Find<MonsterBehaviour>(m => true).gameObject, "OnCollisionEnter2D", new Collision2D { collider = Commands.Find<Collider2D>(c => c.CompareTag("UI")) });
		Assert.Equal("screen: InGameUI InGameScore=0", Do("wait 0.1"));
		Assert.Equal("screen: ScoreUI Score=0 HiScore=0", Do("ground", "wait 0.1"));

		// Here landing comes before the hit, so only the display delay remains, ending between 0.9
		// and 1.1 s.
		Do("click Retry", "tap", "ground", "hit");
		Assert.Equal("screen: InGameUI InGameScore=0", Do("wait 0.9"));
		Assert.Equal("screen: ScoreUI Score=0 HiScore=0", Do("wait 0.2"));
	}
}
