// Jobs 1 to 5 (start-up, main menu, location menu, settings, extras) and the purchase, sign-in and ad rules
// of the menus, run through the host's scenes and commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static bool MusicPlaying => GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying;

	static int Count(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

	// Which of the logos and the loading panel the splash shows, and the loading text.
	static string Splash => string.Join(" ", new[] { "fendaRoLogo", "tgLogo", "secondSplashLogo", "loadingPanel3DText" }.Where(Seen)) + " | " + Shown;

	[Fact]
	public void Job01_StartUp()
	{
		Start();
		string dots = null;
		Play("01-startup.txt",
			() => Assert.Equal((0, "fendaRoLogo | "), (Scene, Splash)),
			() =>
			{
				Assert.StartsWith("tgLogo loadingPanel3DText | loadingPanel3DText: Loading", Splash);
				dots = Text("loadingPanel3DText");
			},
			() =>
			{
				Assert.StartsWith("tgLogo loadingPanel3DText | loadingPanel3DText: Loading", Splash);
				Assert.NotEqual(dots, Text("loadingPanel3DText"));
			},
			() => Assert.Equal(GlobalSettings.SCENE_MENU_A, Scene));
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
		Action mainMenu = () => Assert.True(Scene == GlobalSettings.SCENE_MENU_A && Seen("mainMenuPlayButton") && !Seen("GEN_LOCATION_PANEL_1"));
		Play("02-mainmenu.txt",
			() => Assert.True(Scene == GlobalSettings.SCENE_MENU_A && Seen("GEN_LOCATION_PANEL_1") && !Seen("mainMenuPlayButton")),
			mainMenu,
			() => Assert.Equal(GlobalSettings.SCENE_ENDGAME, Scene),
			mainMenu);
		Assert.Equal(new[] { "leaderboard " + GlobalSettings.leaderboardName, "achievements" }, Printed("PlayGameServices: show "));
		Assert.Equal(new[] { GlobalSettings.stickSurferLink }, Printed("OpenURL: "));
		Assert.Contains("Alert: Purchase Failed", log.ToString());
		Assert.False(GlobalSettings.purchasedRemoveAds);
		// No ad on the first menu of a run; one when the menu comes back.
		Assert.Equal(1, Count(log.ToString(), "interstitial shown"));
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void Job03_LocationMenu()
	{
		Start();
		Play("03-locations.txt",
			() =>
			{
				Assert.Contains("locationMenuPanelLevelsUnlocked1: 0/15", Shown);
				Assert.Contains("locationMenuPanelAchievements1: 0%", Shown);
			},
			() =>
			{
				Assert.True(Seen("GEN_LOCATION_PANEL_2_LOCKED") && !Seen("mainMenuPlayButton"));
				Assert.Equal(Obj("locationMenuDot2").position.x, Obj("locationMenuSelectedDot").position.x);
				Assert.Contains("locationMenuPanelAchievements2: 0%", Shown);
			},
			() => Assert.Contains("locationMenuPanelRacesUnlocked5: 0/" + GlobalSettings.numberOfRaces, Shown),
			() => Assert.Equal(GlobalSettings.SCENE_MENU_B, Scene),
			// Back from the race page, in the first run: the location menu on the races' panel.
			() =>
			{
				Assert.True(Scene == GlobalSettings.SCENE_MENU_A && Seen("GEN_LOCATION_PANEL_5") && !Seen("mainMenuPlayButton"));
				Assert.Equal(Obj("locationMenuDot5").position.x, Obj("locationMenuSelectedDot").position.x);
			});
	}

	[Fact]
	public void Job04_Settings()
	{
		Start();
		Play("04-settings.txt", () => Assert.True(Scene == GlobalSettings.SCENE_INGAME && Seen("GEN_JOY_RING") && Seen("GEN_PUSH_UP") && !Seen("GEN_TRICK_UP")));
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
		Action extras = () => Assert.True(marks.All(Seen) && !Seen("loadingBackground") && !Seen("mainMenuPlayButton"));
		Play("05-extras.txt", extras, extras, () => Assert.True(Seen("mainMenuPlayButton") && !marks.Any(Seen)));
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
			Assert.Equal(new[] { GlobalSettings.youtubeLink }, Printed("OpenURL: "));
		}
	}

	// Not signed in at start-up: the button signs in first and then shows; a failed sign-in shows an alert.
	[Theory]
	[InlineData("mainMenuAchievementsButton", false, "achievements")]
	[InlineData("mainMenuLeaderboardButton", true, null)]
	public void SignInThenShow(string button, bool fail, string shown)
	{
		Start();
		Prime31.PlayGameServices.failSignIn = true;
		Do("wait 250");
		Prime31.PlayGameServices.failSignIn = fail;
		Do("tap " + button, "wait 15");
		Assert.Equal(shown == null ? new string[0] : new[] { shown }, Printed("PlayGameServices: show "));
		Assert.Equal(fail, log.ToString().Contains("Alert: Login Error"));
		Assert.Equal(!fail, GlobalSettings.gameCenterLoggedIn);
	}
}
