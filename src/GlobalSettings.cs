using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// The game's static settings, rules and saved progress, shared by every scene. Each Save... method
/// writes its values to PlayerPrefs under its own keys and the matching Load... reads them back;
/// SaveMenuCurrentPanel also has the menu scene's next load open on the location menu.
/// </summary>
public static class GlobalSettings
{
	// Scene build indices.
	public const int SCENE_MENU_A = 1;
	public const int SCENE_MENU_B = 2;
	public const int SCENE_INGAME = 4;
	public const int SCENE_ENDGAME = 7;

	public static bool INIT_liteMode = false;
	public static bool liteMode = false;
	public static bool ipadVersion = false;

	/// <summary>
	/// World units. The camera shows 40 units high (orthographic size 20), about four tiles; the top
	/// speed of about 55 units a second moves less than half a tile in the longest frame. LevelSetup
	/// sets each obstacle up by a share of tileHeight and SkaterControl samples the ground a fixed
	/// distance below it: at 10.4 a boulder (1/1.6) or scooter (1/1.3) starts where it rests, and the
	/// chaser buggy (1/2.3, sampled 3.5 below) samples its own cell, not the row under it.
	/// </summary>
	public static float tileWidth = 10.4f;
	public static float tileHeight = 10.4f;
	public static float skaterWidth = 8f;
	public static float skaterHeight = 8f;

	// Tile ids with a meaning of their own. Each must map to a tile class that fits it: tokens,
	// stars, birds, ghouls, pitchforks, the camp fire and the finish marker are open cells (base
	// Tile); checkpoints are flat ground (Tile1), as the rider restarts on the checkpoint's own cell;
	// 101 boosts; 102 to 104 are flat ground (Tile1) under the obstacles, drawn
	// as tile 1; 109 slams at location 3 (Tile3109) under the flaming pipe; 110 is a barrel that
	// slams in its middle (Tile32).
	public static int finishTileID = 22;
	public static int checkpointTileID1 = 46;
	public static int checkpointTileID2 = 47;
	public static int collectTokenID = 99;
	public static int starTokenID = 100;
	public static int arrowBoostID = 101;
	public static int boulderTerrainSlowID = 102;
	public static int boulderTerrain1ID = 103;
	public static int boulderTerrain2ID = 104;
	public static int boulderTerrain1ReplacementID = 1;
	public static int boulderTerrain2ReplacementID = 1;
	public static int birdTileID = 105;
	public static int ghoulID = 106;
	public static int pitchForkID = 107;
	public static int campFireID = 108;
	public static int flamingPipeID = 109;
	public static int flamingBarrelID = 110;

	// Objects of the level being played, filled by LevelSetup.
	public static ArrayList boulderList = new ArrayList();
	public static ArrayList boulderStartPositions = new ArrayList();
	public static ArrayList shroomList = new ArrayList();
	public static ArrayList pitchForkList = new ArrayList();
	public static ArrayList ghoulList = new ArrayList();
	public static ArrayList flamingBarrelList = new ArrayList();
	public static Transform[] lhsWheelList = new Transform[50];
	public static Transform[] rhsWheelList = new Transform[50];

	public static GameObject soundMenuMusic;

	public const int numberOfLocations = 4;
	public const int numberOfLevelsPerLocation = 15;
	public const int numberOfLevelsPerLocation_LITE = 2;
	public const int numberOfRaces = 30;
	public static int racePanelNumber = 5;
	public static int initNumberOfLives = 3;

	// A level's score to beat, for its high-score achievement: what a rider doing tricks through it
	// reaches, more than the jumps over its hazards alone score. [location - 1, level - 1].
	public static int[,] levelScoresToBeat = {
		{ 600, 650, 700, 800, 750, 900, 800, 850, 1000, 1050, 1050, 1050, 1150, 1200, 1150 },
		{ 650, 850, 750, 800, 900, 950, 850, 900, 1000, 1050, 1050, 1350, 1250, 1150, 1100 },
		{ 650, 800, 700, 800, 850, 850, 1050, 900, 950, 1000, 1100, 1150, 1100, 1250, 1150 },
		{ 700, 800, 800, 850, 800, 850, 850, 1050, 1050, 1000, 1000, 1050, 1050, 1150, 1100 }
	};
	public static int[,] levelScoresToBeatLITE = new int[numberOfLocations, numberOfLevelsPerLocation_LITE];
	public static float[] raceTimesToBeat = new float[numberOfRaces];

