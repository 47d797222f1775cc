// Jobs 1 to 5 (start-up, main menu, location menu, settings, extras) and the purchase, sign-in and ad rules
// of the menus, run through the host's scenes and commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// Runs a job's input file; at each `show`, notes the scene, which of the watched objects are seen and the texts.
	List<string> Job(string file, params string[] watch)
	{
		var shots = new List<string>();
		foreach (string line in JobLines(file))
		{
			Do(line);
			if (line.Trim() == "show")
				shots.Add("scene " + Scene + " | " + string.Join(" ", watch.Where(Seen)) + " | " + Shown);
		}
		return shots;
	}

	static bool MusicPlaying => GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying;

	static int Count(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

	// Drags the location menu one panel to the right.
	void Swipe() => Do("touch 700 320", "wait 1", "touch 600 320", "wait 1", "touch 200 320", "wait 1", "release", "wait 30");

	[Fact]
	public void Job01_StartUp()
	{
		Start();
		List<string> s = Job("01-startup.txt", "fendaRoLogo", "tgLogo", "loadingPanel3DText");
		Assert.StartsWith("scene 0 | fendaRoLogo |", s[0]);
		Assert.StartsWith("scene 0 | tgLogo loadingPanel3DText | loadingPanel3DText: Loading", s[1]);
		Assert.StartsWith("scene 0 | tgLogo loadingPanel3DText | loadingPanel3DText: Loading", s[2]);
		Assert.NotEqual(s[1], s[2]);
		Assert.StartsWith("scene 1", s[3]);
		Assert.NotNull(Script<IpadRotation>());
		Assert.NotNull(Script<PauseAndAwakeHandlerObject>());

		// The intro scenes: 8 goes to 5 by itself, 5 and 6 go on when Fire1 goes down (not while held), 3 loads the game.
		Start(8);
		Do("wait 5");
		Assert.Equal(5, Scene);
		Do("touch 480 320", "wait 1");
		Assert.Equal(6, Scene);
		Do("wait 5");
		Assert.Equal(6, Scene);
		Do("release", "wait 1", "touch 480 320", "wait 1");
		Assert.Equal(3, Scene);
		Do("release", "wait 1");
		Assert.Equal(GlobalSettings.SCENE_INGAME, Scene);
	}

	[Fact]
	public void Job02_MainMenu()
	{
		Start();
		List<string> s = Job("02-mainmenu.txt", "mainMenuPlayButton", "GEN_LOCATION_PANEL_1");
		Assert.Equal(new[] { "leaderboard " + GlobalSettings.leaderboardName, "achievements" }, Prime31.PlayGameServices.shown);
		Assert.Equal(new[] { GlobalSettings.stickSurferLink }, Engine.OpenedUrls);
		Assert.Contains("Alert: Purchase Failed", log.ToString());
		Assert.False(GlobalSettings.purchasedRemoveAds);
		Assert.StartsWith("scene 1 | GEN_LOCATION_PANEL_1 |", s[0]);
		Assert.StartsWith("scene 1 | mainMenuPlayButton |", s[1]);
		Assert.StartsWith("scene 7", s[2]);
		Assert.StartsWith("scene 1 | mainMenuPlayButton |", s[3]);
		// No ad on the first menu of a run; one when the menu comes back.
		Assert.Equal(1, Count(log.ToString(), "interstitial shown"));
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void Job03_LocationMenu()
	{
		Start();
		List<string> s = Job("03-locations.txt", "mainMenuPlayButton", "GEN_LOCATION_PANEL_2_LOCKED");
		Assert.Contains("locationMenuPanelLevelsUnlocked1: 0/15", s[0]);
		Assert.Contains("locationMenuPanelAchievements1: 0%", s[0]);
		Assert.StartsWith("scene 1 | GEN_LOCATION_PANEL_2_LOCKED |", s[1]);
		Assert.Contains("locationMenuPanelAchievements2: 0%", s[1]);
		Assert.Contains("locationMenuPanelRacesUnlocked5: 0/" + GlobalSettings.numberOfRaces, s[2]);
		Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene);
		Assert.Equal(5, GlobalSettings.menuCurrentPanelNumber);
	}

	[Theory]
	[InlineData(1, 0, 0, 4)]	// location 1 with one level: straight into the game
	[InlineData(3, 0, 0, 2)]	// more levels: its level select
	[InlineData(1, 0, 1, 1)]	// location 2 with none: locked
	[InlineData(1, 2, 1, 2)]	// location 2 unlocked: its level select
	public void LocationPanelOpensAsFarAsUnlocked(int levels1, int levels2, int swipes, int scene)
	{
		Start();
		Do("wait 250");
		GlobalSettings.numberOfLevelsUnlocked[0] = levels1;
		GlobalSettings.numberOfLevelsUnlocked[1] = levels2;
		GlobalSettings.SaveLevelSelectUserData();
		Start();
		Do("wait 250", "tap mainMenuPlayButton", "wait 15");
		for (int i = 0; i < swipes; i++) Swipe();
		Transform dot = Obj("locationMenuSelectedDot"), at = Obj("locationMenuDot" + (swipes + 1));
		Assert.Equal(at.position.x, dot.position.x);
		if (swipes == 1) Assert.Equal(levels2 == 0, Seen("GEN_LOCATION_PANEL_2_LOCKED"));
		Do("tap GEN_LOCATION_PANEL_" + (swipes + 1), "wait 20");
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void Job04_Settings()
	{
		Start();
		List<string> s = Job("04-settings.txt", "GEN_JOY_RING", "GEN_PUSH_UP", "GEN_TRICK_UP");
		Assert.StartsWith("scene 4 | GEN_JOY_RING GEN_PUSH_UP |", s[0]);
		Assert.Equal("SkaterFrames_HD", Obj("theSkater").GetComponent<Renderer>().material.mainTexture.name);

		// After a restart the choices are read back, and sound on starts the music again.
		Start();
		Do("wait 250");
		Assert.False(MusicPlaying);
		Assert.Equal((false, false, true, false, true), (GlobalSettings.soundEnabled, GlobalSettings.screamEnabled,
			GlobalSettings.showControls, GlobalSettings.levelSelectAutoMode, GlobalSettings.useSkater));
		Do("tap mainMenuOptionsButton", "wait 15");
		Assert.True(Seen("settingsChooseSkater") && Seen("settingsControlsPanelManual"));
		Assert.False(Seen("settingsChooseBMX") || Seen("settingsControlsPanelAuto"));
		Do("tap settingsOnOffSoundButton", "wait 2");
		Assert.True(MusicPlaying);
		Do("tap settingsOnOffSoundButton", "wait 2");
		Assert.False(MusicPlaying);
	}

	[Fact]
	public void Job05_Extras()
	{
		Start();
		string[] marks = { "GEN_PURCHASED_TEXT_CHANGE_RIDE", "GEN_PURCHASED_TEXT_RACE_ACE", "GEN_PURCHASED_TEXT_UNLOCK_ALL" };
		List<string> s = Job("05-extras.txt", marks.Concat(new[] { "loadingBackground", "mainMenuPlayButton" }).ToArray());
		Assert.StartsWith("scene 1 | " + string.Join(" ", marks) + " |", s[0]);
		Assert.Equal(s[0], s[1]);
		Assert.StartsWith("scene 1 | mainMenuPlayButton |", s[2]);
		Assert.DoesNotContain("GoogleIAB", log.ToString());
	}

	// The no-ads product: the billing stand-in refuses it; only a reported purchase of that product removes ads,
	// for good, and then the video link replaces the no-ads button and no interstitial shows.
	[Theory]
	[InlineData(GlobalSettings.productIDNoAds, true)]
	[InlineData("another_product", false)]
	public void OnlyAPurchaseOfNoAdsRemovesAds(string product, bool removed)
	{
		Start();
		Do("wait 250", "tap mainMenuNoAds", "wait 15");
		Assert.Contains("Alert: Purchase Failed", log.ToString());
		Assert.False(GlobalSettings.purchasedRemoveAds);
		Prime31.GoogleIABManager.TestPurchaseSucceeds(product);
		log.GetStringBuilder().Clear();
		Start();
		Do("wait 250");
		Assert.Equal(removed, GlobalSettings.purchasedRemoveAds);
		Assert.Equal(removed, Seen("mainMenuVideoLink"));
		Assert.Equal(!removed, Seen("mainMenuNoAds"));
		Do("tap mainMenuOptionsButton", "wait 15", "tap settingsInfoButton", "wait 15", "fire", "wait 5");
		Assert.Equal(removed ? 0 : 1, Count(log.ToString(), "interstitial shown"));
		if (removed)
		{
			Do("tap mainMenuVideoLink", "wait 15");
			Assert.Equal(new[] { GlobalSettings.youtubeLink }, Engine.OpenedUrls);
		}
	}

	// Not signed in at start-up: the button signs in first and then shows; a failed sign-in shows an alert.
	[Theory]
	[InlineData("mainMenuLeaderboardButton", false, "leaderboard " + GlobalSettings.leaderboardName)]
	[InlineData("mainMenuAchievementsButton", false, "achievements")]
	[InlineData("mainMenuLeaderboardButton", true, null)]
	public void SignInThenShow(string button, bool fail, string shown)
	{
		Start();
		Prime31.PlayGameServices.failSignIn = true;
		Do("wait 250");
		Prime31.PlayGameServices.failSignIn = fail;
		Do("tap " + button, "wait 15");
		Assert.Equal(shown == null ? new string[0] : new[] { shown }, Prime31.PlayGameServices.shown);
		Assert.Equal(fail, log.ToString().Contains("Alert: Login Error"));
		Assert.Equal(!fail, GlobalSettings.gameCenterLoggedIn);
	}
}
