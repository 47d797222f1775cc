/*
 * Runs one skater level frame by frame. Update limits the frame step, handles the back key and the
 * menus, and on its first pass loads the map and swaps in tiles for the current location. It then
 * branches on the game state to the ready intro, the trick tip, the finish sequence or live play.
 * Live play runs controls, movement, tile lookup, pickup checks, collision and rotation,
 * animation, finish and checkpoint tests, and camera follow, in that order. Boosts, tokens and
 * stars are found by testing eight points around the skater against the level map. In race mode a
 * ghost run is recorded into, and replayed from, parallel arrays in GlobalSettings. MoveNextLevel
 * and MoveNextLevelLITE save progress and pick the next level.
 */
using UnityEngine;
using Prime31;

public partial class SkaterControl : MonoBehaviour {

	/// <summary>
	/// Hides a GUI element by pushing it 9999999 units along z. The -999999 test keeps a second
	/// call from pushing it further, so one ShowGUIPart call always undoes it. A null transform is
	/// ignored.
	/// </summary>
	private void HideGUIPart(Transform targetTransform)
	{
		if (targetTransform == null) { return; }
		if (targetTransform.position.z > -999999) {
			targetTransform.position = new Vector3(targetTransform.position.x, targetTransform.position.y, targetTransform.position.z - (9999999f));
		}
	}
	
	/// <summary>
	/// Undoes HideGUIPart by adding the same z offset back, but only to elements that are below
	/// -999999. Calling it on an element already in view does nothing, so it is safe to repeat each
	/// intro.
	/// </summary>
	private void ShowGUIPart(Transform targetTransform)
	{
		if (targetTransform == null) { return; }
		if (targetTransform.position.z < -999999) {
			targetTransform.position = new Vector3(targetTransform.position.x, targetTransform.position.y, targetTransform.position.z + (9999999f));
		}
	}