	// The level-select game.
	public static bool levelSelectMode = true;
	public static bool raceMode = false;
	public static int levelSelectCurrentLocationNumber = 1;
	public static int levelSelectCurrentLevelNumber = 1;
	public static float levelSelectCurrentScore = 0;
	public static int levelSelectLevelStartScore = 0;
	public static int levelSelectNumberOfLives = initNumberOfLives;
	public static int levelSelectTokensCollectedLevel = 0;
	public static int levelSelectTokensCollectedTotal = 0;
	public static int levelSelectLastTokenCount = 0;
	public static float levelSelectCurrentCheckpointXPos = 0;
	public static float levelSelectCurrentCheckpointYPos = 0;
	private static int levelSelectSlamCount = 0;
	public static int resetStartLevel = 1;
	public static bool useCustomLevel = false;
	public static string currentCustomLevel = string.Empty;

	// Progress.
	public static int[] numberOfLevelsUnlocked = { 1, 0, 0, 0 };
	public static int[] numberOfLevelsCompleted = { 0, 0, 0, 0 };
	public static int numberOfRacesUnlocked = 1;
	public static int numberOfRacesCompleted = 0;
	public static bool reachedTourEnd = false;
	private static int[,] levelScores = new int[numberOfLocations, numberOfLevelsPerLocation];
	private static int[,] levelHighScores = new int[numberOfLocations, numberOfLevelsPerLocation];
	public static int lastLevelOnlyScore = 0;

	// Achievements: one bit per type for each level.
	public const int ACHIEVE_TYPE_LIVES = 1;
	public const int ACHIEVE_TYPE_SCORE = 2;
	public const int ACHIEVE_TYPE_TOKENS = 4;
	private static int[,] levelAchievements = new int[numberOfLocations, numberOfLevelsPerLocation];
	public static bool lastPlayGotScoreAchievement = false;
	public static bool lastPlayGotLivesAchievement = false;
	public static bool lastPlayGotTokensAchievement = false;
	public static int lastPlayAchievementCount = 0;
	public static bool gameCenterLoggedIn = false;
	public static bool triedToAuthenticateAlready = false;

	// Races: best times (99999 is none), flags won (0 to 3) and the ghost.
	public static float[] raceTimes = new float[numberOfRaces];
	public static int[] raceFlags = new int[numberOfRaces];
	public static int totalFlags = 0;
	public static int currentRacePageNumber = 1;

	private const int maxGhostFrames = 5000;
	public static bool recordingGhost = true;
	public static bool playbackGhost = false;
	public static int ghostSkaterFrame = 0;
	public static int ghostFrameCount = 0;
	public static Vector3[] recordGhostPositions = new Vector3[maxGhostFrames];
	public static Quaternion[] recordGhostRotations = new Quaternion[maxGhostFrames];
	public static float[] recordGhostTimeSlices = new float[maxGhostFrames];
	public static int[] recordGhostFrameIndex = new int[maxGhostFrames];
	public static int playbackGhostFrameCount = 0;
	public static int ghostNumberOfFrames = 0;
	public static float ghostFinishTimeLoaded = 0;
	public static Vector3[] ghostPositions = new Vector3[maxGhostFrames];
	public static Quaternion[] ghostRotations = new Quaternion[maxGhostFrames];
	public static float[] ghostTimeSlices = new float[maxGhostFrames];
	public static int[] ghostFrameIndex = new int[maxGhostFrames];

	// Settings.
	public static bool soundEnabled = true;
	public static int soundVolume = 100;
	public static bool screamEnabled = true;
	public static bool showControls = true;
	public static bool levelSelectAutoMode = true;
	public static bool useSkater = false;

	// Purchases.
	public const string productIDNoAds = "no_ads";
	public static bool purchasedRemoveAds = false;
	public static bool purchasedRace = false;
	public static bool purchasedSkater = false;
	public static bool purchasedUnlockAll = false;

	// Menus and the app.
	public static int menuCurrentPanelNumber = 1;
	public static int timesPlayed = 0;
	public static int askedForReviewCount = 0;
	public static bool firstLoadApp = true;
	public static bool inGame = false;
	public static bool loadingMenuAFromB = false;
	public static bool showBuyNowFullScreen = false;
	public static bool showCongratulationsUnlocked = false;
	public static string twitterMessage = string.Empty;
	public const string leaderboardName = "leaderboard_score";
	public const string youtubeLink = "http://game.example/video";
	public const string stickSurferLink = "http://game.example/moregames";
	public const string snowboarderFreeLink = "http://game.example/free";
	public const string reviewLink = "http://game.example/review";

