/*
 * Tests that load a scene with Game.Start or Game.Round, then override static or instance fields
 * on game objects, advance frames with Engine.Step or time with Program.Wait, and assert on
 * transforms, object counts, points and logged output. Each test sets up its own scene before
 * touching state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules in src/ that the jobs rest on, where no job test takes their branch.
public class RuleTests
{
	[Fact]
	public void ForwardLevel_StartBlockGoesWithoutReplacement_AndATapWithinATenthIsTheSameTap()
	{
		Game.Round("ModeArcade");
		// Single throws unless exactly one start block exists in the round.
		ForwardLevel block = Game.All<ForwardLevel>().Single(f => f.StartBlock);
		block.transform.position = new Vector3(0f, -3f, -10f);
		Game.Tap();
		Engine.Step();
		// Unity's overloaded equality makes a destroyed object compare equal to null even though
		// the reference is still held.
		Assert.True(block == null);
		Assert.Equal(51, Game.All<GenerateLevelPart>().Count);

		Game.Round("ModeOneMinute");
		Level_GUI.GameTime = 59f;
		block = Game.All<ForwardLevel>().Single(f => f.StartBlock);
		Game.Tap();
		Engine.Step();
		// Per the test name, this second tap one step later counts as the same tap; the block must
		// end at z -1, checked to one decimal place.
		Game.Tap();
		Program.Wait(2f);
		Assert.Equal(-1f, block.transform.position.z, 1);
	}

	[Fact]
	public void LevelRotation_TurnsByDirection_AndNotBehindMinusSix()
	{
		Game.Start("Main");
		Engine.Step();
		LevelRotation[] rings = Game.All<LevelRotation>().Take(3).ToArray();
		rings[0].direction = 0;
		rings[1].direction = 1;
		rings[2].transform.position = new Vector3(0f, 0f, -6.5f);
		float[] before = rings.Select(r => r.transform.eulerAngles.z).ToArray();
		Engine.Step();
		Assert.True(rings[0].transform.eulerAngles.z > before[0]);
		Assert.True(rings[1].transform.eulerAngles.z < before[1]);
		// The ring at z -6.5 lies behind -6, so it must not turn.
		Assert.Equal(before[2], rings[2].transform.eulerAngles.z);
	}

	[Fact]
	public void Level_GUI_RepeatWaitsForTheAd()
	{
		Game.Start("Main");
		Level_GUI gui = Game.All<Level_GUI>().Single();
		Level_GUI.Startscreen = false;
		Trigger.Lost = true;
		Level_GUI.Points = 3;
		gui.reload = true;
		// While the AdTrigger sits away from the origin, the repeat waits and Points stays 3.
		gui.AdTrigger.transform.position = new Vector3(1f, 0f, 0f);
		gui.Update();
		Assert.Equal(3, Level_GUI.Points);
		gui.AdTrigger.transform.position = new Vector3(0f, 0f, 0f);
		gui.Update();
		Assert.Equal(0, Level_GUI.Points);
	}

	[Fact]
	public void Level_GUI_WriteScoreReportsOnlyAboveTheUsersOwnBest()
	{
		Game.Start("Main", "bob");
		Level_GUI gui = Game.All<Level_GUI>().Single();
		Level_GUI.Points = 10;
		gui.writeScore();
		Social.userName = "ann";
		Social.localUser.Authenticate(success => { });
		Level_GUI.Points = 5;
		gui.writeScore();
		Level_GUI.Points = 3;
		gui.writeScore();
		Social.ShowLeaderboardUI();
		// Split gives one piece more than the matches, so 3 pieces means two submissions: bob's 10
		// and ann's 5, while ann's 3 is below her own best.
		Assert.Equal(3, Game.output.ToString().Split("score submission successful").Length);
		Assert.Contains("ann 5", Game.output.ToString());
	}

	[Fact]
	public void Trigger_WaitsASecond_KeepsThePlayerOnContact_AndEndEndsTheRound()
	{
		Game.Start("Main");
		Game.RemoveFloor();
		// Floor removed: not lost at 0.9 s; restored at 1.2 s, and still not lost a second later.
		Program.Wait(0.9f);
		Assert.False(Trigger.Lost);
		Program.Wait(0.3f);
		Game.Floor();
		Program.Wait(1f);
		Assert.False(Trigger.Lost);
		// Level_GUI calls Trigger.end each frame once a one-minute round's clock is out.
		Level_GUI.Startscreen = false;
		Level_GUI.mode = 1;
		// 0.05 s left, so the 0.2 s wait runs the clock out.
		Level_GUI.GameTime = 0.05f;
		Program.Wait(0.2f);
		Assert.True(Trigger.Lost);
	}
}
