// Riding a level (job 8) and its moving hazards (job 9), and the rules that riding rests on, in the game scene.
// The rule tests ride tracks of their own: a custom track saved as the game keeps one ("customGrind", which
// LevelSetup.GetLevel puts in place of the level's map). The rider starts at x 32 (column 3) on row 1, rolls
// off after about 90 frames and rides its MidPoint 5.9 below a flat cell's top (y -11.1 on row 1).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : GameTest
{
	static Transform Rider => Obj("theSkater");
	static string Lives => Text("GUI_lives3DText");

	// The game scene at that location on a track given as rows of tile ids: "id*n" repeats, "." is empty.
	void Play(int location, params string[] rows)
	{
		Start(GlobalSettings.SCENE_INGAME);
		GlobalSettings.levelSelectCurrentLocationNumber = location;
		GlobalSettings.SaveLevelSelectUserData();
		var cells = rows.Select(r => r.Split(' ', StringSplitOptions.RemoveEmptyEntries)
			.SelectMany(t => Enumerable.Repeat(t.Split('*')[0].Replace(".", "0"), t.Contains('*') ? int.Parse(t.Split('*')[1]) : 1)).ToList()).ToList();
		int width = cells.Max(c => c.Count);
		PlayerPrefs.SetString("customGrind", string.Join("\n", cells.Select(c => string.Join(",", c.Concat(Enumerable.Repeat("0", width - c.Count))))) + "\n");
	}

	// Frames, one at a time, until the condition holds (at most n).
	void Until(Func<bool> done, int n = 900)
	{
		for (int i = 0; i < n && !done(); i++) Do("wait 1");
	}

	[Fact]
	public void Job08_RidingALevel()
	{
		Start();
		Do(JobLines("08-ride.txt"));
		// The level file became the track.
		string[] rows = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/Location1/Level1.txt")).Split('\n').TakeWhile(r => r.Trim() != "").ToArray();
		int[,] map = Script<LevelSetup>().levelMap;
		Assert.Equal(rows.Length, map.GetLength(0));
		Assert.Equal(rows[1].Split(',').Select(int.Parse), Enumerable.Range(0, map.GetLength(1)).Select(x => map[1, x]));
		// The trick scored and its text showed; tokens were taken; the rider rode on to the finish.
		string shown = log.ToString();
		Assert.Matches("GUI_tricks3DText:  \\+ [A-Za-z-]+ /    100 pts", shown);
		Assert.Matches("GUI_tokens3DText: [1-5]/5", shown);
		Assert.Contains("popupTitle: LEVEL 1-1 COMPLETE!", shown);
		Assert.True(GlobalSettings.levelSelectCurrentScore >= 100);
	}

	[Fact]
	public void Job09_MovingHazards()
	{
		Start();
		Vector3 start = Vector3.zero;
		bool movedTooSoon = false, rolled = false;
		// The file's commands, its waits a frame at a time, to watch the boulder.
		foreach (string line in JobLines("09-hazards.txt").SelectMany(l => l.StartsWith("wait") ? Enumerable.Repeat("wait 1", int.Parse(l.Substring(5))) : new[] { l }))
		{
			Do(line);
			Transform boulder = Scene == GlobalSettings.SCENE_INGAME ? Obj("boulderMaster(Clone)") : null;
			if (boulder == null) continue;
			if (start == Vector3.zero) start = boulder.position;
			bool near = Vector3.Distance(Rider.position, start) < 100;
			movedTooSoon |= !near && !rolled && boulder.position != start;
			rolled |= boulder.position.x < start.x - 8;
		}
		Assert.False(movedTooSoon);
		Assert.True(rolled);
		Assert.Contains("popupTitle: GAME PAUSED", log.ToString());
		// Replay restarts the level: the boulder is back where it began.
		Assert.Equal(start, Obj("boulderMaster(Clone)").position);
	}

	// The rider follows each kind of tile: on the tile's surface, turned to its slope, and rides on unhurt.
	[Theory]
	[InlineData("1*30", "15*30", 0, -11.1f)]                                // flat
	[InlineData("1*10 29", "15*10 40 31 1*20", 26, -13.85f)]               // slope down
	[InlineData("1*10 30", "15*11 1*19", -26, -8.48f)]                     // ramp up, then a jump down
	[InlineData("1*10 5", "15*10 1*21", 22.5f, -12.48f)]                   // curve over the edge
	[InlineData("1*7 73 70*4 72 1*20", "15*30", 0, -6.35f)]                // rail: a grind
	public void RiderFollowsTheGround(string row1, string row2, float slope, float y)
	{
		Play(1, "", row1, row2, "15*30");
		Until(() => Rider.position.x >= 104);
		Assert.Equal(y, Rider.position.y, 1);
		Assert.InRange((Rider.rotation.eulerAngles.z + slope + 540) % 360 - 180, -2, 2);
		Until(() => Rider.position.x >= 234);
		Assert.Equal("3", Lives);
	}

	// A slam costs a life and, after two seconds, puts the rider back at the last checkpoint (else the start).
	[Theory]
	[InlineData("1*12 15 1*10", 32, -5.9f)]        // a wall, no checkpoint passed
	[InlineData("1*8 46 1*3 15 1*10", 83.2f, -7.1f)] // a checkpoint, then the wall
	[InlineData("1*12 110 1*10", 32, -5.9f)]       // a flaming barrel
	public void SlamCostsALifeAndReturnsToTheCheckpoint(string row1, float x, float y)
	{
		Play(1, "", row1, "15*23");
		Until(() => Lives == "2");
		Assert.Equal("2", Lives);
		Assert.True(Rider.position.x > 90);
		Until(() => Rider.position.x < 90, 200);
		Assert.Equal(x, Rider.position.x, 3);
		Assert.Equal(y, Rider.position.y, 3);
		Assert.Equal(x, GlobalSettings.levelSelectCurrentCheckpointXPos);
	}

	// The no-slams achievement goes with a slam after the first checkpoint, so each level's first checkpoint lies
	// on the flat ground it starts on, before anything the rider meets.
	[Fact]
	public void EveryLevelStartsWithACheckpoint()
	{
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources/Levels"), "*.txt", SearchOption.AllDirectories))
		{
			string[] ground = File.ReadAllLines(file)[1].Split(',');
			Assert.InRange(Array.FindIndex(ground, c => c == "46" || c == "47"), 0, Array.FindIndex(ground, c => c != "1" && c != "46" && c != "47"));
		}
	}

	// A trick scores on landing: its name, then the points, in the trick text, and the score. Auto mode's trick
	// button does a random trick (100 points; a peg grind 25); manual swipes pick the trick by their direction,
	// at its own points; a combo (tricks and grinds in one go) adds each of its tricks and is multiplied by half
	// its length. On location 2's rail (292, which grinds past each cell's first seventh) the button starts another
	// grind on the rail; a combo of three ends its text with OUT.
	[Theory]
	[InlineData(1, false, false, "1*40", "150:touch 700 300;151:touch 730 330;152:release", " + Tailwhip\n   200 pts")]
	[InlineData(1, false, false, "1*40", "150:touch 700 300;151:touch 670 330;152:release", " + Backflip\n   100 pts")]
	[InlineData(1, false, true, "1*40", "150:touch 700 300;151:touch 730 330;152:release", " + Kickflip\n   300 pts")]
	[InlineData(1, true, false, "1*8 73 70*7 72 1*10", "210:tap GEN_TRICK_UP;270:tap GEN_TRICK_UP",
		" + Tailwhip\n + Peg Grind\n + No-Hands\n + Peg Grind\n   500 pts")]
	[InlineData(2, true, false, "1*8 73 92*7 72 1*10", "210:tap GEN_TRICK_UP;270:tap GEN_TRICK_UP",
		"+ Tailwhip\n + Peg Grind\n + Smith Grind OUT.\n   337 pts")]
	public void TricksScoreOnLanding(int location, bool auto, bool skater, string row1, string input, string text)
	{
		Play(location, "", row1, "15*40");
		GlobalSettings.levelSelectAutoMode = auto;
		GlobalSettings.useSkater = skater;
		GlobalSettings.SaveLevelSelectUserData();
		var at = input.Split(';').ToLookup(c => int.Parse(c.Split(':')[0]), c => c.Split(':')[1]);
		string landed = null;
		for (int frame = 0; frame < 400 && landed == null; frame++)
		{
			Do(at[frame].ToArray());
			Do("wait 1");
			if (Text("GUI_tricks3DText").EndsWith(" pts")) landed = Text("GUI_tricks3DText");
		}
		Assert.Equal(text, landed);
		Assert.Equal(text.Split(' ')[^2], Text("GUI_score3DText"));
	}

	// A push (a touch on the left half of the screen) speeds the rider up; unpushed it slows to its least speed.
	[Theory]
	[InlineData(false, 83.9f)]
	[InlineData(true, 112.9f)]
	public void PushSpeedsTheRiderUp(bool push, float x)
	{
		Play(1, "", "1*60", "15*60");
		Do("wait 150");
		if (push) Do("touch 100 200", "release");
		Do("wait 100");
		Assert.Equal(x, Rider.position.x, 1);
	}

	// A jump on a kicker (a ramp rising to the right) adds lift by the slope and the rider's speed, at most
	// maxKickerBoostForce (8): unpushed (speed 18, lift 4.7) the rider rises to y 5.6; pushed twice (speed 53.5,
	// lift 13.9 capped at 8) to 7.7.
	[Theory]
	[InlineData(0, 5.6f)]
	[InlineData(2, 7.7f)]
	public void KickerJumpLiftIsCapped(int pushes, float apex)
	{
		Play(1, "", "1*14 30 1*30", "15*45");
		Do("wait 120");
		for (int i = 0; i < pushes; i++) Do("touch 100 200", "release", "wait 30");
		Until(() => Rider.position.x > 146.4f);
		Do("touch 800 300", "release");
		float top = Rider.position.y;
		for (int i = 0; i < 120; i++)
		{
			Do("wait 1");
			top = Math.Max(top, Rider.position.y);
		}
		Assert.Equal(apex, top, 1);
	}

	// An extra life every 30000 points: a landing that takes the score past a multiple of 30000 adds one.
	[Theory]
	[InlineData(29950, "30050", "4")]
	[InlineData(19950, "20050", "3")]
	public void ExtraLifeEvery30000Points(float before, string score, string lives)
	{
		Play(1, "", "1*40", "15*40");
		Do("wait 150");
		GlobalSettings.levelSelectCurrentScore = before;
		Do("tap GEN_TRICK_UP", "wait 80");
		Assert.Equal(score, Text("GUI_score3DText"));
		Assert.Equal(lives, Lives);
	}

	// Taken as the rider passes: a star adds 200 points, a boost arrow throws the rider up and forward as a "BOOST";
	// also past the last of the four mesh bands that the track's width (22) does not fill evenly.
	[Theory]
	[InlineData(30, 10, "100", "GUI_score3DText", "200")]
	[InlineData(30, 10, "101", "GUI_tricks3DText", " + BOOST\n")]
	[InlineData(22, 20, "100", "GUI_score3DText", "200")]
	public void StarsAndBoostArrows(int width, int column, string id, string shownIn, string shown)
	{
		Play(1, ".*" + column + " " + id, "1*" + width, "15*" + width);
		Until(() => Rider.position.x >= column * 10.4f + 13);
		Assert.Equal(shown, Text(shownIn));
	}

	// Race mode: the score shows the time ridden, to a tenth of a second.
	[Fact]
	public void RaceTimerCountsTheRide()
	{
		Play(1, "", "1*40", "15*40");
		GlobalSettings.raceMode = true;
		Do("wait 120");
		float before = float.Parse(Text("GUI_score3DText"));
		Do("wait 60");
		Assert.Equal(1, float.Parse(Text("GUI_score3DText")) - before, 1);
	}

	// Each hazard comes at the rider once it is within reach, hits it (a life lost), and the restart from the
	// checkpoint puts it back where it began, still until the rider comes near again.
	[Theory]
	[InlineData(2, "", "1*20 103 1*20", "scooterMaster(Clone)")]
	[InlineData(3, "", "1*20 102 1*20", "buggyMaster(Clone)")]
	[InlineData(3, "", "1*20 103 1*20", "buggyMaster(Clone)")]          // the chaser buggy, on the ground
	[InlineData(2, "", "1*20 104 1*20", "carMaster(Clone)")]
	[InlineData(2, ".*19 105", "1*41", "birdMaster(Clone)")]
	[InlineData(4, ".*19 106", "1*41", "ghoulMaster(Clone)")]
	[InlineData(4, ".*19 107", "1*41", "pitchForkMaster(Clone)")]
	public void HazardsComeAtTheRiderHitAndReset(int location, string row0, string row1, string name)
	{
		Play(location, row0, row1, "15*41");
		Do("wait 1");
		Transform hazard = Obj(name);
		Vector3 start = hazard.position;
		bool moved = false;
		Until(() => { moved |= hazard.position != start; return Lives == "2"; });
		Assert.True(moved);
		Assert.Equal("2", Lives);
		Until(() => Rider.position.x < 40, 200);
		Assert.Equal(start, hazard.position);
		Do("wait 90");
		Assert.Equal(start, hazard.position);
	}
}
