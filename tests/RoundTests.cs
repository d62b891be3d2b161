/*
 * Plays rounds with frame-by-frame checks. The first case covers the start screen, where the first
 * tap starts the towers moving and later taps make the monster jump. The second case seeds the
 * random source and steps 5400 frames, checking that the ground pieces and towers are recycled
 * within fixed bounds, that patrolling towers move, and that the fire tower shows up at more than
 * one height.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void Start_then_first_tap_starts_the_level_and_later_taps_flap()
	{
		Launch();

		Assert.Equal("screen: ResetLevelUI", Do("click Start"));
		// Before the first tap the towers stand still.
		Assert.Equal(0f, Commands.Find<TowerObstacleBehaviour>(t => true).rigidbody2D.velocity.x);
		ClearPrinted();

		Assert.Equal("screen: InGameUI InGameScore=0", Do("tap"));
		// After the tap the towers move left at 2 units per second.
		Assert.Equal(-2f, Commands.Find<TowerObstacleBehaviour>(t => true).rigidbody2D.velocity.x);
		float start = Commands.Find<MonsterBehaviour>(m => true).transform.position.y;
		Do("wait 0.2");
		Assert.True(Commands.Find<MonsterBehaviour>(m => true).transform.position.y > start);
		Do("tap");
		Assert.Equal(2, Count("sound: play Jump"));
	}

	[Fact]
	public void Ground_and_obstacles_scroll_are_recycled_and_towers_are_placed_at_random()
	{
		// A fixed seed makes the random tower placement repeat from run to run.
		Random.seed = 7;
		Launch();
		Do("click Start", "tap");
		HashSet<float> fireHeights = new HashSet<float>();
		bool patrolled = false;
		for (int frame = 0; frame < 60 * 90; frame++)
		{
			Engine.Frame(Commands.FrameTime);
			List<float> grounds = new List<float>();
			foreach (Transform ground in Commands.Find<ScrollingGround>(s => true).transform)
			{
				if (ground.name == "Ground") grounds.Add(ground.position.x);
			}
			grounds.Sort();
			// Three ground pieces stay 6.4 apart, and the leftmost never passes -6.5, so a piece
			// leaving on the left must be moved back to the right.
			Assert.InRange(grounds[0], -6.5f, 0f);
			Assert.Equal(grounds[0] + 6.4f, grounds[1], 2);
			Assert.Equal(grounds[1] + 6.4f, grounds[2], 2);
			foreach (TowerObstacleBehaviour tower in Commands.Find<ScrollingGround>(s => true).gameObject.GetComponentsInChildren<TowerObstacleBehaviour>(false))
			{
				Assert.InRange(tower.transform.position.x, -6.8f, 20f);
				// Only patrolling towers within view are checked for staying inside their vertical
				// range.
				if (tower.m_patrolSpeed > 0 && tower.transform.position.x < 20)
				{
					Assert.InRange(tower.transform.position.y, -2.05f, 2.05f);
					patrolled |= tower.rigidbody2D.velocity.y != 0;
				}
			}
			Transform fire = Commands.Find<FireTowerObstacleBehaviour>(f => true).transform;
			if (fire.position.x < 20) fireHeights.Add(fire.position.y);
		}
		Assert.True(patrolled);
		// Seeing at least two heights shows that the fire tower was placed at random again after
		// being recycled.
		Assert.True(fireHeights.Count >= 2, string.Join(",", fireHeights));
	}
}
