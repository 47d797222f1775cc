/*
 * Prepares one run of a skateboard or BMX level when the scene starts. It caches text and renderer
 * references, then settles shared GlobalSettings state: the play counter, the menu panel to return
 * to, score, lives, and race ghost playback. It chooses camera size and background ranges from the
 * screen aspect, and swaps sounds, physics values, grind depths and the sprite sheet by rider
 * type. It fills the trick pools, the trick name and frame tables and the tile lookup. The skater
 * is placed at the level start or the last checkpoint before its start position is recorded, so a
 * resumed run keeps the checkpoint as its start.
 */
using UnityEngine;
 
public partial class SkaterControl : MonoBehaviour {
 
	// Use this for initialization
	void Start () {		
                 
		// Each TextMesh is fetched once and kept in a field, so later score, lives, token and
		// popup updates write to these fields without calling GetComponent again; the colour block
		// further down needs them set first.
		levelInfoText = GUI_levelInfo.GetComponent<TextMesh>();
		levelInfoShadowText = GUI_levelInfoShadow.GetComponent<TextMesh>();
		levelInfoSmallerText = GUI_levelInfoSmaller.GetComponent<TextMesh>();
		levelInfoSmallerShadowText = GUI_levelInfoSmallerShadow.GetComponent<TextMesh>();
		tricksTextMesh = GUI_tricks3DText.GetComponent<TextMesh>();		
		tokensTextMesh = GUI_tokens3DText.GetComponent<TextMesh>();
		scoreTextMesh = GUI_score3DText.GetComponent<TextMesh>();	
		livesTextMesh = GUI_lives3DText.GetComponent<TextMesh>();
		popupTextScoreMesh = popupTextScore.GetComponent<TextMesh>();
		popupTextHighScoreMesh = popupTextHighScore.GetComponent<TextMesh>();
		popupTextScoreShadowMesh = popupTextScoreShadow.GetComponent<TextMesh>();
		popupTextHighScoreShadowMesh = popupTextHighScoreShadow.GetComponent<TextMesh>();
		popupTitleMesh = popupTitle.GetComponent<TextMesh>();
		popupTitleShadowMesh = popupTitleShadow.GetComponent<TextMesh>();
		
		// The three popup shadow meshes get a fixed dark grey of 0.1 per channel, which the
		// location-based colour changes further down never touch.
		popupTitleShadowMesh.GetComponent<Renderer>().material.color = new Color(0.1f,0.1f,0.1f);
		popupTextScoreShadowMesh.GetComponent<Renderer>().material.color = new Color(0.1f,0.1f,0.1f);
		popupTextHighScoreShadowMesh.GetComponent<Renderer>().material.color = new Color(0.1f,0.1f,0.1f);
		
		// Lite mode moves the end-game menu to its own camera offsets and shrinks it to 85 percent
		// on every axis; a scale of (1, 1, 1) becomes (0.85, 0.85, 0.85).
		if(GlobalSettings.INIT_liteMode)
		{
			endgameMenuParentCameraOffsetX = 11.6f;
			endgameMenuParentCameraOffsetY = -16.5f;
			float reductionAmount = 0.85f;
			endgameMenuParent.localScale = new Vector3(endgameMenuParent.localScale.x*reductionAmount,endgameMenuParent.localScale.y*reductionAmount,endgameMenuParent.localScale.z*reductionAmount);
		}
		
		// New developers - don't worry about understanding this, it's just to make ads show up at the right time.
		GlobalSettings.timesPlayed++;
		// The raised play count is saved at once, so it is stored even if the run is left early.
		GlobalSettings.SaveTimesPlayed();
		allowChartboostWaterfall = false;
		if(GlobalSettings.CheckEnoughTimePassedSinceLastInterstitial())
		{
		}
		
		// The replay button's authored local position is kept before the button is moved out of
		// view to x = -99999, so the original spot can be restored later without re-enabling
		// anything.
		popupButtonInstantReplayLocalStartPosition = popupButtonInstantReplay.localPosition;
		popupButtonInstantReplay.localPosition = new Vector3(-99999,popupButtonInstantReplay.localPosition.y,popupButtonInstantReplay.localPosition.z);
	
		// An interstitial is preloaded only when the ad helper reports none cached and the player
		// has not bought ad removal.
		if(!AdHelper.SupersonicCacheAvailable(true) && !GlobalSettings.purchasedRemoveAds)
		{
			Supersonic.Agent.loadInterstitial();
		}
		
		soundFreeHub.GetComponent<AudioSource>().volume = freeHubFullVolume;
		
		// These aspect flags choose the camera size and background layer ranges below.
		isIpad = GlobalSettings.IsIpadAspect();
		isRetina = GlobalSettings.IsRetinaAspect();
		
		// Any menu music object still held in GlobalSettings is destroyed here, so it does not
		// keep playing during the level.
		if(GlobalSettings.soundMenuMusic != null)
		{
			Destroy(GlobalSettings.soundMenuMusic);
		}
 
        // Picks the menu panel to return to. Full race mode uses the stored race panel and lite
        // race mode uses panel 6. Lite skateboard play uses panel 5, and every other case uses the
        // current location number. Each branch saves its choice straight away.
        if(GlobalSettings.raceMode && !GlobalSettings.liteMode)
        {
          backToMenuPanel=GlobalSettings.racePanelNumber;
		  GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
        }
		else if(GlobalSettings.raceMode && GlobalSettings.liteMode)
        {
          backToMenuPanel=6;
		  GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
        }
		else if(GlobalSettings.useSkater && GlobalSettings.liteMode)
        {
          backToMenuPanel=5;
		  GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
        }
		else
		{
			backToMenuPanel = GlobalSettings.levelSelectCurrentLocationNumber;
			GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
		}
		
		RegisterFlurryEvents();
				
		// Trick pools hold TRICK_ ids by slot. TRICK_BACKFLIP fills slots 0 and 4 of the five-slot
		// jump pool, so a pick over all slots lands on it in two of five cases.
		randomBmxFlatTricks[0] = TRICK_360_JUMP; 
		randomBmxFlatTricks[1] = TRICK_BARSPIN;
		randomBmxFlatTricks[2] = TRICK_TAILWHIP;
		randomBmxFlatTricks[3] = TRICK_NOHANDS;
 
		randomBmxGrindTricks[0] = TRICK_ICEPICK;
		randomBmxGrindTricks[1] = TRICK_TOOTHPICK; 
		randomBmxGrindTricks[2] = TRICK_BMX_FEEBLE;
		randomBmxGrindTricks[3] = TRICK_BMX_SMITH;
 
		randomBmxJumpTricks[0] = TRICK_BACKFLIP; 
		randomBmxJumpTricks[1] = TRICK_FRONTFLIP;  
		randomBmxJumpTricks[2] = TRICK_SUPERMAN; 
		randomBmxJumpTricks[3] = TRICK_NOHANDS_FLIP; 
		randomBmxJumpTricks[4] = TRICK_BACKFLIP; 
 
		// Skateboard pools: eight flat tricks, six jump tricks and eight grind tricks. Kickflip
		// and the 360 variants appear in both the flat and jump pools.
		randomSkaterFlatTricks[0] = TRICK_KICKFLIP;
		randomSkaterFlatTricks[1] = TRICK_NOLLIEFLIP;
		randomSkaterFlatTricks[2] = TRICK_360_OLLIE;
		randomSkaterFlatTricks[3] = TRICK_NOLLIE_360_OLLIE;
		randomSkaterFlatTricks[4] = TRICK_POPSHUV;
		randomSkaterFlatTricks[5] = TRICK_NOLLIE_POPSHUV;
		randomSkaterFlatTricks[6] = TRICK_360_KICKFLIP;
		randomSkaterFlatTricks[7] = TRICK_NOLLIE_360_KICKFLIP;
 
		randomSkaterJumpTricks[0] = TRICK_SKATER_BACKFLIP; 
		randomSkaterJumpTricks[1] = TRICK_KICKFLIP; 
		randomSkaterJumpTricks[2] = TRICK_360_OLLIE; 
		randomSkaterJumpTricks[3] = TRICK_NOLLIE_360_OLLIE; 
		randomSkaterJumpTricks[4] = TRICK_NOLLIEFLIP; 
		randomSkaterJumpTricks[5] = TRICK_360_KICKFLIP; 
 
		randomSkaterGrindTricks[0] = TRICK_KROOKS;
		randomSkaterGrindTricks[1] = TRICK_NOSESLIDE;
		randomSkaterGrindTricks[2] = TRICK_NOSE_BLUNT;
		randomSkaterGrindTricks[3] = TRICK_FIVE_O;
		randomSkaterGrindTricks[4] = TRICK_BOARDSLIDE;
		randomSkaterGrindTricks[5] = TRICK_SMITH_GRIND;
		randomSkaterGrindTricks[6] = TRICK_DARKSLIDE;
		randomSkaterGrindTricks[7] = TRICK_BACKLIP;
 
		// Each start zeroes the level score and sets lives to the initial count, saving both
		// before any later load reads them.
		GlobalSettings.levelSelectCurrentScore = 0f;
		GlobalSettings.SaveLevelSelectScore();
        GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;
		GlobalSettings.SaveLevelSelectUserLives();
		// The three popup button positions are stored as slots 1 to 3, so the buttons can be laid
		// out again from these values later.
		popupButton1Pos = popupButtonMainMenu.localPosition;
		popupButton2Pos = popupButtonReplay.localPosition;
		popupButton3Pos = popupButtonNext.localPosition;
		
		if(GlobalSettings.raceMode)
		{
			// Race levels map to a location through GetRaceLocation. Ghost loading, achievement
			// lookups and the location-4 colour check below all read this updated value.
			GlobalSettings.levelSelectCurrentLocationNumber = GlobalSettings.GetRaceLocation(GlobalSettings.levelSelectCurrentLevelNumber);
		}
 
		if(GlobalSettings.levelSelectNumberOfLives < GlobalSettings.initNumberOfLives)
		{
			GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;
		}
 
 
		float cameraYJitter = 3f;
		float xJitter = 0f;
 
		if (isIpad)
		{
			
			cameraYJitter = 15.5f;
			xJitter = 12f;
			// Orthographic size is half the visible height in world units. The iPad aspect shows
			// 32 against 20 elsewhere, and its background mid-layer travels only from x 2 to -2
			// instead of 24 to -28.
			mainCameraActualCamera.orthographicSize = 32f;
			
			midLayerStartX = 2;
			midLayerEndX = -2;
			midLayerStartY = -8.5f;
			midLayerEndY = 10f;			
		}
		else
		{
			mainCameraActualCamera.orthographicSize = 20f;
			
			midLayerStartX = 24;
			midLayerEndX = -28;
			midLayerStartY = -8.5f;
			midLayerEndY = 26f;
		}			
 
		CreateGeneratedSprites();
 
		// Default button states: push and trick shown in their up sprite, pressed sprites hidden.
		// The control layout block further down sets these again per mode.
		ShowGUIPart(GUI_buttonPushUpTransform);
		HideGUIPart(GUI_buttonPushDownTransform);
		ShowGUIPart(GUI_buttonTrickUpTransform);
		HideGUIPart(GUI_buttonTrickDownTransform);
 
		// The trick tip panel and its dark overlay are parked far off to the left rather than
		// hidden.
		trickTipBackground.position = new Vector3(-999999f,0f,0f);
		trickTipDarkScreen.position = new Vector3(-999999f,0f,0f);
 
		// The frame recording countdown starts at its full delay, so the first recorded frame
		// comes one delay after start.
		frameRecordTimer = frameRecordDelay;
		GlobalSettings.inGame = true;
		// Peg grind is the BMX default. Skateboard mode replaces it with 50-50 and copies every
		// SKATE_ tuning value and skater sound over the shared fields, so a new tuning field needs
		// a BMX default and a SKATE_ copy here.
		defaultGrindTrick = TRICK_PEG_GRIND;
 
		if(GlobalSettings.useSkater)
		{
			defaultGrindTrick = TRICK_5050_GRIND;
			soundOllieHit = sound_SKATER_OllieHit;
			soundLand = sound_SKATER_Land;
			soundRolling = sound_SKATER_Rolling;
			upSlopeSpeedLoss = SKATE_upSlopeSpeedLoss;
			downSlopeSpeedGain = SKATE_downSlopeSpeedGain;
			minimumSpeed = SKATE_minimumSpeed;
			maximumSpeed = SKATE_maximumSpeed;
			maxKickerBoostForce = SKATE_maxKickerBoostForce;
			pushBoostIncrease = SKATE_pushBoostIncrease;
			backflipSpeed = SKATE_backflipSpeed;
			popGrindForce = SKATE_popGrindForce;
			popNormalForce = SKATE_popNormalForce;
			popGrindForwardMomentumBoost = SKATE_popGrindForwardMomentumBoost;
			fallingParabolicSlowdown = SKATE_fallingParabolicSlowdown;
			frictionGrind = SKATE_frictionGrind;
			frictionRolling = SKATE_frictionRolling;
			frictionAir = SKATE_frictionAir;
			frictionLandSoft = SKATE_frictionLandSoft;
			frictionLandHard = SKATE_frictionLandHard;
		}
 
		// The in-game GUI start position is kept for later moves, and the end-game menu goes
		// off-screen until it is needed.
		inGameGuiParentStartPosition = inGameGuiParent.localPosition;
		endgameMenuParent.position = new Vector3(-99999f,endgameMenuParent.position.y,endgameMenuParent.position.z);
 
		tricksTextMesh.text = string.Empty;
		// The trick text starts empty and the token display is refreshed from current data.
		RefreshTokenDisplay();
			
		if(GlobalSettings.raceMode)
		{
		    // Ghost playback is turned on only when a ghost exists for this location and level;
		    // otherwise it stays off for the race.
		    if(GlobalSettings.LoadGhost(GlobalSettings.levelSelectCurrentLocationNumber,GlobalSettings.levelSelectCurrentLevelNumber))
			{
			  GlobalSettings.playbackGhost = true;
			}
			else
			{
			  GlobalSettings.playbackGhost = false;
			}
			
			// Race mode hides lives, tokens, the skull, the token icon and all nine stars, and
			// shows the hourglass timer icon instead.
			HideGUIPart(GUI_lives3DText);
			HideGUIPart(GUI_tokens3DText);
			HideGUIPart(GUI_skullTransform);
			HideGUIPart(GUI_tokenTransform);
			HideGUIPart(GUI_star1);
			HideGUIPart(GUI_star2);
			HideGUIPart(GUI_star3);
			HideGUIPart(GUI_star4);
			HideGUIPart(GUI_star5);
			HideGUIPart(GUI_star6);
			HideGUIPart(GUI_star7);
			HideGUIPart(GUI_star8);
			HideGUIPart(GUI_star9);
			ShowGUIPart(GUI_hourglassTransform);
		}
		else
		{
		  // Outside race mode a ghost never plays, and the hourglass stays hidden.
		  GlobalSettings.playbackGhost = false;
		  HideGUIPart(GUI_hourglassTransform);
		}
 
		// Collision reference points are child transforms found by name under the skater;
		// Transform.Find gives null when no child has that name.
		rearCollisionPoint = theSkater.Find("LeftPoint");
		headCollisionPoint = theSkater.Find("HeadPoint");
		collisionPoint = theSkater.Find("MidPoint");
 
		// Per-run achievement results and the level-only score start cleared, so earlier runs do
		// not carry over.
		GlobalSettings.lastLevelOnlyScore = 0;
		GlobalSettings.lastPlayGotScoreAchievement = false;
		GlobalSettings.lastPlayGotLivesAchievement = false;
		GlobalSettings.lastPlayGotTokensAchievement = false;
 
		HideIngameMenu();
		// Stored level-select data and the custom grind setting are loaded after the score and
		// lives above were reset and saved.
		GlobalSettings.LoadLevelSelectUserData();
		GlobalSettings.LoadCustomGrind();
 
		// Auto mode never shows the joystick; with controls on it shows the push and trick up
		// sprites. Manual mode with controls on shows the joystick and push button but hides the
		// trick button. With controls off, all six parts are hidden in either mode.
		if(GlobalSettings.levelSelectAutoMode)
        {
           if(GlobalSettings.showControls)
           {
				HideGUIPart(GUI_joystickRingTransform);
				HideGUIPart(GUI_joystickKnobTransform);
				ShowGUIPart(GUI_buttonPushUpTransform);
				HideGUIPart(GUI_buttonPushDownTransform);
				ShowGUIPart(GUI_buttonTrickUpTransform);
				HideGUIPart(GUI_buttonTrickDownTransform);
			}
			else
			{
				HideGUIPart(GUI_joystickRingTransform);
				HideGUIPart(GUI_joystickKnobTransform);
				HideGUIPart(GUI_buttonPushUpTransform);
				HideGUIPart(GUI_buttonPushDownTransform);
				HideGUIPart(GUI_buttonTrickUpTransform);
				HideGUIPart(GUI_buttonTrickDownTransform);
			}
        }
		else if(GlobalSettings.showControls)
		{
			ShowGUIPart(GUI_joystickRingTransform);
			ShowGUIPart(GUI_joystickKnobTransform);
			ShowGUIPart(GUI_buttonPushUpTransform);
			HideGUIPart(GUI_buttonPushDownTransform);
			HideGUIPart(GUI_buttonTrickUpTransform);
			HideGUIPart(GUI_buttonTrickDownTransform);
 
		}
		else
		{
			HideGUIPart(GUI_joystickRingTransform);
			HideGUIPart(GUI_joystickKnobTransform);
			HideGUIPart(GUI_buttonPushUpTransform);
			HideGUIPart(GUI_buttonPushDownTransform);
			HideGUIPart(GUI_buttonTrickUpTransform);
			HideGUIPart(GUI_buttonTrickDownTransform);
		}
 
		SetAllSoundVolumes();
		HideGUIPart(loadingIcon);
 
		// Eight corner points are set aside for the skater's outline, to be filled elsewhere.
		skaterCorners = new Vector2[8];
 
		if(GlobalSettings.levelSelectMode)
		{
			// Tokens show as collected out of five; three collected tokens read "3/5".
			tokensTextMesh.text = string.Empty + GlobalSettings.levelSelectTokensCollectedLevel + "/5";
		}
 
		// The skater is first put at the level start. In level-select mode, a stored checkpoint X
		// other than 0 means the run resumes there. A zero X instead records the start position as
		// the first checkpoint, so a checkpoint at exactly x = 0 reads as none.
		ResetSkaterPosition();
 
		if(GlobalSettings.levelSelectMode)
		{
			if(GlobalSettings.levelSelectCurrentCheckpointXPos != 0)
			{
			    SetSkaterPositionAtLastCheckpoint();
				resumingGame = true;
			}
			else
			{
				GlobalSettings.levelSelectCurrentCheckpointXPos = theSkater.position.x;
				GlobalSettings.levelSelectCurrentCheckpointYPos = theSkater.position.y;
			}
		}
		
		if(GlobalSettings.levelSelectCurrentLocationNumber == 4)
		{
			// Location 4 uses a muted grey text colour and a pale blue-white landed colour. Other
			// locations keep the values the fields already hold.
			guiTextColor = new Color(0.6f,0.6f,0.6f,1f);
			guiComboLandedColor = new Color(0.8f,0.9f,0.9f,1);
			guiComboFailedColor = new Color(1f,0.3f,0.3f,1);
		}
		
		// The lives, score and token texts use the landed-combo colour and the trick text uses the
		// general text colour. The level info text is white with a black shadow.
		livesTextMesh.GetComponent<Renderer>().material.color = guiComboLandedColor;
		tricksTextMesh.transform.GetComponent<Renderer>().material.color = guiTextColor;
		scoreTextMesh.transform.GetComponent<Renderer>().material.color = guiComboLandedColor;
		tokensTextMesh.GetComponent<Renderer>().material.color = guiComboLandedColor;
		levelInfoText.transform.GetComponent<Renderer>().material.color = Color.white;
		levelInfoShadowText.transform.GetComponent<Renderer>().material.color = Color.black;
		levelInfoSmallerText.transform.GetComponent<Renderer>().material.color = new Color(0.97f,0.97f,0.99f,1);
		levelInfoSmallerShadowText.transform.GetComponent<Renderer>().material.color = Color.black;
		// Score and timer texts are drawn once with the fresh values before play begins.
		UpdateCurrentScore();
		UpdateTimer();
		
		// All three tables are sized by numberOfTricks and indexed by TRICK_ constants, so every
		// constant used here must be below numberOfTricks. Entries left unset stay null or 0.
		trickDescriptions = new string[numberOfTricks];
		trickComboFrames = new int[numberOfTricks];
		trickFrameIndexes = new int[numberOfTricks][];
 
		trickDescriptions[TRICK_BUNNY_HOP]="Bunny Hop";
		trickDescriptions[TRICK_BACKFLIP]="Backflip";		
		trickDescriptions[TRICK_DOUBLE_BACKFLIP]="Double Backflip";		
		trickDescriptions[TRICK_FRONTFLIP]="Front flip";
		trickDescriptions[TRICK_SUPERMAN]="Superman";
		trickDescriptions[TRICK_360_JUMP]="360";
		trickDescriptions[TRICK_BARSPIN]="Barspin";
		trickDescriptions[TRICK_NOHANDS]="No-Hands";
		trickDescriptions[TRICK_TAILWHIP]="Tailwhip";
		trickDescriptions[TRICK_NOHANDS_FLIP]="No-Hands Backflip";
		trickDescriptions[TRICK_PEG_GRIND]="Peg Grind";
		trickDescriptions[TRICK_ICEPICK]="Icepick Grind";
		trickDescriptions[TRICK_TOOTHPICK]="Toothpick Grind";
		trickDescriptions[TRICK_BMX_FEEBLE]="Feeble Grind";
		trickDescriptions[TRICK_BMX_SMITH]="Smith Grind";
		trickDescriptions[TRICK_OLLIE]="Ollie";
		trickDescriptions[TRICK_NOLLIE]="Nollie";
		trickDescriptions[TRICK_PUSH]="Push";			
		trickDescriptions[TRICK_5050_GRIND]="50-50";
		trickDescriptions[TRICK_KICKFLIP]="Kickflip";
		trickDescriptions[TRICK_NOLLIEFLIP]="Nollieflip";
		trickDescriptions[TRICK_360_OLLIE]="360 Ollie";
		trickDescriptions[TRICK_NOLLIE_360_OLLIE]="Nollie 360";
		trickDescriptions[TRICK_POPSHUV]="Popshuv";
		trickDescriptions[TRICK_NOLLIE_POPSHUV]="Nollie Popshuv";
		trickDescriptions[TRICK_360_KICKFLIP]="Tre-flip";
		trickDescriptions[TRICK_NOLLIE_360_KICKFLIP]="Nollie Tre-flip";
		trickDescriptions[TRICK_SKATER_BACKFLIP]="Backflip";	
		trickDescriptions[TRICK_KROOKS]="Crooks";
		trickDescriptions[TRICK_NOSESLIDE]="Noseslide";
		trickDescriptions[TRICK_NOSE_BLUNT]="Noseblunt";
		trickDescriptions[TRICK_FIVE_O]="Five-o";
		trickDescriptions[TRICK_BOARDSLIDE]="Boardslide";
		trickDescriptions[TRICK_SMITH_GRIND]="Back Smith";
		trickDescriptions[TRICK_DARKSLIDE]="Darkslide";
		trickDescriptions[TRICK_BACKLIP]="Back Lip";
		// Landing, push-off, victory and race-lost entries get a fixed string of X's, unlike the
		// named tricks above.
		trickDescriptions[TRICK_LAND_SOFT]="XXXXXXX";
		trickDescriptions[TRICK_LAND_HARD]="XXXXXXX";
		trickDescriptions[TRICK_PUSH_OFF]="XXXXXXX";
		trickDescriptions[TRICK_VICTORY]="XXXXXXX";
		trickDescriptions[TRICK_RACE_LOST]="XXXXXXX";
 
		trickComboFrames[TRICK_PEDAL]=4;       // how many animation frames are there for each trick type 
		trickComboFrames[TRICK_BUNNY_HOP]=5;	
		trickComboFrames[TRICK_BACKFLIP]=5;   		
		// Double backflip reuses backflipFrames but is given 10 combo frames against 5 for the
		// single backflip.
		trickComboFrames[TRICK_DOUBLE_BACKFLIP]=10;   		
		trickComboFrames[TRICK_FRONTFLIP]=5;
		trickComboFrames[TRICK_SUPERMAN]=5;
		trickComboFrames[TRICK_360_JUMP]=5;
		trickComboFrames[TRICK_BARSPIN]=5;
		trickComboFrames[TRICK_NOHANDS]=5;
		trickComboFrames[TRICK_TAILWHIP]=5;
		trickComboFrames[TRICK_NOHANDS_FLIP]=5;
		trickComboFrames[TRICK_PEG_GRIND]=5;
		trickComboFrames[TRICK_ICEPICK]=5;
		trickComboFrames[TRICK_TOOTHPICK]=5;
		trickComboFrames[TRICK_BMX_FEEBLE]=5;
		trickComboFrames[TRICK_BMX_SMITH]=5;
 
		// TRICK_PEDAL gets a frame count and frame set but no description entry.
		trickFrameIndexes[TRICK_PEDAL]=pedalMediumFrames;   // which frame-set (animation frames array) is used by each trick.		
		trickFrameIndexes[TRICK_BUNNY_HOP]=bunnyHopFrames;	     
		trickFrameIndexes[TRICK_BACKFLIP]=backflipFrames;   		
		trickFrameIndexes[TRICK_DOUBLE_BACKFLIP]=backflipFrames;   		
		trickFrameIndexes[TRICK_FRONTFLIP]=frontflipFrames;
		trickFrameIndexes[TRICK_SUPERMAN]=supermanFrames;
		trickFrameIndexes[TRICK_360_JUMP]=threeSixtyOllieFrames;
		trickFrameIndexes[TRICK_BARSPIN]=barSpinFrames;
		trickFrameIndexes[TRICK_NOHANDS]=noHandsFrames;
		trickFrameIndexes[TRICK_TAILWHIP]=tailwhipFrames;
		trickFrameIndexes[TRICK_NOHANDS_FLIP]=noHandsFlipFrames;
		trickFrameIndexes[TRICK_PEG_GRIND]=fiftyFiftyFrames;	
		trickFrameIndexes[TRICK_ICEPICK]=fiveOGrindFrames;
		trickFrameIndexes[TRICK_TOOTHPICK]=noseGrindFrames;		
		trickFrameIndexes[TRICK_BMX_FEEBLE]=feebleGrindFrames;	
		trickFrameIndexes[TRICK_BMX_SMITH]=smithGrindFrames;
 
		trickComboFrames[TRICK_OLLIE]=5;       // how many animation frames are there for each trick type 
		trickComboFrames[TRICK_NOLLIE]=6;
		trickComboFrames[TRICK_PUSH]=6;			
		trickComboFrames[TRICK_5050_GRIND]=6;
		trickComboFrames[TRICK_KICKFLIP]=6;
		trickComboFrames[TRICK_NOLLIEFLIP]=6;
		trickComboFrames[TRICK_360_OLLIE]=6;
		trickComboFrames[TRICK_NOLLIE_360_OLLIE]=6;
		trickComboFrames[TRICK_POPSHUV]=6;
		trickComboFrames[TRICK_NOLLIE_POPSHUV]=6;
		trickComboFrames[TRICK_360_KICKFLIP]=6;
		trickComboFrames[TRICK_NOLLIE_360_KICKFLIP]=6;
		trickComboFrames[TRICK_SKATER_BACKFLIP]=6;	
		trickComboFrames[TRICK_KROOKS]=6;
		trickComboFrames[TRICK_NOSESLIDE]=6;
		trickComboFrames[TRICK_NOSE_BLUNT]=6;
		trickComboFrames[TRICK_FIVE_O]=6;
		trickComboFrames[TRICK_BOARDSLIDE]=6;
		trickComboFrames[TRICK_SMITH_GRIND]=6;
		trickComboFrames[TRICK_DARKSLIDE]=6;
		trickComboFrames[TRICK_BACKLIP]=6;
		
		// The landing, push-off, victory and race-lost states get 1 or 2 combo frames but no
		// trickFrameIndexes entry. The skateboard branch below gives their frame sets to separate
		// fields instead.
		trickComboFrames[TRICK_LAND_SOFT]=1;       // how many animation frames are there for each trick type 
		trickComboFrames[TRICK_LAND_HARD]=1;
		trickComboFrames[TRICK_PUSH_OFF]=2;			
		trickComboFrames[TRICK_VICTORY]=2;
		trickComboFrames[TRICK_RACE_LOST]=2;	
 
		trickFrameIndexes[TRICK_OLLIE]=SKATER_ollieFrames;   // which frame-set (animation frames array) is used by each trick.
		trickFrameIndexes[TRICK_NOLLIE]=SKATER_nollieFrames;
		trickFrameIndexes[TRICK_PUSH]=SKATER_pushFrames;			
		trickFrameIndexes[TRICK_5050_GRIND]=SKATER_fiftyFiftyFrames;	     
		trickFrameIndexes[TRICK_KICKFLIP]=SKATER_kickflipFrames;
		trickFrameIndexes[TRICK_NOLLIEFLIP]=SKATER_nollieFlipFrames;
		trickFrameIndexes[TRICK_360_OLLIE]=SKATER_threeSixtyOllieFrames;
		trickFrameIndexes[TRICK_NOLLIE_360_OLLIE]=SKATER_nollieThreeSixtyOllieFrames;
		trickFrameIndexes[TRICK_POPSHUV]=SKATER_popshuvitFrames;
		trickFrameIndexes[TRICK_NOLLIE_POPSHUV]=SKATER_nolliePopshuvitFrames;
		trickFrameIndexes[TRICK_360_KICKFLIP]=SKATER_threeSixtyKickflipFrames;
		trickFrameIndexes[TRICK_NOLLIE_360_KICKFLIP]=SKATER_nollieThreeSixtyFlipFrames;
		trickFrameIndexes[TRICK_SKATER_BACKFLIP]=SKATER_backflipFrames;	
		trickFrameIndexes[TRICK_KROOKS]=SKATER_krookedGrindFrames;
		trickFrameIndexes[TRICK_NOSESLIDE]=SKATER_willyGrindFrames;
		trickFrameIndexes[TRICK_NOSE_BLUNT]=SKATER_bluntFrames;		
		trickFrameIndexes[TRICK_FIVE_O]=SKATER_fiveOFrames;
		trickFrameIndexes[TRICK_BOARDSLIDE]=SKATER_boardslideFrames;
		trickFrameIndexes[TRICK_SMITH_GRIND]=SKATER_backSmithFrames;
		trickFrameIndexes[TRICK_DARKSLIDE]=SKATER_darkSlideFrames;
		trickFrameIndexes[TRICK_BACKLIP]=SKATER_backLipFrames;
 
		keysEnabled = false;
		// Keyboard input is on only inside the editor, so device builds rely on the on-screen
		// controls alone.
		if(Application.isEditor)
		{
		  keysEnabled = true;
		}
 
		moveVector.x = 0f;
		moveVector.y = 0f;
		moveVector.z = 0f;
		// Both skater materials are cached here for frame changes. The start position is read
		// after any checkpoint move above, so a resumed run's start is the checkpoint.
		skaterFrames = theSkater.GetComponent<Renderer>().material;
		ghostSkaterFrames = theGhostSkater.GetComponent<Renderer>().material;
		skaterStartPos = theSkater.position;
		cameraStartPos = mainCamera.position;
 
 
		tileMappings = new Tile[numberOfTiles];
		// Slot 0 is null so tile id 0 means no tile; ids 1 to 120 map straight to tile1 to
		// tile120, which needs numberOfTiles of at least 121.
		tileMappings[0] = null;
		tileMappings[1] = tile1;
		tileMappings[2] = tile2;
		tileMappings[3] = tile3;
		tileMappings[4] = tile4;
		tileMappings[5] = tile5;
		tileMappings[6] = tile6;
		tileMappings[7] = tile7;
		tileMappings[8] = tile8;
		tileMappings[9] = tile9;
		tileMappings[10] = tile10;
		tileMappings[11] = tile11;
		tileMappings[12] = tile12;
		tileMappings[13] = tile13;
		tileMappings[14] = tile14;
		tileMappings[15] = tile15;
		tileMappings[16] = tile16;
		tileMappings[17] = tile17;
		tileMappings[18] = tile18;
		tileMappings[19] = tile19;
		tileMappings[20] = tile20;
		tileMappings[21] = tile21;
		tileMappings[22] = tile22;
		tileMappings[23] = tile23;
		tileMappings[24] = tile24;
		tileMappings[25] = tile25;
		tileMappings[26] = tile26;
		tileMappings[27] = tile27;
		tileMappings[28] = tile28;
		tileMappings[29] = tile29;
		tileMappings[30] = tile30;
		tileMappings[31] = tile31;
		tileMappings[32] = tile32;
		tileMappings[33] = tile33;
		tileMappings[34] = tile34;
		tileMappings[35] = tile35;
		tileMappings[36] = tile36;
		tileMappings[37] = tile37;
		tileMappings[38] = tile38;
		tileMappings[39] = tile39;
		tileMappings[40] = tile40;
		tileMappings[41] = tile41;
		tileMappings[42] = tile42;
		tileMappings[43] = tile43;
		tileMappings[44] = tile44;
		tileMappings[45] = tile45;
		tileMappings[46] = tile46;
		tileMappings[47] = tile47;
		tileMappings[48] = tile48;
		tileMappings[49] = tile49;
		tileMappings[50] = tile50;
		tileMappings[51] = tile51;
		tileMappings[52] = tile52;
		tileMappings[53] = tile53;
		tileMappings[54] = tile54;
		tileMappings[55] = tile55;
		tileMappings[56] = tile56;
		tileMappings[57] = tile57;
		tileMappings[58] = tile58;
		tileMappings[59] = tile59;
		tileMappings[60] = tile60;
		tileMappings[61] = tile61;
		tileMappings[62] = tile62;
		tileMappings[63] = tile63;
		tileMappings[64] = tile64;
		tileMappings[65] = tile65;
		tileMappings[66] = tile66;
		tileMappings[67] = tile67;
		tileMappings[68] = tile68;
		tileMappings[69] = tile69;
		tileMappings[70] = tile70;
		tileMappings[71] = tile71;
		tileMappings[72] = tile72;
		tileMappings[73] = tile73;
		tileMappings[74] = tile74;
		tileMappings[75] = tile75;
		tileMappings[76] = tile76;
		tileMappings[77] = tile77;
		tileMappings[78] = tile78;
		tileMappings[79] = tile79;
		tileMappings[80] = tile80;
		tileMappings[81] = tile81;
		tileMappings[82] = tile82;
		tileMappings[83] = tile83;
		tileMappings[84] = tile84;
		tileMappings[85] = tile85;
		tileMappings[86] = tile86;
		tileMappings[87] = tile87;
		tileMappings[88] = tile88;
		tileMappings[89] = tile89;
		tileMappings[90] = tile90;
		tileMappings[91] = tile91;
		tileMappings[92] = tile92;
		tileMappings[93] = tile93;
		tileMappings[94] = tile94;
		tileMappings[95] = tile95;
		tileMappings[96] = tile96;
		tileMappings[97] = tile97;
		tileMappings[98] = tile98;
		tileMappings[99] = tile99;
		tileMappings[100] = tile100;
		tileMappings[101] = tile101;
		tileMappings[102] = tile102;
		tileMappings[103] = tile103;
		tileMappings[104] = tile104;
		tileMappings[105] = tile105;
		tileMappings[106] = tile106;
		tileMappings[107] = tile107;
		tileMappings[108] = tile108;
		tileMappings[109] = tile109;
		tileMappings[110] = tile110;
		tileMappings[111] = tile111;
		tileMappings[112] = tile112;
		tileMappings[113] = tile113;
		tileMappings[114] = tile114;
		tileMappings[115] = tile115;
		tileMappings[116] = tile116;
		tileMappings[117] = tile117;
		tileMappings[118] = tile118;
		tileMappings[119] = tile119;
		tileMappings[120] = tile120;
		
		if(GlobalSettings.useSkater)
		{
			// Grind depths are static on Tile, so these per-rider values apply to every tile at
			// once. Skateboard grinds sit shallower, and ledge grinds use 9 against the BMX values
			// of 0.9 and 2.3.
			Tile.grindDepth = 0.25f;
			Tile.normalGrindDepth = -0.2f;
			Tile.smithGrindDepth = 0.7f;
			Tile.ledgeGrindDepth = 9f;
			Tile.ledgeSmithGrindDepth = 9f;
			// Rolling, push-off start and standing frame numbers and the landing, victory and loss
			// frame sets change only for the skateboard. The BMX branch keeps the values these
			// fields already hold.
			rollingFrame = 11;
			pushOffStartFrame = 6;
			standingStillFrame = 112;
			// The sprite sheet is loaded by name from Resources; Resources.Load gives null when no
			// asset has that name.
			theSkater.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("SkaterFrames_HD",typeof(Texture));
			pushOffFrames = SKATER_pushOffFrames;
			landSoftFrames = SKATER_landSoftFrames;
			landHardFrames = SKATER_landHardFrames;
 
			victoryFrames = SKATER_victoryFrames;
			raceLostFrames = SKATER_raceLostFrames;
		}
		else
		{
			theSkater.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("BMXFrames_HD",typeof(Texture));
			Tile.grindDepth = 0.45f;
			Tile.normalGrindDepth = 0.45f;
			Tile.smithGrindDepth = 2f;
			Tile.ledgeGrindDepth = 0.9f;
			Tile.ledgeSmithGrindDepth = 2.3f;
		}
 
		if(GlobalSettings.raceMode)
		{
            // Race mode loads stored race times and flags for this run.
            GlobalSettings.LoadRaceTimes();
            GlobalSettings.LoadRaceFlags();
		}
 
		// The standing pose is set only after the rider's sprite sheet and frame numbers are
		// chosen above.
		SetStandingPose();
 
		if(GlobalSettings.levelSelectMode)
		{
			livesTextMesh.text = string.Empty + GlobalSettings.levelSelectNumberOfLives;
		}
		// The trick text's resting position is recorded, and the user data is saved again after
		// the loads and changes above.
		tricksTextStartPosition = tricksTextMesh.transform.localPosition;
		GlobalSettings.SaveLevelSelectUserData();
		
		// The three flags record whether lives, score and token achievements were already earned
		// for this location and level. They are only ever set to true here.
		if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,GlobalSettings.levelSelectCurrentLevelNumber,GlobalSettings.ACHIEVE_TYPE_LIVES))
		{
			alreadyHadLives = true;
		}
		if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,GlobalSettings.levelSelectCurrentLevelNumber,GlobalSettings.ACHIEVE_TYPE_SCORE))
		{
			alreadyHadScore = true;
		}
		if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber,GlobalSettings.levelSelectCurrentLevelNumber,GlobalSettings.ACHIEVE_TYPE_TOKENS))
		{
			alreadyHadTokens = true;
		}				
		
	}
}