	/// <summary>
	/// Puts the skater at the fixed start point (x 32, y -5.2 lowered by Tile.collisionBuffer) and
	/// keeps its z. It then re-centres the camera and the in-game GUI on that point, so GUI and
	/// camera stay lined up.
	/// </summary>
	private void ResetSkaterPosition()
	{
		theSkater.position = new Vector3(32, -5.2f - Tile.collisionBuffer, theSkater.position.z); 
		mainCamera.position = new Vector3(theSkater.position.x + mainCameraOffsetX, theSkater.position.y + mainCameraOffsetY, mainCamera.position.z);
		if (!showEndgameMenu)
		{
			// The GUI parent is left where it is while the endgame menu shows, because the menu is
			// placed relative to the camera separately.
			inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);
		}
		// The camera start position is stored after re-centring, so it matches the reset skater.
		mainCamInitPosition = mainCamera.position;
	}
	
	private void DebugAngleCode()
	{
		string myString = string.Empty;
		Vector2 pointA = new Vector2(300, 200);
		Vector2 pointB = new Vector2(320, 260);
		Vector3 referenceForward = new Vector3(1f, 0f, 0f);
		Vector3 newVector = new Vector3(pointB.x - pointA.x, pointB.y - pointA.y, 0);
		float angles = Vector3.Angle(referenceForward, newVector);
	}
	
	/// <summary>
	/// Only jumping and falling count as airborne. Rolling, grinding and slamming all return false.
	/// </summary>
	private bool IsInAir() {
		if (currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING) {
			return true; 
		} else { 
			return false; 
		}
	}
	
	private void CheckAndroidBackButton()
	{
        // On Android the back button arrives as Escape. During play it opens the pause menu; from
        // any open menu it leaves to the menu scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (currentMenuMode == MENU_NONE)
			{
				ShowEndgameMenu(MENU_PAUSE);
			}
			else
			{
				Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
			}
        }
	}
	
	/// <summary>
	/// Per-frame entry point. The order matters: menus and one-time setup come first, then the
	/// state branch, then the live-play pipeline, whose later steps read values set by earlier
	/// ones.
	/// </summary>
	private void Update() {
		CheckAndroidBackButton();
		
		// The frame step is copied before being capped. timeSinceCarHorn and the scrolling trick
		// text still use the raw Time.deltaTime.
		currentDelta = Time.deltaTime;
		timeSinceCarHorn += Time.deltaTime;
		
		UpdateScrollingTrickText();
		
		// The step is capped at 0.04 s, so a 0.1 s frame moves the game by only 0.04 s. This keeps
		// a slow frame from pushing the skater through tiles.
		if (currentDelta > 0.04f)
		{
			currentDelta = 0.04f;
		}
		
		// A finish queued on the previous frame runs here, and the rest of this frame is skipped.
		if (finishNextFrame)
		{
			finishNextFrame = false;
			OnReachedFinish();
			return;
		}
		
		// The free-hub sound is quieter while pedalling. It is set before the menu checks, so the
		// volume follows the trick even while paused.
		if (currentTrick == TRICK_PEDAL)
		{
			soundFreeHub.GetComponent<AudioSource>().volume = freeHubPedalVolume;
		}
		else
		{
			soundFreeHub.GetComponent<AudioSource>().volume = freeHubFullVolume;
		}

		// While either menu shows, only that menu updates; no game logic runs.
		if (showEndgameMenu)
		{
			UpdateEndgameMenu();
			return;
		}
		else if (showIngameMenu)
		{
			UpdateIngameMenu();
			return;
		}
		
		// Setup that runs once. In level-select mode it takes the location and level from
		// GlobalSettings before LoadMap, and the race flag count uses a level index that starts at
		// 1.
		if (firstRun) {
			if (GlobalSettings.levelSelectMode)
			{
				locationNumberForObjects = GlobalSettings.levelSelectCurrentLocationNumber;
				levelNumberAtStart = GlobalSettings.levelSelectCurrentLevelNumber;
				locationNumberAtStart = GlobalSettings.levelSelectCurrentLocationNumber;
				prevFlagCount = GlobalSettings.raceFlags[levelNumberAtStart - 1];
			}
			levelSetupScript.LoadMap();
			// The tile sizes are read after LoadMap, because the map load is what fills them in.
			tileWidth = levelSetupScript.tileWidth;
			tileHeight = levelSetupScript.tileHeight;
			firstRun = false;
			
			// Moves the camera and GUI onto the loaded skater so the first drawn frame is centred.
			mainCamera.position = new Vector3(theSkater.position.x + mainCameraOffsetX, theSkater.position.y + mainCameraOffsetY, mainCamera.position.z);
			if (!showEndgameMenu)
			{
				inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);
			}
			UpdateMidgroundLayerPosition();
			
			// When resuming a saved run, checkpoints at or before the resume point are removed so
			// they cannot trigger again.
			if (resumingGame) 
			{
				DeleteAllPriorCheckpointsInclusive();
				resumingGame = false;
			}

			// Switches to the ready state and shows the level title. The state branch below then
			// holds play until readyDelay has passed.
			OnStartReady();
			
			// Locations 2, 3 and 4 overwrite some tileMappings entries with their own tiles;
			// location 1 keeps the defaults. Locations 2 and 3 also turn off the ledge sound on
			// rails.
			if (locationNumberForObjects == 2)
			{
				useLedgeSoundOnRails = false;
				
				tileMappings[88] = tile288;
				tileMappings[89] = tile289;
				tileMappings[90] = tile290;
				tileMappings[91] = tile291;
				tileMappings[92] = tile292;
				tileMappings[93] = tile293;
				
				tileMappings[111] = tile2111;
				tileMappings[112] = tile2112;
				tileMappings[113] = tile2113;
				tileMappings[114] = tile2114;
				tileMappings[115] = tile2115;
				tileMappings[116] = tile2116;
				tileMappings[117] = tile2117;			
			}
			else if (locationNumberForObjects == 3)
			{
				useLedgeSoundOnRails = false;
				
				tileMappings[61] = tile361;
				tileMappings[64] = tile364;
				tileMappings[65] = tile365;
				tileMappings[66] = tile366;
				tileMappings[67] = tile367;
				tileMappings[68] = tile368;
				tileMappings[69] = tile369;
				tileMappings[75] = tile375;
				tileMappings[77] = tile377;
				
				tileMappings[88] = tile388;
				tileMappings[89] = tile389;
				tileMappings[90] = tile390;
				tileMappings[91] = tile391;
				tileMappings[92] = tile392;
				
				tileMappings[109] = tile3109;
				tileMappings[111] = tile3111;
				tileMappings[112] = tile3112;
				tileMappings[113] = tile3113;
				tileMappings[114] = tile3114;
				tileMappings[115] = tile3115;
				tileMappings[116] = tile3116;
				tileMappings[117] = tile3117;
				tileMappings[118] = tile3118;
				tileMappings[119] = tile3119;
				tileMappings[120] = tile3120;			
			}		
			else if (locationNumberForObjects == 4)
			{
				tileMappings[36] = tile436;
				
				tileMappings[26] = tile4026;
				tileMappings[27] = tile4027;
				tileMappings[32] = tile4032;
				tileMappings[42] = tile4042;
				tileMappings[43] = tile4043;
				tileMappings[77] = tile4077;
				
				tileMappings[88] = tile4088;
				tileMappings[89] = tile4089;
				tileMappings[90] = tile4090;
				tileMappings[91] = tile4091;
				tileMappings[92] = tile4092;
				tileMappings[93] = tile4093;
				
				tileMappings[111] = tile4111;
				tileMappings[112] = tile4112;
				tileMappings[113] = tile4113;
				tileMappings[114] = tile4114;
				tileMappings[115] = tile4115;
				tileMappings[116] = tile4116;
				tileMappings[117] = tile4117;
				tileMappings[118] = tile4118;
				tileMappings[119] = tile4119;
				tileMappings[120] = tile4120;		
			}
		}
		
		// The grind tip waits trickTipDelay seconds of raw time. It then pauses play, moves the
		// game GUI off-screen to x -99999, and puts the tip panel and dark backdrop in front of
		// the camera at fixed depths.
		if (showTrickTip)
		{
			trickTipTimer += Time.deltaTime;
			if (trickTipTimer > trickTipDelay)
			{
				currentGameState = GAME_STATE_TRICK_TIP;
				inGameGuiParent.position = new Vector3(-99999, inGameGuiParent.localPosition.y, inGameGuiParent.localPosition.z);
				StopAllSounds();
				PlaySound(soundStar);
				trickTipBackground.GetComponent<Renderer>().sharedMaterial.mainTexture = (Texture)Resources.Load("GRIND_TIP_PANEL", typeof(Texture));
				trickTipBackground.position = new Vector3(mainCamera.position.x, mainCamera.position.y, -3.6f);
				trickTipDarkScreen.position = new Vector3(mainCamera.position.x, mainCamera.position.y, -3.5f);
				// Cleared at once so the tip opens only once. UpdateTrickTip closes it.
				showTrickTip = false;
			}
		}

		// Any step that is still above maxDelta after the cap is set to zero, so that frame moves
		// nothing.
		if (currentDelta > maxDelta) {
			currentDelta = 0;
		}

		// The finished, trick-tip and ready states each run their own update and stop here. The
		// game-over state does not return, so the live pipeline below still runs.
		if (currentGameState == GAME_STATE_LEVEL_FINISHED) 
		{
			UpdateFinish();	
			return;
		}
		else if (currentGameState == GAME_STATE_TRICK_TIP)
		{
			UpdateTrickTip();
			return;
		}
		else if (currentGameState == GAME_STATE_READY)
		{
			UpdateReady();
			return;
		}
		else if (currentGameState == GAME_STATE_GAME_OVER)
		{
			UpdateGameOver();
		}
		
		// The first live frame starts with a push-off trick.
		if (!gameStarted) {
			DoTrick(TRICK_PUSH_OFF);
			gameStarted = true;
		}
		
		if (gameStarted) {
			UpdateControls();
			UpdateMovement();
			UpdateMovingObjects();
			UpdateCheckOutOfBounds();
			FindCurrentTiles();
			UpdateDetectToken();
			UpdateDetectBoost();
			UpdateDetectStar();
			
			// With a tile under the skater, collision and rotation follow that tile. With none
			// while rolling or grinding, the skater starts to fall. Airborne skaters keep their
			// current rotation, and a slam rotates to level.
			if (currTile != null) {
				TestCollision(currTile);
				UpdateRotation(currTile);
			} else if (currentMoveType == MOVE_ROLLING || currentMoveType == MOVE_GRINDING) {
				OnFallStart();
			} else if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING) {
				Vector2 facing = GetCurrentRotation();
				UpdateRotation(facing.y, (int)facing.x);
			} else if (currentMoveType == MOVE_SLAMMING) {
				UpdateRotation(0, 0);
			} else if (IsTricking()) {

			}
			
			if (currentMoveType == MOVE_SLAMMING) {
				UpdateSlam();
			}
			UpdateSkaterFrames();
			UpdateTrickDisplay();
			UpdateFlip();			
			UpdateTimer();
			// A finish counts only while rolling and not already finished. A skater in the air or
			// slamming crosses the finish without ending the level.
			if (currentMoveType != MOVE_SLAMMING && CheckReachedFinish() && currentGameState != GAME_STATE_LEVEL_FINISHED && currentMoveType != MOVE_SLAMMING && currentMoveType == MOVE_ROLLING) {
				OnReachedFinish();
				return;
			}
			if (currentMoveType != MOVE_SLAMMING)
				CheckReachedCheckpoint();
			
			// The camera stops following during a slam, so the view holds still while the slam
			// plays out.
			if (currentMoveType != MOVE_SLAMMING)
			{
				mainCamera.position = new Vector3(theSkater.position.x + mainCameraOffsetX, theSkater.position.y + mainCameraOffsetY, mainCamera.position.z);
				if (!showEndgameMenu)
				{
					inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);
				}
				UpdateMidgroundLayerPosition();
			}
			
			if (GlobalSettings.raceMode)
			{
				UpdateGhostRecordAndPlayback();
			}
			
			if (GlobalSettings.soundEnabled && currentGameState != GAME_STATE_LEVEL_FINISHED && !showEndgameMenu && !showIngameMenu)
			{
				CheckForSoundDropouts();
			}
			
			CheckCachedButtonMoves();
			// The tile is saved only after all checks, so next frame's code can compare it with
			// that frame's tile.
			prevTile = currTile;
			
			// The endgame menu is placed relative to the camera on every frame it shows.
			if (showEndgameMenu)
			{
				endgameMenuParent.position = new Vector3(mainCamera.position.x + endgameMenuParentCameraOffsetX, mainCamera.position.y + endgameMenuParentCameraOffsetY, mainCamera.position.z);
				if (kamcordEnabled) {
					popupButtonInstantReplay.localPosition = popupButtonInstantReplayLocalStartPosition;
				}
			}
		}
	}
	
	/// <summary>
	/// Adds one sample per frame to the parallel ghost arrays: position, rotation, time and
	/// animation frame. The timer counts even when not recording, and samples stop at array
	/// capacity or at the finish.
	/// </summary>
	private void UpdateGhostRecord()
	{
		ghostRecordTimer += currentDelta;
		
		if (GlobalSettings.recordingGhost && !finishedLevel)
		{
			if (GlobalSettings.ghostFrameCount < GlobalSettings.recordGhostPositions.Length)
			{
				GlobalSettings.recordGhostPositions[GlobalSettings.ghostFrameCount] = theSkater.position;
				GlobalSettings.recordGhostRotations[GlobalSettings.ghostFrameCount] = theSkater.rotation;
				GlobalSettings.recordGhostTimeSlices[GlobalSettings.ghostFrameCount] = ghostRecordTimer;
				GlobalSettings.recordGhostFrameIndex[GlobalSettings.ghostFrameCount] = GlobalSettings.ghostSkaterFrame;
				GlobalSettings.ghostFrameCount++;
			}
		}
	}

	/// <summary>
	/// The first call jumps the ghost to sample 0. Each later call adds the frame step to the
	/// playback timer and uses every sample whose timestamp has passed, then moves the ghost toward
	/// the last one used.
	/// </summary>
	private void UpdateGhostPlayback()
	{
		if (firstFramePlayback)
		{
			currentGhostPlayback = GHOST_PLAYBACK_PLAYING;
			firstFramePlayback = false;
			theGhostSkater.position = GlobalSettings.ghostPositions[0];
			theGhostSkater.rotation = GlobalSettings.ghostRotations[0];
			SetGhostSkaterFrame(GlobalSettings.ghostFrameIndex[0]);
		}
		
		if (GlobalSettings.playbackGhost)
		{
			ghostPlaybackTimer += currentDelta;
			Vector3 thisFrameGhostPosition = theGhostSkater.position;
			Quaternion thisFrameGhostRotation = theGhostSkater.rotation;
			
			int LoopCount = 0;
			if (currentGhostPlayback != GHOST_PLAYBACK_LERPING_TO_LAST)
			{
				// Several samples can be used in one frame. With timestamps 0.03, 0.06 and 0.09
				// and a timer of 0.10, all three are used, and the ghost aims at the third.
				while (ghostPlaybackTimer >= GlobalSettings.ghostTimeSlices[GlobalSettings.playbackGhostFrameCount])
				{
					LoopCount++;
					if (GlobalSettings.ghostPositions.Length > GlobalSettings.playbackGhostFrameCount)
					{
						thisFrameGhostPosition = GlobalSettings.ghostPositions[GlobalSettings.playbackGhostFrameCount];
						thisFrameGhostRotation = GlobalSettings.ghostRotations[GlobalSettings.playbackGhostFrameCount];
						SetGhostSkaterFrame(GlobalSettings.ghostFrameIndex[GlobalSettings.playbackGhostFrameCount]);
						GlobalSettings.playbackGhostFrameCount++;
						// Stops using samples once the arrays are full but the recorded frame
						// count has not been reached.
						if (GlobalSettings.ghostPositions.Length == GlobalSettings.playbackGhostFrameCount && GlobalSettings.playbackGhostFrameCount != GlobalSettings.ghostNumberOfFrames) {
							break;
						}
						else
						{
							// Reaching the recorded frame count switches to a final glide toward
							// the last sample, also when the recording filled the arrays.
							if (GlobalSettings.playbackGhostFrameCount == GlobalSettings.ghostNumberOfFrames)
							{
								ghostLastFramePosition = GlobalSettings.ghostPositions[GlobalSettings.playbackGhostFrameCount - 1];
								ghostLastFrameRotation = GlobalSettings.ghostRotations[GlobalSettings.playbackGhostFrameCount - 1];
								currentGhostPlayback = GHOST_PLAYBACK_LERPING_TO_LAST;
								break;
							}
						}
					}
				}
			}
			// The final glide moves faster (25 times the step) than normal following (15 times).
			// It ends once the ghost is within 0.1 units of the last sample.
			if (currentGhostPlayback == GHOST_PLAYBACK_LERPING_TO_LAST)
			{
				theGhostSkater.position = Vector3.Lerp(theGhostSkater.position, ghostLastFramePosition, 25.0f * Time.deltaTime);
				theGhostSkater.rotation = Quaternion.Lerp(theGhostSkater.rotation, ghostLastFrameRotation, 25.0f * Time.deltaTime);
				if (Vector3.Distance(theGhostSkater.position, ghostLastFramePosition) < 0.1f)
				{
					currentGhostPlayback = GHOST_PLAYBACK_FINISHED;
				}
			}
			else
			{
				
				theGhostSkater.position = Vector3.Lerp(theGhostSkater.position, thisFrameGhostPosition, 15.0f * Time.deltaTime);
				theGhostSkater.rotation = Quaternion.Lerp(theGhostSkater.rotation, thisFrameGhostRotation, 15.0f * Time.deltaTime);
			}
		}
	}

	private void UpdateGhostRecordAndPlayback()
	{
		if (GlobalSettings.recordingGhost)
		{
			UpdateGhostRecord();
		}
		// Playback stops being called once it reaches the finished state.
		if (GlobalSettings.playbackGhost && currentGhostPlayback != GHOST_PLAYBACK_FINISHED)
		{
			UpdateGhostPlayback();
		}
	}
	
	/// <summary>
	/// The ghost keeps playing during the finish. The menu waits until the victory or race-lost
	/// animation has played past its last frame, then waits finishDelay more.
	/// </summary>
	private void UpdateFinish() {

		if (currentGhostPlayback != GHOST_PLAYBACK_FINISHED)
		{
			UpdateGhostPlayback();
		}

		if ((currentFrame >= victoryFrames.Length && !lostTheRace) || (currentFrame >= raceLostFrames.Length && lostTheRace)) {
			finishTimer += currentDelta;
			if (finishTimer > finishDelay) {
				finishTimer = 0;
				// In race mode a ghost being recorded is saved for this level before the won or
				// lost menu opens.
				if (GlobalSettings.raceMode)
				{
					if (GlobalSettings.recordingGhost)
					{
						GlobalSettings.SaveGhost(levelNumberAtStart);
					}
					if (lostTheRace)
					{
						ShowEndgameMenu(MENU_RACE_LOST);
					}
					else
					{
						ShowEndgameMenu(MENU_RACE_WON);
					}
				}
				else
				{
					ShowEndgameMenu(MENU_LEVEL_COMPLETE);
				}
			}
		} else {
			UpdateSkaterFrames();
		}
	}
	
	/// <summary>
	/// Tests eight points against the map: four corners and four edge midpoints of a box. The box
	/// spans a sixth of the skater width and a third of its height each side, raised by half a
	/// tile. Any boost tile starts a boost unless one is already running.
	/// </summary>
	private void UpdateDetectBoost()
	{
		float halfTileWidth = GlobalSettings.tileWidth / 2;
		skaterCorners[0] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/6, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[1] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/6, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[2] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/6, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[3] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/6, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[4] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/6, theSkater.position.y + halfTileWidth);
		skaterCorners[5] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[6] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/6, theSkater.position.y + halfTileWidth);
		skaterCorners[7] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		
        for (int i = 0; i < 8; i++) {
			// Column count is GetLength(1), matched to x; row count is GetLength(0), matched to y.
			// Points outside the map are skipped.
			if (skaterCorners[i].x < levelSetupScript.levelMap.GetLength(1) && skaterCorners[i].y < levelSetupScript.levelMap.GetLength(0) && skaterCorners[i].x >= 0 && skaterCorners[i].y >= 0) {
				int tile = levelSetupScript.levelMap[(int)skaterCorners[i].y, (int)skaterCorners[i].x];
				if (tile == GlobalSettings.arrowBoostID && !boosting) {
					OnBoostStart();
				}
			}
		}
	}
	
	/// <summary>
	/// True only when the given level is the current selection and is not yet completed. With
	/// location 2, level 3 and two levels completed there, 2 &lt; 3 gives true. The completed list
	/// uses a location index that starts at 1.
	/// </summary>
	private bool StartedLevelFirstTime(int locationNumber, int levelNumber)
	{
		if (GlobalSettings.levelSelectCurrentLevelNumber == levelNumber && 
			 GlobalSettings.levelSelectCurrentLocationNumber == locationNumber &&
			 GlobalSettings.numberOfLevelsCompleted[locationNumber-1] < levelNumber) {
			return true;
		} else { return false; }
	}
	
	private void RegisterFlurryEvents()
	{
	}

	private void FinishFlurryEvents()
	{
	}

	/// <summary>
	/// Same eight-point test as for boosts, but the box is wider (a third of the skater width each
	/// side). A star tile found there is handed to TriggerTokenHit at its map cell, except during a
	/// slam.
	/// </summary>
	private void UpdateDetectStar()
	{
		float halfTileWidth = GlobalSettings.tileWidth / 2;
		skaterCorners[0] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[1] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[2] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[3] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[4] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y + halfTileWidth);
		skaterCorners[5] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[6] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y + halfTileWidth);
		skaterCorners[7] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		
        for (int i = 0; i < 8; i++) {
			if (skaterCorners[i].x < levelSetupScript.levelMap.GetLength(1) && skaterCorners[i].y < levelSetupScript.levelMap.GetLength(0) && skaterCorners[i].x >= 0 && skaterCorners[i].y >= 0) {
				int tile = levelSetupScript.levelMap[(int)skaterCorners[i].y, (int)skaterCorners[i].x];
				if (tile == GlobalSettings.starTokenID && currentMoveType != MOVE_SLAMMING) {
					TriggerTokenHit((int)skaterCorners[i].x, (int)skaterCorners[i].y);
				}
			}
		}
	}

	/// <summary>
	/// Same wider eight-point test as for stars, for collect tokens. Tokens are not picked up
	/// during a slam.
	/// </summary>
	private void UpdateDetectToken()
	{
		float halfTileWidth = GlobalSettings.tileWidth / 2;
		skaterCorners[0] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[1] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[2] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[3] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[4] = GetTileIndexByCoords(theSkater.position.x - GlobalSettings.skaterWidth/3, theSkater.position.y + halfTileWidth);
		skaterCorners[5] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y + GlobalSettings.skaterHeight/3 + halfTileWidth);
		skaterCorners[6] = GetTileIndexByCoords(theSkater.position.x + GlobalSettings.skaterWidth/3, theSkater.position.y + halfTileWidth);
		skaterCorners[7] = GetTileIndexByCoords(theSkater.position.x, theSkater.position.y - GlobalSettings.skaterHeight/3 + halfTileWidth);
		
        for (int i = 0; i < 8; i++) {
			if (skaterCorners[i].x < levelSetupScript.levelMap.GetLength(1) && skaterCorners[i].y < levelSetupScript.levelMap.GetLength(0) && skaterCorners[i].x >= 0 && skaterCorners[i].y >= 0) {
				int tile = levelSetupScript.levelMap[(int)skaterCorners[i].y, (int)skaterCorners[i].x];
				if (tile == GlobalSettings.collectTokenID && currentMoveType != MOVE_SLAMMING) {
					TriggerTokenHit((int)skaterCorners[i].x, (int)skaterCorners[i].y);
				}
			}
		}
	}
	
	private void UpdateTrickTip()
	{
        // Only a tap that lands on the tip panel closes it. Play resumes, both tip layers are
        // hidden, and the game GUI returns to the camera.
        if (Input.GetButtonDown("Fire1") && CheckButtonHit(trickTipBackground))
		{
			currentGameState = GAME_STATE_PLAYING;
			HideGUIPart(trickTipBackground);
			HideGUIPart(trickTipDarkScreen);
			inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);
			PlaySound(soundMenuButtonHit);
		}
	}
	
	/// <summary>
	/// Counts the capped frame step, so a slow frame stretches the intro. After readyDelay it
	/// starts play and hides the four title texts.
	/// </summary>
	private void UpdateReady()
	{
		readyTimer += currentDelta;
		if (readyTimer > readyDelay)
		{
			readyTimer = 0;
			currentGameState = GAME_STATE_PLAYING;
			HideGUIPart(levelInfoText.transform);
			HideGUIPart(levelInfoShadowText.transform);
			HideGUIPart(levelInfoSmallerText.transform);
			HideGUIPart(levelInfoSmallerShadowText.transform);
		}
	}
	
	/// <summary>
	/// Picks the title text by mode. Race, level and lite mode each have their own labels; lite
	/// skater runs show a fixed label instead.
	/// </summary>
	private void OnStartReady()
	{
		currentGameState = GAME_STATE_READY;
		if (GlobalSettings.raceMode)
		{
			if (!GlobalSettings.liteMode)
			{
				SetGuiLevelInfoText(GlobalSettings.GetLocationText(), "RACE: " + levelNumberAtStart);
			}
			else
			{
				SetGuiLevelInfoText("RACE THE ACE", "IN-APP PURCHASE SAMPLE");
			}
		}
		else
		{
			if (!GlobalSettings.liteMode)
			{
				SetGuiLevelInfoText(GlobalSettings.GetLocationText(), "LEVEL: " + locationNumberAtStart + "-" + levelNumberAtStart);
			}
			else	
			{
				if (GlobalSettings.useSkater)
				{
					SetGuiLevelInfoText("SKATEBOARD", "IN-APP PURCHASE SAMPLE");
				}
				else
				{
					// Lite mode shows one running level number across locations. If
					// numberOfLevelsPerLocation_LITE were 2, location 3 level 2 would show as
					// (3-1)*2+2 = 6.
					int absLevelNumber = (locationNumberAtStart - 1) * GlobalSettings.numberOfLevelsPerLocation_LITE + levelNumberAtStart;
					SetGuiLevelInfoText("LEVEL " + absLevelNumber, GlobalSettings.GetLocationText());
				}
			}
		}
		
		ShowGUIPart(levelInfoText.transform);
		ShowGUIPart(levelInfoShadowText.transform);
		ShowGUIPart(levelInfoSmallerText.transform);
		ShowGUIPart(levelInfoSmallerShadowText.transform);
	
		// The timer is reset here so UpdateReady counts from this moment.
		readyTimer = 0;
	}

	/// <summary>
	/// Running off the right edge of the map counts as reaching the finish, except during a slam.
	/// Leaving below the bottom row starts nothing here.
	/// </summary>
	private void UpdateCheckOutOfBounds() {
		if (GetCurrentTileIndex().x >= levelSetupScript.levelMap.GetLength(1) || GetCurrentTileIndex().y >= levelSetupScript.levelMap.GetLength(0)) {
			if (GetCurrentTileIndex().x >= levelSetupScript.levelMap.GetLength(1)) {
				if (currentMoveType != MOVE_SLAMMING) {
					OnReachedFinish();
				}
			}
		}
	}
	
	/// <summary>
	/// Lite progress. Clearing level 2 of locations 1 to 3 selects level 1 of the next location and
	/// unlocks it. Clearing level 2 of location 4 wraps to 1-1, returns to the menu and sets the
	/// full-screen buy flag. Any other level moves to the next level number.
	/// </summary>
	private void MoveNextLevelLITE()
	{
		GlobalSettings.SaveNumberOfLevelsCompleted(locationNumberAtStart, levelNumberAtStart);
		GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart, levelNumberAtStart + 1);
		
		if (locationNumberAtStart == 1 && levelNumberAtStart == 2)
		{
			GlobalSettings.levelSelectCurrentLevelNumber = 1;
			GlobalSettings.levelSelectCurrentLocationNumber = 2;
			backToMenuPanel = 1;
			GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart + 1, 1);
		}
		else if (locationNumberAtStart == 2 && levelNumberAtStart == 2)
		{
			GlobalSettings.levelSelectCurrentLevelNumber = 1;
			GlobalSettings.levelSelectCurrentLocationNumber = 3;
			backToMenuPanel = 1;
			GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart + 1, 1);
		}
		else if (locationNumberAtStart == 3 && levelNumberAtStart == 2)
		{
			GlobalSettings.levelSelectCurrentLevelNumber = 1;
			GlobalSettings.levelSelectCurrentLocationNumber = 4;
			backToMenuPanel = 1;
			GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart + 1, 1);
		}
		else if (locationNumberAtStart == 4 && levelNumberAtStart == 2)
		{
			GlobalSettings.levelSelectCurrentLevelNumber = 1;
			GlobalSettings.levelSelectCurrentLocationNumber = 1;
			backToMenuPanel = 1;
			nextBackToMenu = true;
			GlobalSettings.showBuyNowFullScreen = true;
		}
		else
		{
			GlobalSettings.levelSelectCurrentLevelNumber++;
		}
	}
	
	/// <summary>
	/// Saves progress and picks the next selection. The user data save at the end runs on every
	/// path, including a lost race.
	/// </summary>
	private void MoveNextLevel()
	{
		if (GlobalSettings.raceMode)
		{
			// Races count only when won. The next race is unlocked, and finishing the last race
			// returns to the race panel with credits.
			if (wonRace)
			{
				GlobalSettings.SaveNumberOfRacesCompleted(GlobalSettings.levelSelectCurrentLevelNumber);
				GlobalSettings.levelSelectCurrentLevelNumber++;
				GlobalSettings.SaveNumberOfRacesUnlocked(GlobalSettings.levelSelectCurrentLevelNumber);
				if (levelNumberAtStart == GlobalSettings.numberOfRaces)
				{
					backToMenuPanel = GlobalSettings.racePanelNumber;
					nextBackToMenu = true;
					showRaceCredits = true;
				}
			}
		}
		else
		{
			GlobalSettings.SaveNumberOfLevelsCompleted(locationNumberAtStart, levelNumberAtStart);
			GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart, levelNumberAtStart + 1);
			// The last level of a location returns to the next location's menu panel, or to panel
			// 4 after the last location.
			if (levelNumberAtStart == GlobalSettings.numberOfLevelsPerLocation)
			{
				if (locationNumberAtStart == GlobalSettings.numberOfLocations)
				{
					backToMenuPanel = 4;
					nextBackToMenu = true;
				}
				else
				{
					backToMenuPanel = locationNumberAtStart + 1;
					nextBackToMenu = true;
				}
			}
			else if (levelNumberAtStart == 5)
			{
				if (locationNumberAtStart < GlobalSettings.numberOfLocations)
				{
					if (GlobalSettings.numberOfLevelsCompleted[locationNumberAtStart] < 5)
					{
						GlobalSettings.levelSelectCurrentLevelNumber = GlobalSettings.numberOfLevelsCompleted[locationNumberAtStart] + 1;
						GlobalSettings.levelSelectCurrentLocationNumber++;
						string newLocationTitle = GlobalSettings.GetLocationText();
						// The alert appears only when the next location had no unlocked levels
						// before, so it shows once.
						if (GlobalSettings.numberOfLevelsUnlocked[locationNumberAtStart] == 0)
						{
							EtceteraAndroid.showAlert("Location Unlocked!", "You have unlocked a new location:\n" + newLocationTitle, "Done");
						}
						GlobalSettings.SaveNumberOfLevelsUnlocked(locationNumberAtStart + 1, 1);
					}
					else
					{
						GlobalSettings.levelSelectCurrentLevelNumber++;
					}
				}
				else if (!GlobalSettings.reachedTourEnd)
				{
					GlobalSettings.SetReachedTourEnd();
					bool forceFinish = false;
					if (GlobalSettings.numberOfLevelsCompleted[0] < GlobalSettings.numberOfLevelsPerLocation)
					{
						backToMenuPanel = 1;
						nextBackToMenu = true;
					}
					else if (GlobalSettings.numberOfLevelsCompleted[1] < GlobalSettings.numberOfLevelsPerLocation)
					{
						backToMenuPanel = 2;
						nextBackToMenu = true;
					}
					else if (GlobalSettings.numberOfLevelsCompleted[2] < GlobalSettings.numberOfLevelsPerLocation)
					{
						backToMenuPanel = 3;
						nextBackToMenu = true;
					}
					else if (GlobalSettings.numberOfLevelsCompleted[3] < GlobalSettings.numberOfLevelsPerLocation)
					{
						backToMenuPanel = 4;
						forceFinish = true;
						GlobalSettings.levelSelectCurrentLevelNumber++;
						//HELL HOLE
					}
					if (!forceFinish)
					{
						EtceteraAndroid.showAlert("WELL DONE!", "You finished your training-wheels!\nComplete the other levels and improve your skills before returning to Hell Hole.", "Bring It!");
					}
				}
				else
				{
					GlobalSettings.levelSelectCurrentLevelNumber++;
				}
			}
			else
			{
				GlobalSettings.levelSelectCurrentLevelNumber++;
			}
		}
		GlobalSettings.SaveLevelSelectUserData();
	}
}
