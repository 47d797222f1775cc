// Jobs 10 to 13 (finishing a level, game over, pause, race mode) and the rules of the end-of-level,
// game-over and pause menus and of races that they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameFlowTests : GameTest
{
	static T Get<T>(string field) =>
		(T)typeof(SkaterControl).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Script<SkaterControl>());

	static float RiderX => Obj("theSkater").position.x;

	// A custom track of `width` cells: flat ground on row 1 over filler that slams, row 0 free above
	// it; each (row, column, id) puts a tile there. The rider starts over column 3 and finishes off
	// the right edge.
	static string Track(int width, params (int row, int col, int id)[] cells)
	{
		int[,] map = new int[4, width];
		for (int x = 0; x < width; x++) { map[1, x] = 1; map[2, x] = 15; map[3, x] = 9; }
		foreach (var c in cells) map[c.row, c.col] = c.id;
		return string.Join("\n", Enumerable.Range(0, 4).Select(y => string.Join(",", Enumerable.Range(0, width).Select(x => map[y, x])))) + "\n";
	}

	// From the splash (which registers the ad handlers while ads are on) into the game on level 1-1,
	// or race 1, with the track saved as the game's custom level in place of its map.
	void Ride(string track, bool race = false)
	{
		Do("wait 1");
		GlobalSettings.raceMode = race;
		GlobalSettings.SaveLevelSelectUserData();
		PlayerPrefs.SetString("customGrind", track);
		Application.LoadLevel(GlobalSettings.SCENE_INGAME);
		Do("wait 1");
	}

	// Runs frames until the end-game popup is up.
	void UntilMenu()
	{
		for (int i = 0; i < 3000 && !Get<bool>("showEndgameMenu"); i++) Do("wait 1");
		Assert.True(Get<bool>("showEndgameMenu"));
	}

	[Fact]
	public void Job10_FinishingALevelShowsScoreHighScoreAndAchievementsAndSavesProgress()
	{
		Start();
		string score = null;
		Play("10-finish.txt",
			() =>
			{
				Assert.Equal("LEVEL 1-1 COMPLETE!", Text("popupTitle"));
				score = Text("popupTextScore");
				Assert.NotEqual("0", score);
				Assert.Equal("0", Text("popupTextHighScore"));
				Assert.True(Seen("popupLevelCompleteNoSlamsAchievement"));
				Assert.True(Seen("popupButtonNext") && Seen("popupButtonReplay") && Seen("popupButtonMainMenu"));
			},
			() => Assert.Equal(score, Text("popupTextHighScore")),
			() => Assert.Equal("LEVEL: 1-2", Text("GUI_levelInfoSmaller")));
		Start();
		Do("wait 250");
		Assert.Equal(2, GlobalSettings.numberOfLevelsUnlocked[0]);
		Assert.Equal(1, GlobalSettings.numberOfLevelsCompleted[0]);
		Assert.Equal(int.Parse(score), GlobalSettings.GetHighScoreForLocationAndLevel(1, 1));
		Assert.True(GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_LIVES));
	}

	[Fact]
	public void Job11_NoLivesLeftShowsTheGameOverMenuAndARewardedVideoContinues()
	{
		Start();
		Play("11-game-over.txt",
			() =>
			{
				Assert.Equal("GAME OVER", Text("popupTitle"));
				Assert.Equal(0, GlobalSettings.levelSelectNumberOfLives);
				Assert.True(Seen("popupButtonContinueVideo") && Seen("popupButtonReplay") && Seen("popupButtonMainMenu"));
				Assert.DoesNotContain("rewarded video", log.ToString());
			},
			() =>
			{
				Assert.Contains("rewarded video shown", log.ToString());
				Assert.False(Seen("popupTitle"));
				Assert.Equal("3", Text("GUI_lives3DText"));
				Assert.Equal("LEVEL: 1-2", Text("GUI_levelInfoSmaller"));
			});
	}

	[Fact]
	public void Job12_PauseMenuStopsTheRideTurnsSoundOffAndOnResumesReplaysAndLeaves()
	{
		Start();
		float x = 0;
		Play("12-pause.txt",
			() =>
			{
				Assert.Equal("GAME PAUSED", Text("popupTitle"));
				Assert.True(Seen("popupButtonResume") && Seen("popupButtonSoundOn") && Seen("popupButtonReplay") && Seen("popupButtonMainMenu"));
				x = RiderX;
			},
			() =>
			{
				Assert.False(GlobalSettings.soundEnabled);
				Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled", 1));
				Assert.True(Seen("popupButtonSoundOff") && !Seen("popupButtonSoundOn"));
				Assert.Equal(x, RiderX);
			},
			() => Assert.True(GlobalSettings.soundEnabled && PlayerPrefs.GetInt("soundEnabled", 0) == 1 && Seen("popupButtonSoundOn")),
			() => Assert.True(!Seen("popupTitle") && Seen("GUI_lives3DText") && Seen("GUI_score3DText") && Seen("GUI_tokens3DText")),
			() =>
			{
				Assert.Equal("GAME PAUSED", Text("popupTitle"));
				Assert.True(RiderX > x);
			},
			() =>
			{
				Assert.False(Seen("popupTitle"));
				Assert.Equal(32, RiderX);
			},
			() => Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene));
	}

	[Fact]
	public void Job13_RaceIsRecordedAsAGhostThatRacesTheNextRun()
	{
		Start();
		string time = null;
		Play("13-race.txt",
			() =>
			{
				Assert.Equal("RACE 1 WON!", Text("popupTitle"));
				time = Text("popupTextScore");
				Assert.Equal("N/A", Text("popupTextHighScore"));
				Assert.True(Seen("popupRaceFlag1") && Seen("popupRaceFlag2") && Seen("popupRaceFlag3"));
			},
			() =>
			{
				float ghost = Obj("theGhostSkater").position.x;
				Assert.InRange(ghost - RiderX, 1, 100);
			},
			() =>
			{
				Assert.Equal("RACE 1 LOST", Text("popupTitle"));
				Assert.True(float.Parse(Text("popupTextScore")) > float.Parse(time));
				Assert.Equal(time, Text("popupTextHighScore"));
			},
			() => Assert.Contains("raceButtonNumber_MASTER(Clone): 2", Shown));
		Start();
		GlobalSettings.LoadLevelSelectUserData();
		GlobalSettings.LoadRaceTimes();
		GlobalSettings.LoadRaceFlags();
		Assert.Equal(float.Parse(time), GlobalSettings.raceTimes[0]);
		Assert.Equal(3, GlobalSettings.raceFlags[0]);
		Assert.Equal(2, GlobalSettings.numberOfRacesUnlocked);
		Assert.True(GlobalSettings.LoadGhost(1, 1));
	}

	// Finishing without a slam earns the no-slams achievement; five tokens the all-tokens one; a level
	// score at or above the level's score to beat (600 for level 1-1; a star is worth 200) the high-score
	// one. The popup shows each one earned, and they are saved.
	[Theory]
	[InlineData(5, 0, true, false)]
	[InlineData(4, 0, false, false)]
	[InlineData(0, 50, false, true)]
	public void FinishingEarnsTheLevelsAchievements(int tokens, int stars, bool allTokens, bool highScore)
	{
		Start();
		Ride(Track(64, Enumerable.Range(8, tokens).Select(x => (0, x, 99)).Concat(Enumerable.Range(8, stars).Select(x => (0, x, 100))).ToArray()));
		UntilMenu();
		Do("wait 200");
		Assert.Equal((stars * 200).ToString(), Text("popupTextScore"));
		Assert.True(Seen("popupLevelCompleteNoSlamsAchievement"));
		Assert.Equal(allTokens, Seen("popupLevelCompleteAllTokensAchievement"));
		Assert.Equal(highScore, Seen("popupLevelCompleteHighScoreAchievement"));
		Start();
		GlobalSettings.LoadAchievements();
		Assert.True(GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_LIVES));
		Assert.Equal(allTokens, GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_TOKENS));
		Assert.Equal(highScore, GlobalSettings.HasAchievement(1, 1, GlobalSettings.ACHIEVE_TYPE_SCORE));
	}

	// The game-over menu after the third slam: continue at once once ads were bought off; try again; main menu.
	[Theory]
	[InlineData("popupButtonContinue", true)]
	[InlineData("popupButtonReplay", false)]
	[InlineData("popupButtonMainMenu", false)]
	public void GameOverMenu(string button, bool adsBought)
	{
		Start();
		if (adsBought)
		{
			Do("wait 250");
			Prime31.GoogleIABManager.TestPurchaseSucceeds(GlobalSettings.productIDNoAds);
			Start();
		}
		Ride(Track(16, (1, 7, 15)));
		UntilMenu();
		Assert.Equal("GAME OVER", Text("popupTitle"));
		Assert.Equal(0, GlobalSettings.levelSelectNumberOfLives);
		Assert.Equal(!adsBought, Seen("popupButtonContinueVideo"));
		Assert.Equal(adsBought, Seen("popupButtonContinue"));
		Do("tap " + button, "wait 30");
		Assert.DoesNotContain("rewarded video", log.ToString());
		Assert.Equal(button == "popupButtonMainMenu" ? GlobalSettings.SCENE_MENU_B : GlobalSettings.SCENE_INGAME, Scene);
		if (Scene == GlobalSettings.SCENE_INGAME)
		{
			Assert.False(Get<bool>("showEndgameMenu"));
			Assert.Equal(3, GlobalSettings.levelSelectNumberOfLives);
			Assert.Equal("3", Text("GUI_lives3DText"));
		}
	}

	// A race against a saved ghost that takes the rider's time (12.07 s on this track) plus ghostLead:
	// won while the ghost is still riding, with three flags for a lead over the time to beat (4 s), two
	// over half of it, else one; flags are saved only when more than before; a win opens the next race.
	[Theory]
	[InlineData(6f, 0, 3)]
	[InlineData(3f, 0, 2)]
	[InlineData(1f, 2, 2)]
	public void RaceAgainstTheGhost(float ghostLead, int flagsBefore, int flags)
	{
		Start();
		GlobalSettings.raceFlags[0] = flagsBefore;
		GlobalSettings.SaveRaceFlags();
		GlobalSettings.recordGhostPositions[1] = new Vector3(244.4f, -11.1f, 0);
		GlobalSettings.recordGhostTimeSlices[1] = 12.07f + ghostLead;
		GlobalSettings.ghostFrameCount = 2;
		GlobalSettings.SaveGhost(1);
		Ride(Track(24), true);
		UntilMenu();
		Do("wait 200");
		Assert.Equal("RACE 1 WON!", Text("popupTitle"));
		Assert.Equal("12.067", Text("popupTextScore"));
		Assert.Equal(flags, new[] { "popupRaceFlag1", "popupRaceFlag2", "popupRaceFlag3" }.Count(Seen));
		Start();
		GlobalSettings.LoadRaceFlags();
		GlobalSettings.LoadLevelSelectUserData();
		Assert.Equal(flags, GlobalSettings.raceFlags[0]);
		Assert.Equal(2, GlobalSettings.numberOfRacesUnlocked);
	}

	// A ghost that filled the whole recording (10 s, faster than the rider) glides to its last frame, and the
	// race ends, lost.
	[Fact]
	public void AGhostThatFilledTheRecordingPlaysToItsEnd()
	{
		Start();
		int frames = GlobalSettings.recordGhostPositions.Length;
		for (int i = 0; i < frames; i++)
		{
			GlobalSettings.recordGhostPositions[i] = new Vector3(32 + 212.4f * i / (frames - 1), -11.1f, 0);
			GlobalSettings.recordGhostTimeSlices[i] = 10f * i / (frames - 1);
		}
		GlobalSettings.ghostFrameCount = frames;
		GlobalSettings.SaveGhost(1);
		Ride(Track(24), true);
		UntilMenu();
		Do("wait 200");
		Assert.Equal("RACE 1 LOST", Text("popupTitle"));
		Assert.InRange(Obj("theGhostSkater").position.x, 244.3f, 244.4f);
	}

	// The back key while the pause menu is up leaves the game for the level select.
	[Fact]
	public void BackKeyOnThePauseMenuOpensTheLevelSelect()
	{
		Start();
		Ride(Track(16));
		Do("wait 100", "key Escape", "wait 5");
		Assert.Equal("GAME PAUSED", Text("popupTitle"));
		Do("key Escape", "wait 20");
		Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene);
	}
}
