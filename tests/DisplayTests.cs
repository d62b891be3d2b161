/*
 * Drives the started game with commands and checks what it prints and how its objects change: the
 * score counter as it counts up over about one second, and the colour that the menu monster's
 * animator is given when the menu appears.
 */
using UnityEngine;
using Xunit;

public class DisplayTests : GameTest
{
	[Fact]
	public void Score_number_counts_up_with_sounds_pulses_once_and_centres_its_digits()
	{
		Launch();
		Score(12);
		Do("hit", "ground", "wait 1");
		// Only the Score number with the scroll effect counts up, so that one is picked among the
		// numbers named Score.
		SpriteNumber score = Commands.Find<SpriteNumber>(n => n.name == "Score" && n.m_scrollEffect);
		string shown = "";
		float biggest = 0;
		// Sixty steps of 0.0167 seconds make about one second, the time in which the count must
		// reach 12.
		for (int frame = 0; frame < 60; frame++)
		{
			shown += Do("wait 0.0167");
			biggest = System.Math.Max(biggest, score.transform.localScale.x);
		}
		Assert.Contains("Score=6 HiScore=6", shown);
		Assert.EndsWith("Score=12 HiScore=12", shown);
		Assert.Equal(-0.22f, score.transform.position.x, 3);
		Assert.Equal(2, Count("sound: play Count"));
		Assert.Equal(2, Count("sound: CountEnd"));
		Assert.InRange(biggest, 1.1f, 1.25f);
		Assert.Equal(1f, score.transform.localScale.x);
	}

	[Fact]
	public void Menu_monster_sets_its_colour_at_start_and_on_each_enable()
	{
		Launch();
		Animator animator = Commands.Find<UIMonsterColor>(m => true).GetComponent<Animator>();
		int colour = Animator.StringToHash("Color");
		Assert.Equal(1, animator.GetInteger(colour));

		// Clearing the colour first means a 1 after returning to the menu can only come from the
		// enable path.
		animator.SetInteger(colour, 0);
		Do("click Start", "tap", "click Pause", "click MainMenu");
		Assert.Equal(1, animator.GetInteger(colour));
	}
}
