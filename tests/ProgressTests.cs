// Jobs 6, 7, 14 and 15 (level select, races, end of the tour, saved progress) and the rules of saved
// progress in GlobalSettings that they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	// Objects of that name that a camera shows.
	static int Count(string name) =>
		Engine.Objects.Count(o => o.name == name && o.GetComponent<Renderer>() != null && o.GetComponent<Renderer>().isVisible);

	// Opens level loc-lvl in the game and ends it through OnReachedFinish, as the rider's passing its end does.
	void Finish(int loc, int lvl)
	{
		GlobalSettings.levelSelectCurrentLocationNumber = loc;
		GlobalSettings.levelSelectCurrentLevelNumber = lvl;
		GlobalSettings.numberOfLevelsUnlocked[loc - 1] = lvl;
		GlobalSettings.SaveLevelSelectUserData();
		Start(GlobalSettings.SCENE_INGAME);
		Do("wait 5");
		typeof(SkaterControl).GetMethod("OnReachedFinish", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Script<SkaterControl>(), null);
		Do("wait 200");
		Assert.Contains("COMPLETE", Text("popupTitle"));
	}

	[Fact]
	public void Job06_LevelSelectOpensAsFarAsUnlockedAndLoadsALevel()
	{
		Start();
		Play("06-level-select.txt",
			() =>
			{
				Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene);
				Assert.Equal(2, Count("levelSelectButton_MASTER(Clone)"));
				Assert.Equal(13, Count("levelSelectButtonLocked_MASTER(Clone)"));
				Assert.Contains("levelSelectButtonNumber_MASTER(Clone): 2", Shown);
				Assert.Equal(1, Count("achievementTokenMaster(Clone)"));
				Assert.Equal(1, Count("achievementLivesMaster(Clone)"));
				Assert.Equal(0, Count("achievementScoreMaster(Clone)"));
			},
			() =>
			{
				Assert.Equal(GlobalSettings.SCENE_MENU_A, Scene);
				Assert.Equal("1/15", Text("locationMenuPanelLevelsUnlocked1"));
			},
			() =>
			{
				Assert.Equal(GlobalSettings.SCENE_INGAME, Scene);
				Assert.Equal("LEVEL: 1-2", Text("GUI_levelInfoSmaller"));
			});
	}

	[Fact]
	public void Job07_RacePagesOpenAsFarAsUnlockedWithFlagsAndARaceLoadsItsLevel()
	{
		// Progress of an earlier session: 17 races open, races 1, 2 and 16 won with three, two and one flags.
		Start();
		GlobalSettings.timesPlayed = 1;
		GlobalSettings.SaveTimesPlayed();
		GlobalSettings.SaveNumberOfRacesUnlocked(17);
		GlobalSettings.raceFlags[0] = 3;
		GlobalSettings.raceFlags[1] = 2;
		GlobalSettings.raceFlags[15] = 1;
		GlobalSettings.SaveRaceFlags();
		Start();
		Action page1 = () =>
		{
			Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene);
			Assert.Equal(15, Count("raceButton_MASTER(Clone)"));
			Assert.Equal(0, Count("raceButtonLocked_MASTER(Clone)"));
			Assert.Contains("raceButtonNumber_MASTER(Clone): 15", Shown);
			Assert.Equal(new[] { 2, 2, 1 }, new[] { Count("achievementFlag1Master(Clone)"), Count("achievementFlag2Master(Clone)"), Count("achievementFlag3Master(Clone)") });
		};
		Play("07-races.txt",
			page1,
			() =>
			{
				Assert.Equal(2, Count("raceButton_MASTER(Clone)"));
				Assert.Equal(13, Count("raceButtonLocked_MASTER(Clone)"));
				Assert.Contains("raceButtonNumber_MASTER(Clone): 17", Shown);
				Assert.Equal(new[] { 1, 0, 0 }, new[] { Count("achievementFlag1Master(Clone)"), Count("achievementFlag2Master(Clone)"), Count("achievementFlag3Master(Clone)") });
			},
			page1,
			() =>
			{
				Assert.Equal(GlobalSettings.SCENE_INGAME, Scene);
				Assert.True(GlobalSettings.raceMode);
				Assert.Equal("RACE: 1", Text("GUI_levelInfoSmaller"));
				Assert.Contains("LEVEL PATH ERE:RaceLevels/Level1", log.ToString());
			});
	}

	[Fact]
	public void Job14_CreditsScrollAndReturnToTheMenu()
	{
		Start();
		float start = 0;
		Play("14-credits.txt",
			() =>
			{
				Assert.Equal(GlobalSettings.SCENE_ENDGAME, Scene);
				Assert.Contains("Keep Riding...", Text("textBody"));
				start = Obj("textBody").position.y;
			},
			() => Assert.True(Obj("textBody").position.y > start + 1),
			() => Assert.Equal(GlobalSettings.SCENE_MENU_A, Scene));
	}

	[Fact]
	public void Job15_SavedProgressSurvivesARestart()
	{
		// Race 5 won in an earlier session (the auto rider wins it): its time and ghost are saved.
		Start();
		GlobalSettings.SaveNumberOfRacesUnlocked(5);
		GlobalSettings.SaveMenuCurrentPanel(5);
		Start(GlobalSettings.SCENE_MENU_B);
		Do("wait 5", "tap raceButton_MASTER(Clone) 5", "wait 3000");
		Assert.Equal("RACE 5 WON!", Text("popupTitle"));
		float raceTime = GlobalSettings.raceTimes[4];
		int ghostFrames = GlobalSettings.ghostFrameCount;
		GlobalSettings.SaveMenuCurrentPanel(1);

		Start();
		int score = 0, achieved = 0, lives = 0;
		Play("15-saved-progress.txt", () =>
		{
			Assert.Contains("COMPLETE", Text("popupTitle"));
			score = GlobalSettings.GetTotalScore();
			achieved = GlobalSettings.GetTotalAchievementsPercentageForLocation(1);
			lives = GlobalSettings.levelSelectNumberOfLives;
		});
		Assert.True(score > 0 && achieved > 0 && lives > GlobalSettings.initNumberOfLives);

		Start();
		Do("wait 220", "tap mainMenuPlayButton", "wait 15");
		Assert.Contains("debugText: TOTAL SCORE:" + score, Shown);
		Assert.Equal("1/15", Text("locationMenuPanelLevelsUnlocked1"));
		Assert.Equal(achieved + "%", Text("locationMenuPanelAchievements1"));
		Assert.Equal(lives, GlobalSettings.levelSelectNumberOfLives);
		Assert.Equal(score, GlobalSettings.GetHighScoreForLocationAndLevel(1, 1));
		Assert.False(GlobalSettings.soundEnabled || GlobalSettings.screamEnabled);
		Assert.False(GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying);
		Do("tap GEN_LOCATION_PANEL_1", "wait 20");
		Assert.Equal(2, Count("levelSelectButton_MASTER(Clone)"));
		// Back from the level select, in this run that rode nothing: the location menu on the panel left.
		Do("tap levelSelectBackButton", "wait 20");
		Assert.True(Scene == GlobalSettings.SCENE_MENU_A && Seen("GEN_LOCATION_PANEL_1") && !Seen("mainMenuPlayButton"));

		// Racing race 5 again plays back the saved ghost against the saved best time.
		GlobalSettings.SaveMenuCurrentPanel(5);
		Start(GlobalSettings.SCENE_MENU_B);
		Do("wait 5", "tap raceButton_MASTER(Clone) 5", "wait 20");
		Assert.True(GlobalSettings.playbackGhost);
		Assert.Equal(ghostFrames, GlobalSettings.ghostNumberOfFrames);
		Assert.Equal(raceTime, GlobalSettings.raceTimes[4]);
	}

	// A race slot of a page and its race number give one location; the slots go round the four locations.
	[Theory]
	[InlineData(4, 4)]
	[InlineData(5, 1)]
	[InlineData(19, 4)]
	public void RaceLocation(int race, int location)
	{
		Assert.Equal(location, GlobalSettings.GetRaceLocation(race));
	}

	// Completing a level unlocks the next; level 5 opens the next location, and in the last
	// location it reaches the tour's end and sends the player back to unfinished levels.
	[Theory]
	[InlineData(1, 5, 2, 1, "LEVEL: 2-1", "Location Unlocked!")]
	[InlineData(4, 5, 4, 6, "level select 1", "WELL DONE!")]
	public void CompletingALevelUnlocksTheNext(int loc, int lvl, int unlockedLoc, int unlocked, string next, string alert)
	{
		Start();
		Finish(loc, lvl);
		Assert.Equal(lvl, GlobalSettings.numberOfLevelsCompleted[loc - 1]);
		Assert.Equal(unlocked, GlobalSettings.numberOfLevelsUnlocked[unlockedLoc - 1]);
		Assert.Contains("Alert: " + alert, log.ToString());
		Assert.Equal(alert == "WELL DONE!", GlobalSettings.reachedTourEnd);
		Do("tap popupButtonNext", "wait 20");
		Assert.Equal(next, Scene == GlobalSettings.SCENE_INGAME ? Text("GUI_levelInfoSmaller") : "level select " + GlobalSettings.levelSelectCurrentLocationNumber);
		Start();
		GlobalSettings.LoadLevelSelectUserData();
		Assert.Equal(unlocked, GlobalSettings.numberOfLevelsUnlocked[unlockedLoc - 1]);
		Assert.Equal(alert == "WELL DONE!", GlobalSettings.reachedTourEnd);
	}

	// The last level of location 4 leads to the credits once; later its Next goes to the menu.
	[Fact]
	public void FinishingTheTourShowsTheCreditsOnce()
	{
		Start();
		Finish(4, 15);
		Do("tap popupButtonNext", "wait 20");
		Assert.Equal(GlobalSettings.SCENE_ENDGAME, Scene);
		Start();
		Finish(4, 15);
		Do("tap popupButtonNext", "wait 20");
		Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene);
	}
}