	public const int DEVICE_IPAD = 1024;
	static float lastInterstitialTime = -interstitialDelay;
	const float interstitialDelay = 60f;

	static GlobalSettings()
	{
		for(int i = 0; i < numberOfRaces; i++)
		{
			raceTimes[i] = 99999f;
			raceTimesToBeat[i] = 4f;
		}
		for(int loc = 0; loc < numberOfLocations; loc++)
		{
			for(int lvl = 0; lvl < numberOfLevelsPerLocation_LITE; lvl++)
				levelScoresToBeatLITE[loc, lvl] = 10000;
		}
	}

	/// <summary>
	/// Identifies which screen corner SetTransformRelativeToCorner anchors a GUI transform to.
	/// </summary>
	public enum GUICorner
	{
		CORNER_TOP_LEFT,
		CORNER_TOP_RIGHT,
		CORNER_BOTTOM_LEFT,
		CORNER_BOTTOM_RIGHT
	};

	/// <summary>
	/// Places a transform at a camera corner, inset by the padding values. The transform keeps its
	/// own z. The padding is added in world units after the corner is converted to world space.
	/// </summary>
	public static void SetTransformRelativeToCorner( GUICorner theCorner, float xPaddingScreenPixels, float yPaddingScreenPixels, Transform theTransform, Camera theCamera )
	{
        Vector3 tempChildPos = new Vector3( 0.0f, 0.0f, 0.0f);
        Vector3 overlayPos = tempChildPos;
        // The original z is saved so the near clip plane depth does not replace it.
        float tempPosZ = theTransform.position.z;
		if ( theCorner == GUICorner.CORNER_TOP_LEFT  )
        {
            overlayPos = theCamera.ScreenToWorldPoint(new Vector3(0.0f, theCamera.pixelHeight, theCamera.nearClipPlane));
			overlayPos = new Vector3( overlayPos.x + xPaddingScreenPixels, overlayPos.y - yPaddingScreenPixels, overlayPos.z );
        }
        else if ( theCorner == GUICorner.CORNER_TOP_RIGHT )
        {
            overlayPos = theCamera.ScreenToWorldPoint(new Vector3(theCamera.pixelWidth, theCamera.pixelHeight, theCamera.nearClipPlane));
			overlayPos = new Vector3( overlayPos.x - xPaddingScreenPixels, overlayPos.y - yPaddingScreenPixels, overlayPos.z );
        }
		else if ( theCorner == GUICorner.CORNER_BOTTOM_LEFT  )
        {
            overlayPos = theCamera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, theCamera.nearClipPlane));
			overlayPos = new Vector3( overlayPos.x + xPaddingScreenPixels, overlayPos.y + yPaddingScreenPixels, overlayPos.z );
        }
        else if ( theCorner == GUICorner.CORNER_BOTTOM_RIGHT )
        {
            overlayPos = theCamera.ScreenToWorldPoint(new Vector3(theCamera.pixelWidth, 0.0f, theCamera.nearClipPlane));
			overlayPos = new Vector3( overlayPos.x - xPaddingScreenPixels, overlayPos.y + yPaddingScreenPixels, overlayPos.z );
        }
        tempChildPos = new Vector3(overlayPos.x, overlayPos.y, tempPosZ);		
		theTransform.position = tempChildPos;
	}

	#region rules

	/// <summary>
	/// The race menu passes a page slot (1 to 15) and the game the race number (1 to 30); both give
	/// the same location, the slots of a page going round the four locations.
	/// </summary>
	public static int GetRaceLocation(int raceNumber)
	{
		return ((raceNumber - 1) % 15) % numberOfLocations + 1;
	}

	public static string GetLocationText()
	{
		if(levelSelectCurrentLocationNumber == 4)
		{
			return "HELL HOLE";
		}
		return "LOCATION " + levelSelectCurrentLocationNumber;
	}

	/// <summary>
	/// All-time score: every level-only score added up by AddLevelScore.
	/// </summary>
	public static int GetTotalScore()
	{
		int total = 0;
		foreach(int score in levelScores)
		{
			total += score;
		}
		return total;
	}

	public static void AddLevelScore(int locationNumber, int levelNumber, int score)
	{
		levelScores[locationNumber - 1, levelNumber - 1] += score;
	}

	public static int GetHighScoreForLocationAndLevel(int locationNumber, int levelNumber)
	{
		return levelHighScores[locationNumber - 1, levelNumber - 1];
	}

	public static void SetHighScoreForLocationAndLevel(int locationNumber, int levelNumber, int score)
	{
		levelHighScores[locationNumber - 1, levelNumber - 1] = score;
		SaveLevelScores();
	}

	/// <summary>
	/// Race numbers past a location's levels have no level achievements.
	/// </summary>
	public static bool HasAchievement(int locationNumber, int levelNumber, int achievementType)
	{
		if(levelNumber > numberOfLevelsPerLocation)
		{
			return false;
		}
		return (levelAchievements[locationNumber - 1, levelNumber - 1] & achievementType) != 0;
	}

	public static void AddLevelAchievement(int locationNumber, int levelNumber, int achievementType)
	{
		levelAchievements[locationNumber - 1, levelNumber - 1] |= achievementType;
	}

	/// <summary>
	/// Share of the location's achievements earned (three a level), 0 to 100.
	/// </summary>
	public static int GetTotalAchievementsPercentageForLocation(int locationNumber)
	{
		int earned = 0;
		for(int level = 1; level <= numberOfLevelsPerLocation; level++)
		{
			if(HasAchievement(locationNumber, level, ACHIEVE_TYPE_LIVES)) earned++;
			if(HasAchievement(locationNumber, level, ACHIEVE_TYPE_SCORE)) earned++;
			if(HasAchievement(locationNumber, level, ACHIEVE_TYPE_TOKENS)) earned++;
		}
		return earned * 100 / (numberOfLevelsPerLocation * 3);
	}

	/// <summary>
	/// Reads whether the player is signed in to the game service.
	/// </summary>
	public static void LoadGCAchievements()
	{
		gameCenterLoggedIn = Prime31.PlayGameServices.isSignedIn();
	}

	/// <summary>
	/// Reports every level achievement earned to the game service when signed in.
	/// </summary>
	public static void SynchAchievements()
	{
		if(!gameCenterLoggedIn)
		{
			return;
		}
		for(int loc = 1; loc <= numberOfLocations; loc++)
		{
			for(int level = 1; level <= numberOfLevelsPerLocation; level++)
			{
				for(int type = ACHIEVE_TYPE_LIVES; type <= ACHIEVE_TYPE_TOKENS; type *= 2)
				{
					if(HasAchievement(loc, level, type))
					{
						Prime31.PlayGameServices.unlockAchievement("level_" + loc + "_" + level + "_" + type);
					}
				}
			}
		}
	}

	public static void AddLevelSelectSlamCount()
	{
		levelSelectSlamCount++;
	}

	/// <summary>
	/// Clears what belongs to one level (tokens, checkpoint, slams) and starts its score from the
	/// current one.
	/// </summary>
	public static void ResetLevelSelectLevelValues()
	{
		levelSelectTokensCollectedLevel = 0;
		levelSelectCurrentCheckpointXPos = 0;
		levelSelectCurrentCheckpointYPos = 0;
		levelSelectSlamCount = 0;
		levelSelectLevelStartScore = (int)levelSelectCurrentScore;
		SaveLevelSelectUserData();
	}

	/// <summary>
	/// A new game of the chosen location and level: no score, full lives, no checkpoint. It is saved
	/// so the game scene loads these values.
	/// </summary>
	public static void ResetLevelSelectGame()
	{
		levelSelectCurrentScore = 0;
		levelSelectNumberOfLives = initNumberOfLives;
		ResetLevelSelectLevelValues();
	}

	/// <summary>
	/// The progress of a first start: only the first level of location 1 and the first race open.
	/// </summary>
	public static void InitLevelSelectUserValues()
	{
		levelSelectCurrentLocationNumber = 1;
		levelSelectCurrentLevelNumber = 1;
		levelSelectTokensCollectedTotal = 0;
		for(int i = 0; i < numberOfLocations; i++)
		{
			numberOfLevelsUnlocked[i] = 0;
			numberOfLevelsCompleted[i] = 0;
		}
		numberOfLevelsUnlocked[0] = 1;
		numberOfRacesUnlocked = 1;
		numberOfRacesCompleted = 0;
		reachedTourEnd = false;
		menuCurrentPanelNumber = 1;
		ResetLevelSelectGame();
	}

	public static void ResetUserData()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	public static void UnlockAllLevels()
	{
		for(int i = 0; i < numberOfLocations; i++)
		{
			numberOfLevelsUnlocked[i] = numberOfLevelsPerLocation;
		}
		numberOfRacesUnlocked = numberOfRaces;
		SaveLevelSelectUserData();
	}

	public static void SetReachedTourEnd()
	{
		reachedTourEnd = true;
		SaveBool("reachedTourEnd", true);
	}

	/// <summary>
	/// The credits follow the end of the tour once; later they are reached from the settings.
	/// </summary>
	public static bool DisplayCreditsOnFinish()
	{
		return FirstTime("creditsShown");
	}

	public static bool DisplayRaceCreditsOnFinish()
	{
		return FirstTime("raceCreditsShown");
	}

	/// <summary>
	/// True once in the whole of the app's life, the first time it is asked (lite upgrade check).
	/// </summary>
	public static bool IsFirstLoadVersion101()
	{
		return FirstTime("version101");
	}

	static bool FirstTime(string key)
	{
		if(PlayerPrefs.HasKey(key))
		{
			return false;
		}
		SaveBool(key, true);
		return true;
	}

	public static bool CheckEnoughTimePassedSinceLastInterstitial()
	{
		if(Time.time - lastInterstitialTime < interstitialDelay)
		{
			return false;
		}
		lastInterstitialTime = Time.time;
		return true;
	}

	public static bool IsNetworkReachable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	#endregion

	#region screen

	static float GetAspect()
	{
		return (float)GetMaxScreenDimension() / (Screen.width < Screen.height ? Screen.width : Screen.height);
	}

	/// <summary>
	/// 4:3 screens.
	/// </summary>
	public static bool IsIpadAspect()
	{
		return GetAspect() < 1.4f;
	}

	/// <summary>
	/// High-resolution screens, whose touches move twice as many pixels.
	/// </summary>
	public static bool IsRetinaAspect()
	{
		return GetMaxScreenDimension() >= 960;
	}

	/// <summary>
	/// 16:9 screens.
	/// </summary>
	public static bool IsIphone5Aspect()
	{
		return GetAspect() >= 1.7f;
	}

	public static int GetDeviceScreenWidth()
	{
		return Screen.width;
	}

	public static int GetMaxScreenDimension()
	{
		return Screen.width > Screen.height ? Screen.width : Screen.height;
	}

	#endregion

	#region purchases

	public static void PurchaseRace()
	{
		purchasedRace = true;
		SaveBool("purchasedRace", true);
	}

	public static void PurchaseSkater()
	{
		purchasedSkater = true;
		SaveBool("purchasedSkater", true);
	}

	public static void PurchaseUnlockAll()
	{
		purchasedUnlockAll = true;
		SaveBool("purchasedUnlockAll", true);
	}

	/// <summary>
	/// Called only once the billing plug-in reports the no-ads product as bought.
	/// </summary>
	public static void PurchaseNoAds()
	{
		purchasedRemoveAds = true;
		SaveBool("purchasedRemoveAds", true);
	}

	#endregion

	#region save and load

	static void SaveBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	static bool LoadBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	/// <summary>
	/// Everything of the level-select game, the progress, the settings and the purchases. Absent
	/// keys keep the values in memory.
	/// </summary>
	public static void SaveLevelSelectUserData()
	{
		PlayerPrefs.SetInt("location", levelSelectCurrentLocationNumber);
		PlayerPrefs.SetInt("level", levelSelectCurrentLevelNumber);
		PlayerPrefs.SetFloat("score", levelSelectCurrentScore);
		PlayerPrefs.SetInt("levelStartScore", levelSelectLevelStartScore);
		PlayerPrefs.SetInt("lives", levelSelectNumberOfLives);
		PlayerPrefs.SetInt("tokensLevel", levelSelectTokensCollectedLevel);
		PlayerPrefs.SetInt("tokensTotal", levelSelectTokensCollectedTotal);
		PlayerPrefs.SetFloat("checkpointX", levelSelectCurrentCheckpointXPos);
		PlayerPrefs.SetFloat("checkpointY", levelSelectCurrentCheckpointYPos);
		PlayerPrefs.SetInt("slamCount", levelSelectSlamCount);
		for(int i = 0; i < numberOfLocations; i++)
		{
			PlayerPrefs.SetInt("levelsUnlocked" + i, numberOfLevelsUnlocked[i]);
			PlayerPrefs.SetInt("levelsCompleted" + i, numberOfLevelsCompleted[i]);
		}
		PlayerPrefs.SetInt("racesUnlocked", numberOfRacesUnlocked);
		PlayerPrefs.SetInt("racesCompleted", numberOfRacesCompleted);
		PlayerPrefs.SetInt("reachedTourEnd", reachedTourEnd ? 1 : 0);
		PlayerPrefs.SetInt("soundEnabled", soundEnabled ? 1 : 0);
		PlayerPrefs.SetInt("screamEnabled", screamEnabled ? 1 : 0);
		PlayerPrefs.SetInt("showControls", showControls ? 1 : 0);
		PlayerPrefs.SetInt("autoMode", levelSelectAutoMode ? 1 : 0);
		PlayerPrefs.SetInt("useSkater", useSkater ? 1 : 0);
		PlayerPrefs.SetInt("purchasedRemoveAds", purchasedRemoveAds ? 1 : 0);
		PlayerPrefs.SetInt("purchasedRace", purchasedRace ? 1 : 0);
		PlayerPrefs.SetInt("purchasedSkater", purchasedSkater ? 1 : 0);
		PlayerPrefs.SetInt("purchasedUnlockAll", purchasedUnlockAll ? 1 : 0);
		PlayerPrefs.SetInt("menuPanel", menuCurrentPanelNumber);
		PlayerPrefs.SetInt("timesPlayed", timesPlayed);
		PlayerPrefs.SetInt("askedForReview", askedForReviewCount);
		PlayerPrefs.Save();
	}

	public static void LoadLevelSelectUserData()
	{
		levelSelectCurrentLocationNumber = PlayerPrefs.GetInt("location", levelSelectCurrentLocationNumber);
		levelSelectCurrentLevelNumber = PlayerPrefs.GetInt("level", levelSelectCurrentLevelNumber);
		levelSelectCurrentScore = PlayerPrefs.GetFloat("score", levelSelectCurrentScore);
		levelSelectLevelStartScore = PlayerPrefs.GetInt("levelStartScore", levelSelectLevelStartScore);
		levelSelectNumberOfLives = PlayerPrefs.GetInt("lives", levelSelectNumberOfLives);
		levelSelectTokensCollectedLevel = PlayerPrefs.GetInt("tokensLevel", levelSelectTokensCollectedLevel);
		levelSelectTokensCollectedTotal = PlayerPrefs.GetInt("tokensTotal", levelSelectTokensCollectedTotal);
		levelSelectCurrentCheckpointXPos = PlayerPrefs.GetFloat("checkpointX", levelSelectCurrentCheckpointXPos);
		levelSelectCurrentCheckpointYPos = PlayerPrefs.GetFloat("checkpointY", levelSelectCurrentCheckpointYPos);
		levelSelectSlamCount = PlayerPrefs.GetInt("slamCount", levelSelectSlamCount);
		for(int i = 0; i < numberOfLocations; i++)
		{
			numberOfLevelsUnlocked[i] = PlayerPrefs.GetInt("levelsUnlocked" + i, numberOfLevelsUnlocked[i]);
			numberOfLevelsCompleted[i] = PlayerPrefs.GetInt("levelsCompleted" + i, numberOfLevelsCompleted[i]);
		}
		numberOfRacesUnlocked = PlayerPrefs.GetInt("racesUnlocked", numberOfRacesUnlocked);
		numberOfRacesCompleted = PlayerPrefs.GetInt("racesCompleted", numberOfRacesCompleted);
		reachedTourEnd = LoadBool("reachedTourEnd", reachedTourEnd);
		soundEnabled = LoadBool("soundEnabled", soundEnabled);
		screamEnabled = LoadBool("screamEnabled", screamEnabled);
		showControls = LoadBool("showControls", showControls);
		levelSelectAutoMode = LoadBool("autoMode", levelSelectAutoMode);
		useSkater = LoadBool("useSkater", useSkater);
		purchasedRemoveAds = LoadBool("purchasedRemoveAds", purchasedRemoveAds);
		purchasedRace = LoadBool("purchasedRace", purchasedRace);
		purchasedSkater = LoadBool("purchasedSkater", purchasedSkater);
		purchasedUnlockAll = LoadBool("purchasedUnlockAll", purchasedUnlockAll);
		menuCurrentPanelNumber = PlayerPrefs.GetInt("menuPanel", menuCurrentPanelNumber);
		timesPlayed = PlayerPrefs.GetInt("timesPlayed", timesPlayed);
		askedForReviewCount = PlayerPrefs.GetInt("askedForReview", askedForReviewCount);
	}

	public static void SaveLevelSelectScore()
	{
		PlayerPrefs.SetFloat("score", levelSelectCurrentScore);
		PlayerPrefs.Save();
	}

	public static void SaveLevelSelectUserLives()
	{
		PlayerPrefs.SetInt("lives", levelSelectNumberOfLives);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Records levelNumber as completed in the location; a replay of an earlier level lowers
	/// nothing.
	/// </summary>
	public static void SaveNumberOfLevelsCompleted(int locationNumber, int levelNumber)
	{
		if(levelNumber > numberOfLevelsCompleted[locationNumber - 1])
		{
			numberOfLevelsCompleted[locationNumber - 1] = levelNumber;
		}
		PlayerPrefs.SetInt("levelsCompleted" + (locationNumber - 1), numberOfLevelsCompleted[locationNumber - 1]);
		PlayerPrefs.Save();
	}

	public static void SaveNumberOfLevelsUnlocked(int locationNumber, int numberUnlocked)
	{
		if(numberUnlocked > numberOfLevelsUnlocked[locationNumber - 1])
		{
			numberOfLevelsUnlocked[locationNumber - 1] = numberUnlocked;
		}
		PlayerPrefs.SetInt("levelsUnlocked" + (locationNumber - 1), numberOfLevelsUnlocked[locationNumber - 1]);
		PlayerPrefs.Save();
	}

	public static void SaveNumberOfRacesCompleted(int raceNumber)
	{
		if(raceNumber > numberOfRacesCompleted)
		{
			numberOfRacesCompleted = raceNumber;
		}
		PlayerPrefs.SetInt("racesCompleted", numberOfRacesCompleted);
		PlayerPrefs.Save();
	}

	public static void SaveNumberOfRacesUnlocked(int numberUnlocked)
	{
		if(numberUnlocked > numberOfRacesUnlocked)
		{
			numberOfRacesUnlocked = numberUnlocked;
		}
		PlayerPrefs.SetInt("racesUnlocked", numberOfRacesUnlocked);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The location-menu panel to come back to, saved on each tap into a level select or race page and
	/// at each level's start and finish: the menu scene, loaded next from another scene, opens on the
	/// location menu at that panel.
	/// </summary>
	public static void SaveMenuCurrentPanel(int panelNumber)
	{
		menuCurrentPanelNumber = panelNumber;
		loadingMenuAFromB = true;
		PlayerPrefs.SetInt("menuPanel", panelNumber);
		PlayerPrefs.Save();
	}

	public static void SaveTimesPlayed()
	{
		PlayerPrefs.SetInt("timesPlayed", timesPlayed);
		PlayerPrefs.Save();
	}

	public static void SaveAskedForReviewCount()
	{
		PlayerPrefs.SetInt("askedForReview", askedForReviewCount);
		PlayerPrefs.Save();
	}

	public static void SaveSoundSettings()
	{
		SaveBool("soundEnabled", soundEnabled);
	}

	/// <summary>
	/// A saved custom track, when there is one, replaces the level's own map (see LevelSetup).
	/// </summary>
	public static void LoadCustomGrind()
	{
		currentCustomLevel = PlayerPrefs.GetString("customGrind", string.Empty);
		useCustomLevel = currentCustomLevel.Trim().Length > 0;
	}

	public static void SaveLevelScores()
	{
		for(int loc = 0; loc < numberOfLocations; loc++)
		{
			for(int level = 0; level < numberOfLevelsPerLocation; level++)
			{
				PlayerPrefs.SetInt("levelScore" + loc + "_" + level, levelScores[loc, level]);
				PlayerPrefs.SetInt("highScore" + loc + "_" + level, levelHighScores[loc, level]);
			}
		}
		PlayerPrefs.Save();
	}

	public static void LoadLevelScores()
	{
		for(int loc = 0; loc < numberOfLocations; loc++)
		{
			for(int level = 0; level < numberOfLevelsPerLocation; level++)
			{
				levelScores[loc, level] = PlayerPrefs.GetInt("levelScore" + loc + "_" + level, levelScores[loc, level]);
				levelHighScores[loc, level] = PlayerPrefs.GetInt("highScore" + loc + "_" + level, levelHighScores[loc, level]);
			}
		}
	}

	public static void SaveAchievements()
	{
		for(int loc = 0; loc < numberOfLocations; loc++)
		{
			for(int level = 0; level < numberOfLevelsPerLocation; level++)
			{
				PlayerPrefs.SetInt("achievements" + loc + "_" + level, levelAchievements[loc, level]);
			}
		}
		PlayerPrefs.Save();
	}

	public static void LoadAchievements()
	{
		for(int loc = 0; loc < numberOfLocations; loc++)
		{
			for(int level = 0; level < numberOfLevelsPerLocation; level++)
			{
				levelAchievements[loc, level] = PlayerPrefs.GetInt("achievements" + loc + "_" + level, levelAchievements[loc, level]);
			}
		}
	}

	public static void SaveRaceTimes()
	{
		for(int i = 0; i < numberOfRaces; i++)
		{
			PlayerPrefs.SetFloat("raceTime" + i, raceTimes[i]);
		}
		PlayerPrefs.Save();
	}

	public static void LoadRaceTimes()
	{
		for(int i = 0; i < numberOfRaces; i++)
		{
			raceTimes[i] = PlayerPrefs.GetFloat("raceTime" + i, raceTimes[i]);
		}
	}

	/// <summary>
	/// Saves the flags of every race and counts them into totalFlags.
	/// </summary>
	public static void SaveRaceFlags()
	{
		totalFlags = 0;
		for(int i = 0; i < numberOfRaces; i++)
		{
			PlayerPrefs.SetInt("raceFlags" + i, raceFlags[i]);
			totalFlags += raceFlags[i];
		}
		PlayerPrefs.Save();
	}

	public static void LoadRaceFlags()
	{
		totalFlags = 0;
		for(int i = 0; i < numberOfRaces; i++)
		{
			raceFlags[i] = PlayerPrefs.GetInt("raceFlags" + i, raceFlags[i]);
			totalFlags += raceFlags[i];
		}
	}

	/// <summary>
	/// Saves the run just recorded as the race's ghost: nine numbers a frame (position, rotation,
	/// time, skater frame) in one string.
	/// </summary>
	public static void SaveGhost(int raceNumber)
	{
		string[] values = new string[ghostFrameCount * 9];
		for(int i = 0; i < ghostFrameCount; i++)
		{
			float[] frame = {
				recordGhostPositions[i].x, recordGhostPositions[i].y, recordGhostPositions[i].z,
				recordGhostRotations[i].x, recordGhostRotations[i].y, recordGhostRotations[i].z, recordGhostRotations[i].w,
				recordGhostTimeSlices[i], recordGhostFrameIndex[i] };
			for(int j = 0; j < 9; j++)
			{
				values[i * 9 + j] = frame[j].ToString("R", CultureInfo.InvariantCulture);
			}
		}
		PlayerPrefs.SetInt("ghostFrames" + raceNumber, ghostFrameCount);
		PlayerPrefs.SetString("ghost" + raceNumber, string.Join(",", values));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Starts a new recording and loads the race's saved ghost for playback. False when the race
	/// has none.
	/// </summary>
	public static bool LoadGhost(int locationNumber, int raceNumber)
	{
		ghostFrameCount = 0;
		playbackGhostFrameCount = 0;
		ghostFinishTimeLoaded = 0;
		ghostNumberOfFrames = PlayerPrefs.GetInt("ghostFrames" + raceNumber, 0);
		if(ghostNumberOfFrames == 0)
		{
			return false;
		}
		string[] values = PlayerPrefs.GetString("ghost" + raceNumber, string.Empty).Split(',');
		for(int i = 0; i < ghostNumberOfFrames; i++)
		{
			float[] frame = new float[9];
			for(int j = 0; j < 9; j++)
			{
				frame[j] = float.Parse(values[i * 9 + j], CultureInfo.InvariantCulture);
			}
			ghostPositions[i] = new Vector3(frame[0], frame[1], frame[2]);
			ghostRotations[i] = new Quaternion(frame[3], frame[4], frame[5], frame[6]);
			ghostTimeSlices[i] = frame[7];
			ghostFrameIndex[i] = (int)frame[8];
		}
		ghostFinishTimeLoaded = ghostTimeSlices[ghostNumberOfFrames - 1];
		return true;
	}

	#endregion
}
