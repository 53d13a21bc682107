/*
 * Drives the game end to end through the host's Build, Click and Wait and the Game helpers, then
 * checks what Program.Listing reports on screen, the scripts' statics and the console output that
 * Game captured. Each test begins with Game.Start or Game.Round, which rebuild the scene and put
 * the statics back, so no test depends on another having run. Program.Wait(s) steps round(s × 60)
 * frames of 1/60 s, so every time in these tests is a frame count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, driven as a player would through the host's scenes.
public class JobTests
{
	[Fact]
	public void StartScreen()
	{
		Game.Start("Main");
		Assert.Contains("Gears", Program.Listing());
		Assert.DoesNotContain("[ModeArcade]", Program.Listing());
		Game.Click("Play");
		// Listing drops anything drawn outside the 1080 by 1920 screen, so these two checks say
		// the mode buttons are off screen 15 frames after Play and on screen 45 frames later.
		Program.Wait(0.25f);
		Assert.DoesNotContain("[ModeOneMinute]", Program.Listing());
		Program.Wait(0.75f);
		Assert.Contains("[ModeOneMinute]", Program.Listing());
		Game.Click("ModeArcade");
		Assert.False(Level_GUI.Startscreen);
		Program.Wait(8f);
		// After 480 more frames, the score label is the only text left on screen.
		Assert.Equal(new[] { "0 Points" }, Program.Listing());
	}

	[Fact]
	public void Credits()
	{
		Game.Start("Main");
		Game.Click("Information");
		Program.Wait(1f);
		Game.Click("game by Alex Sample");
		Game.Click("music by Sample Artist");
		Assert.Contains("Opening http://www.studio.example", Game.output.ToString());
		Assert.Contains("Opening http://www.musician.example", Game.output.ToString());
	}

	[Fact]
	public void Audio()
	{
		Game.Start("Main");
		Game.Click("AudioOn");
		Assert.True(AudioListener.pause);
		Game.Click("AudioOff");
		Assert.False(AudioListener.pause);
		Assert.Contains("[AudioOn]", Program.Listing());
		SpeakerSingleton speaker = SpeakerSingleton.GetInstance();
		Application.LoadLevel("Main");
		Program.Wait(0.1f);
		// The reload runs in the first of these 6 frames and builds a fresh SpeakerSingleton, so a
		// single survivor that is the old instance means the old one outlived the load and the new
		// one went away.
		Assert.Same(speaker, Assert.Single(Game.All<SpeakerSingleton>()));
	}

	[Fact]
	public void Tunnel()
	{
		Game.Start("Main");
		// Rings made during the first frame are missing from that frame's copied object list, so
		// they get Start and their first Update only in this second step; that single Update is
		// the rotation the check below expects.
		Engine.Step();
		var rings = Game.All<GenerateLevelPart>();
		// Range(-5, 51) is every whole z from -5 to 45, one ring per unit.
		Assert.Equal(Enumerable.Range(-5, 51), rings.Select(r => (int)r.transform.position.z).OrderBy(z => z));
		foreach (GenerateLevelPart ring in rings)
		{
			// Dividing by 22 instead of 22.5 still rounds each slot index to itself when its angle
			// is the index times 22.5: slot 15 at 337.5 gives 15.34.
			var slots = Engine.objects.Where(go => go.transform.parent == ring.transform).Select(go => (int)Mathf.Round((go.transform.eulerAngles.z - ring.transform.eulerAngles.z) / 22f)).OrderBy(s => s);
			Assert.InRange(slots.Count(), 5, 11);
			Assert.Equal(Enumerable.Range(0, 16).Where(i => ring.Places[i]), slots);
			LevelRotation turning = ring.GetComponent<LevelRotation>();
			Assert.InRange(turning.RotSpeed, 10f, 80f);
			// Compared to 3 decimals: a RotSpeed of 60 gives 1 degree after the one frame.
			Assert.Equal(Time.deltaTime * turning.RotSpeed, System.Math.Abs(ring.transform.eulerAngles.z), 3);
		}
	}

	[Fact]
	public void ArcadeTaps()
	{
		Game.Round("ModeArcade");
		Game.Floor();
		ForwardLevel block = Game.All<ForwardLevel>().Single(f => f.StartBlock);
		PlayerAnimation player = Game.All<PlayerAnimation>().Single();
		Game.Tap();
		Assert.Equal(1, Level_GUI.Points);
		// No user was given, so Social.ReportScore reports failure.
		Assert.Contains("score submission failed", Game.output.ToString());
		Program.Wait(0.5f);
		Assert.True(player.transform.position.y > -2.4f);
		Program.Wait(0.6f);
		Assert.Equal(-1f, block.transform.position.z, 1);
		for (int i = 0; i < 5; i++)
		{
			Game.Tap();
			Program.Wait(1.1f);
		}
		var rings = Game.All<GenerateLevelPart>();
		// The count matches the 51 in Tunnel, so moving forward replaces rings instead of only
		// adding them.
		Assert.Equal(51, rings.Count);
		Assert.Equal(40f, rings.Max(r => r.transform.position.z));
		Assert.True(rings.Min(r => r.transform.position.z) > -11f);
	}

	[Fact]
	public void OneMinuteRound()
	{
		Game.Round("ModeOneMinute");
		Game.Floor();
		ForwardLevel block = Game.All<ForwardLevel>().Single(f => f.StartBlock);
		Renderer player = Game.All<PlayerAnimation>().Single().GetComponent<Renderer>();
		Program.Wait(3.5f);
		Assert.Contains("3", Program.Listing());
		Assert.Contains("Special ability: Tap twice to perfrom a double jump!", Program.Listing());
		Game.Tap();
		Program.Wait(2f);
		Assert.Contains("2", Program.Listing());
		Program.Wait(3f);
		Assert.Contains("Go", Program.Listing());
		Assert.Equal(0f, block.transform.position.z);
		Assert.Equal(0, Level_GUI.Points);
		Program.Wait(1.5f);
		Assert.Contains(Program.Listing(), line => line.StartsWith("59:"));
		Program.Wait(50f);
		Assert.NotEqual(1f, player.material.color.g);
		Game.Tap();
		// 9 frames apart, the two taps make a double jump, which scores 2 and moves the block two
		// units.
		Program.Wait(0.15f);
		Game.Tap();
		Assert.Equal(2, Level_GUI.Points);
		Program.Wait(2.2f);
		Assert.Equal(-2f, block.transform.position.z, 1);
		// A double jump that takes the last rings past -10 leaves no gap and no two rings in one place.
		Game.Tap();
		Program.Wait(1.1f);
		Game.Tap();
		Program.Wait(1.1f);
		Game.Tap();
		Program.Wait(0.15f);
		Game.Tap();
		Program.Wait(2.2f);
		Game.Tap();
		Program.Wait(1.1f);
		// Range(-10, 51) is each whole z from -10 to 40.
		Assert.Equal(Enumerable.Range(-10, 51), Game.All<GenerateLevelPart>().Select(r => (int)Mathf.Round(r.transform.position.z)).OrderBy(z => z));
		Program.Wait(8f);
		Assert.True(Trigger.Lost);
	}

	[Fact]
	public void Falling()
	{
		Game.Round("ModeArcade");
		Trigger trigger = Game.All<Trigger>().Single();
		GameObject player = trigger.Player;
		Game.RemoveFloor();
		// The colliders are destroyed only at the end of the next frame, and physics runs five
		// steps every six frames, so 27 frames leave time for OnTriggerStay to find no floor.
		Program.Wait(0.45f);
		Assert.True(Trigger.Lost);
		// The stub's == counts a destroyed object as null.
		Assert.True(player == null);
		SelfDestructTimer explosion = Game.All<SelfDestructTimer>().Single();
		Assert.Equal(-2.5f, explosion.transform.position.y);
		Program.Wait(2f);
		Assert.Contains("You Lost", Program.Listing());
		Assert.Contains("You Reached 0 Points", Program.Listing());
		Program.Wait(3f);
		Assert.Empty(Game.All<SelfDestructTimer>());
	}

	[Fact]
	public void LostPanel()
	{
		Game.Round("ModeArcade");
		Game.Tap();
		Game.RemoveFloor();
		Program.Wait(2f);
		Game.Click("Switch to One Minute");
		Assert.Equal(1, Level_GUI.mode);
		Game.Click("Switch to Arcade");
		Assert.Equal(0, Level_GUI.mode);
		Game.Click("Leaderboard");
		Assert.Contains("Leaderboard: nobody is signed in", Game.output.ToString());
		// A seed whose first roll shows an ad.
		int seed = 0;
		do
		{
			UnityEngine.Random.InitState(++seed);
		}
		while (UnityEngine.Random.Range(0f, 6f) > 1f);
		// Re-seeding with the seed that was found makes the next Range(0f, 6f) call repeat that
		// roll, which the loop only accepts when it is 1 or less.
		UnityEngine.Random.InitState(seed);
		Level_GUI lost = Game.All<Level_GUI>().Single();
		Game.Click("Repeat");
		Program.Wait(0.1f);
		Assert.Contains("An ad would show here", Game.output.ToString());
		// The reload destroyed the old Level_GUI, so it now compares equal to null.
		Assert.True(lost == null);
		Assert.Single(Game.All<Level_GUI>());
		Assert.Equal(0, Level_GUI.Points);
		Assert.False(Trigger.Lost);
	}

	[Fact]
	public void SignInAndLeaderboards()
	{
		Game.Start("Main");
		Assert.Contains("Please connect to Play Games to use the highscore system!", Program.Listing());
		Assert.Contains("[Stroke]", Program.Listing());
		Game.Round("ModeArcade", "ann");
		Game.Tap();
		Assert.DoesNotContain("[Stroke]", Program.Listing());
		Assert.Contains("score submission successful", Game.output.ToString());
		Game.RemoveFloor();
		Program.Wait(2f);
		Assert.DoesNotContain("Please connect to Play Games to use the highscore system!", Program.Listing());
		Game.Click("Leaderboard");
		// The stub leaderboard prints each entry as board id, user and best score.
		Assert.Contains("YOUR_ARCADE_LEADERBOARD_ID: ann 1", Game.output.ToString());
	}

	[Fact]
	public void OldMenu()
	{
		Game.Start("Menu");
		// The old menu shows exactly these three items, in this order.
		Assert.Equal(new[] { "Gears", "[Play]", "[Leaderboard]" }, Program.Listing());
		Game.Click("Leaderboard");
		Assert.Contains("Leaderboard: nobody is signed in", Game.output.ToString());
		Game.Click("Play");
		Engine.Step();
		Assert.Empty(Game.All<Menu_old>());
		Assert.Contains("[Information]", Program.Listing());
	}
}
