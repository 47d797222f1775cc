/*
 * Runs the popups shown when a level or race ends, on game over and on pause, and also keeps lives
 * and tokens for the current level. ShowEndgameMenu hides every popup part and then shows the
 * parts for the requested mode. It also sets currentMenuMode, moves the menu in front of the
 * camera and parks the in-game GUI far off screen; HideEndgameMenu undoes this. UpdateEndgameMenu
 * uses Time.deltaTime to reveal race flags and achievements one by one, records which button Fire1
 * hit, and after a delay loads a scene, continues or toggles sound. A collected token is hidden by
 * shifting it off screen and lowering its map tile by 999, and ResetTokens reverses both.
 */
using UnityEngine;

public partial class SkaterControl : MonoBehaviour 
{
	
	/// <summary>
	/// Works frame by frame while a popup is up, adding Time.deltaTime to the reveal timer and the
	/// button delay. It runs three stages in order. First it reveals pictures for the current mode.
	/// Next it acts on a button pressed earlier once that press's delay is over. Last it reads a
	/// new Fire1 press. A branch that loads a scene returns at once, so nothing after it runs in
	/// that frame.
	/// </summary>
	private void UpdateEndgameMenu()
	{
		float revealPositionX = 0f;
		float revealPositionY = 0f;
		
		if(currentMenuMode == MENU_RACE_LOST)
		{
	}
	else if (currentMenuMode == MENU_RACE_WON)
	{
		
		// Flags earned before this race (prevFlagCount, 1 to 3) are shown straight away on every
		// frame and marked shown, so the timed reveal below only animates the newly won ones.
		if(prevFlagCount == 1)
		{
			ShowGUIPart(popupRaceFlag1);
			shownFlag1 = true;
		}
		else if (prevFlagCount == 2)
		{
			ShowGUIPart(popupRaceFlag1);
			ShowGUIPart(popupRaceFlag2);
			shownFlag1 = true;
			shownFlag2 = true;
			
		}
		else if (prevFlagCount == 3)
		{
			ShowGUIPart(popupRaceFlag1);
			ShowGUIPart(popupRaceFlag2);
			ShowGUIPart(popupRaceFlag3);
			shownFlag1 = true;
			shownFlag2 = true;
			shownFlag3 = true;
			
		}
		
		// The else-if chain reveals at most one new flag per revealDelay, in order 1, 2, 3.
		// Example with prevFlagCount 1, flagCount 3 and revealDelay 0.5 s: flag 1 shows at once.
		// Flag 2 appears once revealTimer passes 0.5 s and plays soundAchievement. The timer then
		// restarts from 0, and flag 3 appears about 0.5 s later.
		if(flagCount > 0)
		{
			if(!shownFlag1 && flagCount >= 1)
			{
				
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupRaceFlag1);
					PlaySound(soundAchievement);
					shownFlag1 = true;
				}	
			}
			else if(!shownFlag2 && flagCount >= 2)
			{
				
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupRaceFlag2);
					PlaySound(soundAchievement);
					shownFlag2 = true;
				}	
			}
			else if(!shownFlag3 && flagCount >= 3)
			{
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupRaceFlag3);	
					Debug.Log("POPPING UP FLAG 3 HERE 1");
					PlaySound(soundAchievement);
					shownFlag3 = true;
				}	
			}
			
		}
		}
		else if(currentMenuMode == MENU_ENDGAME_WIN)
		{
			// Achievements held from earlier plays are shown every frame without sound. New ones
			// are revealed one per revealDelay with soundAchievement, in the order no-slams,
			// all-tokens, high score, sharing revealTimer with the flag reveals.
			if(alreadyHadLives)
			{
				ShowGUIPart(popupLevelCompleteNoSlamsAchievement);	
			}
			if(alreadyHadTokens)
			{
				ShowGUIPart(popupLevelCompleteAllTokensAchievement);	
			}
			if(alreadyHadScore)
			{
				ShowGUIPart(popupLevelCompleteHighScoreAchievement);	
			}
			// The alreadyHad test skips an achievement already shown above, and the shown flag
			// stops a revealed one from repeating, so each new achievement plays its sound once.
			if(achievedLives && !alreadyHadLives && !shownLives)
			{
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupLevelCompleteNoSlamsAchievement);
					PlaySound(soundAchievement);
					shownLives = true;
				}
			}
			else if(achievedTokens && !alreadyHadTokens && !shownTokens)
			{
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupLevelCompleteAllTokensAchievement);
					PlaySound(soundAchievement);
					shownTokens = true;
				}
				
			}
			else if(achievedScore && !alreadyHadScore && !shownScore)
			{
				revealTimer += Time.deltaTime;
				if (revealTimer > revealDelay)
				{
					revealTimer = 0;
					ShowGUIPart(popupLevelCompleteHighScoreAchievement);
					PlaySound(soundAchievement);
					shownScore = true;
				}
			}
		}
		
		// A press is recorded only by the Fire1 block below. Its action waits until
		// menuPressedTimer reaches menuPressedDelay, so the pressed colour stays on the button for
		// that long. Branches that load a scene return before menuItemPressed is cleared.
		if(menuItemPressed != MENU_ITEM_NONE)
		{
			menuPressedTimer += Time.deltaTime;
			if(menuPressedTimer >= menuPressedDelay)
			{
				menuPressedTimer = 0;
				
				// Replay restores both the level and the location the game started from, then
				// reloads the in-game scene.
				if(menuItemPressed == INGAME_MENU_ITEM_REPLAY)
				{
					
					ShowGUIPart(loadingIcon);
					GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
					GlobalSettings.levelSelectCurrentLocationNumber = locationNumberAtStart;
					GlobalSettings.ResetLevelSelectGame();
					Application.LoadLevel(GlobalSettings.SCENE_INGAME);
					return;
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_INSTANT_REPLAY)
				{
					ResetEndgameButtonColors();
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_MAIN_MENU)
				{
					// Main menu may first hand over to the credits scene. It checks showCredits
					// and then showRaceCredits, and loads the credits scene only when
					// GlobalSettings says credits are due; otherwise it falls through to the menu.
					ShowGUIPart(loadingIcon);
					if(showCredits)
					{
						if(GlobalSettings.DisplayCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					else if(showRaceCredits)
					{
						if(GlobalSettings.DisplayRaceCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					// The saved menu panel is the start location in the full, non-race game, and
					// backToMenuPanel in race or lite mode.
					GlobalSettings.levelSelectCurrentLocationNumber = locationNumberAtStart;
					if(!GlobalSettings.raceMode && !GlobalSettings.liteMode)
					{
						GlobalSettings.SaveMenuCurrentPanel(locationNumberAtStart);
					}
					else
					{
						GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
					}
					
					GlobalSettings.ResetLevelSelectGame();
					
					// Race levels above 15 go on the second race page: level 16 gives page 2,
					// level 15 gives page 1.
					if(GlobalSettings.raceMode && !GlobalSettings.liteMode)
					{
						if(GlobalSettings.levelSelectCurrentLevelNumber > 15)
						{
							GlobalSettings.currentRacePageNumber = 2;
						}
						else
						{
							GlobalSettings.currentRacePageNumber = 1;
						}
						
					}
					
					Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
					return;
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_NEXT)
				{
					ShowGUIPart(loadingIcon);
					if(showCredits)
					{
						if(GlobalSettings.DisplayCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					else if(showRaceCredits)
					{
						if(GlobalSettings.DisplayRaceCreditsOnFinish())
						{
							Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);
							return;
						}
					}
					
					// With nextBackToMenu set, Next leads back to the menu panel instead of
					// another level. It opens SCENE_MENU_A when showBuyNowFullScreen is on and
					// SCENE_MENU_B otherwise.
					if(nextBackToMenu)
					{
						GlobalSettings.menuCurrentPanelNumber = backToMenuPanel;
						GlobalSettings.SaveMenuCurrentPanel(backToMenuPanel);
						GlobalSettings.ResetLevelSelectGame();
						if(GlobalSettings.showBuyNowFullScreen)
						{
							Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
						}
						else
						{
							Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
						}
					}
					else
					{
						// After the last race, when levelNumberAtStart equals numberOfRaces, Next
						// returns to the menu. Otherwise the in-game scene is reloaded, and in
						// lite mode the LITE_ flags choose whether the next level is a race and
						// whether it uses the skater.
						if(GlobalSettings.raceMode && levelNumberAtStart == GlobalSettings.numberOfRaces)
						{
							ShowGUIPart(loadingIcon);
							Application.LoadLevel(GlobalSettings.SCENE_MENU_B);
						}
						else
						{
							ShowGUIPart(loadingIcon);
							if(GlobalSettings.liteMode)
							{
								GlobalSettings.raceMode = LITE_nextLevelIsRace;
								GlobalSettings.useSkater = LITE_nextLevelIsSkate;
							}
							GlobalSettings.ResetLevelSelectGame();
							Application.LoadLevel(GlobalSettings.SCENE_INGAME);
						}
					}
					return;
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_RESUME)
				{
					HideEndgameMenu();
					// The in-game GUI was parked off screen by ShowEndgameMenu, as in ContinueGame.
					inGameGuiParent.position = new Vector3(mainCamera.position.x,mainCamera.position.y,inGameGuiParent.position.z);
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_TRY_AGAIN)
				{
					// Try again sets only the level number, leaves the location as it is, and
					// reloads the in-game scene.
					ShowGUIPart(loadingIcon);
					GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
					GlobalSettings.ResetLevelSelectGame();
					Application.LoadLevel(GlobalSettings.SCENE_INGAME);
					return;
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_CONTINUE)
				{
					// In race mode Continue restarts the race at its starting level. Otherwise, if
					// ads were removed it calls ContinueGame directly. If not, it plays a rewarded
					// video and registers ContinueGame as that video's finish callback. With no
					// cached video it only writes a log line, and the menu stays up.
					if(GlobalSettings.raceMode)
					{
						ShowGUIPart(loadingIcon);
						GlobalSettings.levelSelectCurrentLevelNumber = levelNumberAtStart;
						GlobalSettings.ResetLevelSelectGame();
						Application.LoadLevel(GlobalSettings.SCENE_INGAME);
						return;
					}
					else
					{
						if(!GlobalSettings.purchasedRemoveAds)
						{
							if(AdHelper.SupersonicCacheAvailable(false))
							{
								AdHelper.ShowRewardedVideo();
								AdHelper.OnRewardedVideoFinish = ContinueGame;
							}
							else
							{
								Debug.Log("Video not available");
							}
						}
						else
						{
							ContinueGame();
						}
					}
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_SOUND_ON)
				{
					// The SOUND_ON item belongs to the button shown while sound is on, so pressing
					// it turns sound off and saves the setting. It also silences every playing
					// sound and puts the sound-off button in the middle slot, popupButton2Pos.
					GlobalSettings.soundEnabled = false;
					GlobalSettings.SaveSoundSettings();
					
					StopAllSounds();
					StopAllMovingObjectSounds();
					
					ResetEndgameButtonColors();
					
					HideGUIPart(popupButtonSoundOn);
					
					popupButtonSoundOff.localPosition = popupButton2Pos;
					ShowGUIPart(popupButtonSoundOff);
				}
				else if(menuItemPressed == INGAME_MENU_ITEM_SOUND_OFF)
				{
					// Pressing the sound-off button turns sound back on, saves it and puts the
					// sound-on button in the same middle slot. Stopped sounds are not restarted
					// here.
					GlobalSettings.soundEnabled = true;
					GlobalSettings.SaveSoundSettings();

					
					ResetEndgameButtonColors();
					
					HideGUIPart(popupButtonSoundOff);
					
					popupButtonSoundOn.localPosition = popupButton2Pos;
					ShowGUIPart(popupButtonSoundOn);
				}
				
				
				// Actions that stay in this scene end here; clearing the item lets the next press
				// start its own delay.
				menuItemPressed = MENU_ITEM_NONE;
			}
		}
		
	// Only the four menu modes accept presses, and the buttons are tested in a fixed order where
	// the first hit wins. A press only stores the item, plays soundMenuButtonHit and tints the
	// button. The action itself runs in the block above on a later frame.
	if (Input.GetButtonDown("Fire1"))
	{
		if(currentMenuMode == MENU_ENDGAME_WIN || currentMenuMode == MENU_ENDGAME_LOSE || currentMenuMode == MENU_RACE_WON || currentMenuMode == MENU_RACE_LOST)
		{
			if(CheckButtonHit(popupButtonResume))
			{
				menuItemPressed = INGAME_MENU_ITEM_RESUME;
				PlaySound(soundMenuButtonHit);
				popupButtonResume.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonReplay))
			{
				menuItemPressed = INGAME_MENU_ITEM_REPLAY;
				PlaySound(soundMenuButtonHit);
				popupButtonReplay.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonInstantReplay))
			{
				menuItemPressed = INGAME_MENU_ITEM_INSTANT_REPLAY;
				PlaySound(soundMenuButtonHit);
				popupButtonInstantReplay.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonNext))
			{
				menuItemPressed = INGAME_MENU_ITEM_NEXT;
				PlaySound(soundMenuButtonHit);
				popupButtonNext.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonContinue))
			{
				menuItemPressed = INGAME_MENU_ITEM_CONTINUE;
				PlaySound(soundMenuButtonHit);
				popupButtonContinue.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonContinueVideo))
			{
				// The video-continue button maps to the same CONTINUE item as the plain one; the
				// choice between a video and a direct continue is made when the action runs.
				menuItemPressed = INGAME_MENU_ITEM_CONTINUE;
				PlaySound(soundMenuButtonHit);
				popupButtonContinueVideo.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonTryAgain))
			{
				menuItemPressed = INGAME_MENU_ITEM_TRY_AGAIN;
				PlaySound(soundMenuButtonHit);
				popupButtonTryAgain.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonMainMenu))
			{
				menuItemPressed = INGAME_MENU_ITEM_MAIN_MENU;
				PlaySound(soundMenuButtonHit);
				popupButtonMainMenu.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonSoundOn))
			{
				// No click is played for this press; the action above then turns sound off.
				menuItemPressed = INGAME_MENU_ITEM_SOUND_ON;
				popupButtonSoundOn.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
			else if(CheckButtonHit(popupButtonSoundOff))
			{
				
				menuItemPressed = INGAME_MENU_ITEM_SOUND_OFF;
				GlobalSettings.soundEnabled=true;
				PlaySound(soundMenuButtonHit);
				popupButtonSoundOff.GetComponent<Renderer>().material.color = buttonPressedColor;
			}
		}
	}
}

/// <summary>
/// Restores the player for another try at the same level. Lives go back to initNumberOfLives, score
/// and level tokens to 0, and all are saved. The lives, score and token displays are refreshed
/// before the menu is hidden. It is reached directly or as the rewarded-video finish callback.
/// </summary>
private void ContinueGame()
{
	GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;
	GlobalSettings.levelSelectCurrentScore = 0;
	GlobalSettings.levelSelectTokensCollectedLevel=0;
	GlobalSettings.SaveLevelSelectUserLives();
	GlobalSettings.SaveLevelSelectScore();
	UpdateCurrentScore();
	RefreshLives();
	RefreshTokenDisplay();
	GlobalSettings.SaveLevelSelectUserData();
	HideEndgameMenu();
	// Brings the in-game GUI back from its off-screen x of -99999 to the camera's x and y, keeping
	// its own z.
	inGameGuiParent.position = new Vector3(mainCamera.position.x,mainCamera.position.y,inGameGuiParent.position.z);
}

/// <summary>
/// Builds the popup for displayMenuMode. Every part is hidden first, so nothing left over from an
/// earlier mode shows. Each mode then shows its own title, panels and buttons in three slots,
/// popupButton1Pos to popupButton3Pos. Main menu takes slot 1 in every mode. After a win, replay
/// takes slot 2 and next slot 3. After a loss or on pause, the sound button takes slot 2 and replay
/// slot 3.
/// </summary>
private void ShowEndgameMenu(int displayMenuMode)
{
	// Sounds stay stopped while the menu is up; HideEndgameMenu restarts them through
	// ResumeSounds.
	StopAllSounds();
	StopAllMovingObjectSounds();
	
	inGameGuiParent.position = new Vector3(-99999,inGameGuiParent.localPosition.y,inGameGuiParent.localPosition.z);
	
	HideGUIPart(popupRaceFlag1);
	HideGUIPart(popupRaceFlag2);
	HideGUIPart(popupRaceFlag3);
	
	HideGUIPart(popupRaceBackPanelLHS);
	HideGUIPart(popupRaceBackPanelRHS);
	
	HideGUIPart(popupLevelCompleteBackPanelLHS);
	HideGUIPart(popupLevelCompleteBackPanelRHS);
	
	HideGUIPart(popupLevelCompleteNoSlamsAchievement);
	HideGUIPart(popupLevelCompleteHighScoreAchievement);
	HideGUIPart(popupLevelCompleteAllTokensAchievement);
	
	HideGUIPart(popupButtonContinue);
	HideGUIPart(popupButtonContinueVideo);
	HideGUIPart(popupButtonTryAgain);
	HideGUIPart(popupButtonResume);
	HideGUIPart(popupButtonNext);
	HideGUIPart(popupButtonMainMenu);
	HideGUIPart(popupButtonSoundOn);
	HideGUIPart(popupButtonSoundOff);
	HideGUIPart(popupButtonReplay);
	HideGUIPart(popupTitle);
	HideGUIPart(popupTitleShadow);
	
	HideGUIPart(popupTextScore);
	HideGUIPart(popupTextHighScore);
	HideGUIPart(popupTextScoreShadow);
	HideGUIPart(popupTextHighScoreShadow);
	
	if(displayMenuMode == MENU_LEVEL_COMPLETE)
	{
		ShowGUIPart(popupTitle);
		ShowGUIPart(popupTitleShadow);
		if(!GlobalSettings.liteMode)
		{
			// Full-game titles read location-level, e.g. location 2 level 3 gives "LEVEL 2-3
			// COMPLETE!".
			SetPopupTitleText("LEVEL "+locationNumberAtStart+"-"+levelNumberAtStart+" COMPLETE!");
		}
		else
		{
			if(GlobalSettings.useSkater)
			{
				SetPopupTitleText("SKATEBOARD COMPLETE!");
			}
			else if(GlobalSettings.liteMode)
			{
				// Lite mode numbers levels across locations. With numberOfLevelsPerLocation_LITE
				// at 5, location 2 level 3 gives (2-1)*5+3 = 8.
				int trueLevelNumber = ((locationNumberAtStart-1)*GlobalSettings.numberOfLevelsPerLocation_LITE)+levelNumberAtStart;
				SetPopupTitleText("LEVEL "+trueLevelNumber+" COMPLETE!");
			}
			else
			{
				SetPopupTitleText("LEVEL "+locationNumberAtStart+" COMPLETE!");
			}
			
		}
		
		ShowGUIPart(popupLevelCompleteBackPanelLHS);
		ShowGUIPart(popupLevelCompleteBackPanelRHS);
		
		ShowGUIPart(popupButtonMainMenu);
		ShowGUIPart(popupButtonReplay);
		ShowGUIPart(popupButtonNext);
		
		ShowGUIPart(popupTextScore);
		ShowGUIPart(popupTextHighScore);
		ShowGUIPart(popupTextScoreShadow);
		ShowGUIPart(popupTextHighScoreShadow);
		
		popupButtonMainMenu.localPosition = popupButton1Pos;
		popupButtonReplay.localPosition = popupButton2Pos;
		popupButtonNext.localPosition = popupButton3Pos;
	}
	else if(displayMenuMode == MENU_GAME_OVER)
	{
		ShowGUIPart(popupTitle);
		ShowGUIPart(popupTitleShadow);
		SetPopupTitleText("GAME OVER");	
		
		// The continue control has three states. It is enabled when ads were removed, and replaced
		// by the video-continue button when a rewarded video is cached. Otherwise it is shown
		// greyed with diabledButtonColor and its collider turned off.
		if(GlobalSettings.purchasedRemoveAds)
		{
			ShowGUIPart(popupButtonContinue);
			popupButtonContinue.GetComponent<Collider>().enabled = true;
		}
		else
		{
			if(AdHelper.SupersonicCacheAvailable(false))
			{
				ShowGUIPart(popupButtonContinueVideo);
			}
			else
			{
				ShowGUIPart(popupButtonContinue);
				popupButtonContinue.GetComponent<Renderer>().material.color = diabledButtonColor;
				popupButtonContinue.GetComponent<Collider>().enabled	 = false;
			}
		}
		
		if(GlobalSettings.soundEnabled)
		{
			ShowGUIPart(popupButtonSoundOn);
		}
		else
		{
			ShowGUIPart(popupButtonSoundOff);
		}
		
		ShowGUIPart(popupButtonMainMenu);
		ShowGUIPart(popupButtonReplay);
		
		popupButtonMainMenu.localPosition = popupButton1Pos;
		popupButtonReplay.localPosition = popupButton3Pos;
		
		if(GlobalSettings.soundEnabled)
		{
			popupButtonSoundOn.localPosition = popupButton2Pos;
			ShowGUIPart(popupButtonSoundOn);
		}
		else
		{
			popupButtonSoundOff.localPosition = popupButton2Pos;
			ShowGUIPart(popupButtonSoundOff);
		}
		
		// Game over keeps the right-hand panel with what was already earned: flags held before
		// this race in race mode, or achievements from earlier plays otherwise. Nothing new is
		// revealed, because the mode becomes MENU_ENDGAME_LOSE.
		if(GlobalSettings.raceMode)
		{
			Debug.Log("SHOWING FLAGS HERE 1");
			ShowGUIPart(popupRaceBackPanelRHS);
			
			if(prevFlagCount == 1)
			{
				ShowGUIPart(popupRaceFlag1);
			}
			else if (prevFlagCount == 2)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
			}
			else if (prevFlagCount == 3)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
				ShowGUIPart(popupRaceFlag3);
				Debug.Log("POPPING UP FLAG 3 HERE 2");
			}
		}
		else
		{
	
			ShowGUIPart(popupLevelCompleteBackPanelRHS);
		
			if(alreadyHadLives)
			{
				ShowGUIPart(popupLevelCompleteNoSlamsAchievement);	
			}
			if(alreadyHadTokens)
			{
				ShowGUIPart(popupLevelCompleteAllTokensAchievement);	
			}
			if(alreadyHadScore)
			{
				ShowGUIPart(popupLevelCompleteHighScoreAchievement);	
			}
		}
	}
	else if(displayMenuMode == MENU_PAUSE)
	{
		ShowGUIPart(popupTitle);
		ShowGUIPart(popupTitleShadow);
		SetPopupTitleText("GAME PAUSED");
		
		ShowGUIPart(popupButtonResume);
	
		if(GlobalSettings.soundEnabled)
		{
			ShowGUIPart(popupButtonSoundOn);
		}
		else
		{
			ShowGUIPart(popupButtonSoundOff);
		}
		ShowGUIPart(popupButtonMainMenu);
		ShowGUIPart(popupButtonReplay);
		
		// Pause shows the same earned flags or achievements as game over.
		if(GlobalSettings.raceMode)
		{
			ShowGUIPart(popupRaceBackPanelRHS);
			
			if(prevFlagCount == 1)
			{
				ShowGUIPart(popupRaceFlag1);
			}
			else if (prevFlagCount == 2)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
			}
			else if (prevFlagCount == 3)
			{
				ShowGUIPart(popupRaceFlag1);
				ShowGUIPart(popupRaceFlag2);
				ShowGUIPart(popupRaceFlag3);
			}
		}
		else
		{
			ShowGUIPart(popupLevelCompleteBackPanelRHS);
			if(alreadyHadLives)
			{
				ShowGUIPart(popupLevelCompleteNoSlamsAchievement);	
			}
			if(alreadyHadTokens)
			{
				ShowGUIPart(popupLevelCompleteAllTokensAchievement);	
			}
			if(alreadyHadScore)
			{
				ShowGUIPart(popupLevelCompleteHighScoreAchievement);	
			}
		}
		
		popupButtonMainMenu.localPosition = popupButton1Pos;
		popupButtonReplay.localPosition = popupButton3Pos;
		
		if(GlobalSettings.soundEnabled)
		{
			popupButtonSoundOn.localPosition = popupButton2Pos;
			ShowGUIPart(popupButtonSoundOn);
		}
		else
		{
			popupButtonSoundOff.localPosition = popupButton2Pos;
			ShowGUIPart(popupButtonSoundOff);
		}
		
		
	}
	else if(displayMenuMode == MENU_RACE_WON)
	{
		ShowGUIPart(popupTitle);
		ShowGUIPart(popupTitleShadow);
		if(!GlobalSettings.liteMode)
		{
			SetPopupTitleText("RACE "+levelNumberAtStart+" WON!");
		}
		else
		{
			SetPopupTitleText("RACE LEVEL WON!");
		}
		
		// Flags stay hidden here; UpdateEndgameMenu shows the earlier ones and reveals the new
		// ones on a timer.
		ShowGUIPart(popupRaceBackPanelLHS);
		ShowGUIPart(popupRaceBackPanelRHS);
		
		ShowGUIPart(popupButtonMainMenu);
		ShowGUIPart(popupButtonReplay);
		ShowGUIPart(popupButtonNext);
		
		ShowGUIPart(popupTextScore);
		ShowGUIPart(popupTextHighScore);
		ShowGUIPart(popupTextScoreShadow);
		ShowGUIPart(popupTextHighScoreShadow);
		
		popupButtonMainMenu.localPosition = popupButton1Pos;
		popupButtonReplay.localPosition = popupButton2Pos;
		popupButtonNext.localPosition = popupButton3Pos;
	}
	else if(displayMenuMode == MENU_RACE_LOST)
	{
		ShowGUIPart(popupTitle);
		ShowGUIPart(popupTitleShadow);
		
		ShowGUIPart(popupRaceBackPanelLHS);
		ShowGUIPart(popupRaceBackPanelRHS);
		
		// A lost race still shows the flags earned before it.
		if(prevFlagCount == 1)
		{
			ShowGUIPart(popupRaceFlag1);
		}
		else if (prevFlagCount == 2)
		{
			ShowGUIPart(popupRaceFlag1);
			ShowGUIPart(popupRaceFlag2);
		}
		else if (prevFlagCount == 3)
		{
			ShowGUIPart(popupRaceFlag1);
			ShowGUIPart(popupRaceFlag2);
			ShowGUIPart(popupRaceFlag3);
		}
		SetPopupTitleText("RACE "+levelNumberAtStart+" LOST");
		ShowGUIPart(popupButtonTryAgain);
		
		ShowGUIPart(popupTextScore);
		ShowGUIPart(popupTextHighScore);
		ShowGUIPart(popupTextScoreShadow);
		ShowGUIPart(popupTextHighScoreShadow);
		
		if(GlobalSettings.soundEnabled)
		{
			ShowGUIPart(popupButtonSoundOn);
			popupButtonSoundOn.localPosition = popupButton2Pos;
		}
		else
		{
			ShowGUIPart(popupButtonSoundOff);
			popupButtonSoundOff.localPosition = popupButton2Pos;
		}
		
		ShowGUIPart(popupButtonMainMenu);
		ShowGUIPart(popupButtonReplay);
		
		popupButtonMainMenu.localPosition = popupButton1Pos;
		popupButtonReplay.localPosition = popupButton3Pos;
	}
	
	PlaySound(soundMenuButtonHit);
	
	// Level complete maps to MENU_ENDGAME_WIN, and the race modes keep their own value. Game over
	// and pause both become MENU_ENDGAME_LOSE, which takes button presses but gets no reveals in
	// UpdateEndgameMenu.
	if(displayMenuMode == MENU_LEVEL_COMPLETE)
	{
		currentMenuMode = MENU_ENDGAME_WIN;
	}
	else if(displayMenuMode == MENU_RACE_WON)
	{
		currentMenuMode = MENU_RACE_WON;
	}
	else if(displayMenuMode == MENU_RACE_LOST)
	{
		currentMenuMode = MENU_RACE_LOST;
	}
	else
	{
		currentMenuMode = MENU_ENDGAME_LOSE;
	}
	
	showEndgameMenu = true;
	if(showEndgameMenu)
	{
		// The menu is centred on the camera plus the configured offsets, at the camera's z.
		endgameMenuParent.position = new Vector3(mainCamera.position.x + endgameMenuParentCameraOffsetX,mainCamera.position.y + endgameMenuParentCameraOffsetY,mainCamera.position.z);
		// The instant-replay button is placed only when kamcordEnabled is set; HideEndgameMenu
		// moves it off again under the same flag.
		if(kamcordEnabled)
		{
			popupButtonInstantReplay.localPosition = popupButtonInstantReplayLocalStartPosition;
		}
		
	}
	
	
	// Without the remove-ads purchase, an interstitial is shown each time a menu opens, pause
	// included. When none is cached, one is requested with loadInterstitial and shown straight
	// after.
	if(!GlobalSettings.purchasedRemoveAds)
	{
		if(AdHelper.SupersonicCacheAvailable(true))
		{
			AdHelper.ShowSupersonicInterstitial();
		}
		else
		{
			Supersonic.Agent.loadInterstitial();
			AdHelper.ShowSupersonicInterstitial();
		}
	}
}

/// <summary>
/// Undoes ShowEndgameMenu. It clears the menu mode, restarts movement sounds, parks the menu at x
/// -99999 and resets button tints so no pressed colour carries over. It does not bring back the
/// in-game GUI; callers that keep playing move it themselves.
/// </summary>
private void HideEndgameMenu()
{
	currentMenuMode = MENU_NONE;
	showEndgameMenu = false;
	ResumeSounds();
	endgameMenuParent.position = new Vector3(-99999,endgameMenuParent.position.y,endgameMenuParent.position.z);
	
	if(kamcordEnabled)
	{
		popupButtonInstantReplay.localPosition = new Vector3(-99999,popupButtonInstantReplay.localPosition.y,popupButtonInstantReplay.localPosition.z);
	}
	ResetEndgameButtonColors();
}

/// <summary>
/// Tints every popup button, the instant-replay one included, back to resetButtonColor, undoing the
/// buttonPressedColor set by a press.
/// </summary>
private void ResetEndgameButtonColors()
{
	popupButtonResume.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonReplay.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonNext.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonContinue.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonContinueVideo.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonTryAgain.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonMainMenu.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonSoundOn.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonSoundOff.GetComponent<Renderer>().material.color = resetButtonColor;
	popupButtonInstantReplay.GetComponent<Renderer>().material.color = resetButtonColor;
}

/// <summary>
/// Clears the in-game menu state and restarts the sounds that match the current movement.
/// </summary>
private void HideIngameMenu()
{
	currentMenuMode = MENU_NONE;
	showIngameMenu = false;
	ResumeSounds();
}

/// <summary>
/// Picks sounds from currentMoveType. Rolling plays the rolling sound. In the air, the free-hub
/// sound plays only when not on the skater. A slam plays the scream only when screamEnabled is set.
/// A grind plays the ledge or rail sound, chosen by the current tile or useLedgeSoundOnRails, plus
/// free-hub when not on the skater. Other move types get no sound.
/// </summary>
private void ResumeSounds()
{
	if(currentMoveType == MOVE_ROLLING)
	{
		PlaySound(soundRolling);
	}
	else if (currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING)
	{
		if(!GlobalSettings.useSkater)
		{
			PlaySound(soundFreeHub);
		}
	}
	else if (currentMoveType == MOVE_SLAMMING)
	{
		if(GlobalSettings.screamEnabled)
		{
			PlaySound(soundSlam);
		}
	}
	else if (currentMoveType == MOVE_GRINDING)
	{
		if(currTile.IsLedge(theSkater) || useLedgeSoundOnRails)
		{
			PlaySound(soundLedgeGrind);
		
			if(!GlobalSettings.useSkater)
			{
				PlaySound(soundFreeHub);
			}
		}
		else
		{
			PlaySound(soundRailGrind);
			
			if(!GlobalSettings.useSkater)
			{
				PlaySound(soundFreeHub);
			}
		}
	}
}

private void RefreshLives()
{
	// Only level-select mode keeps a lives counter on screen; otherwise nothing changes.
	if(GlobalSettings.levelSelectMode)
	{
		livesTextMesh.text = ""+GlobalSettings.levelSelectNumberOfLives;
	}
}

private void AddLife()
{
	if(GlobalSettings.levelSelectMode)
	{
		GlobalSettings.levelSelectNumberOfLives++;
		livesTextMesh.text = ""+GlobalSettings.levelSelectNumberOfLives;
	}
	// The extra-life sound plays in every mode, even when no count is kept.
	PlaySound(soundExtraLife);
}

private void SubtractLife()
{
	// Losing a life after the first checkpoint cancels the no-slams achievement; before that,
	// achievedLives is kept.
	if(passedFirstCheckpoint)
	{
		achievedLives = false;
	}
	
	if(GlobalSettings.levelSelectMode)
	{
		// Lives never drop below 0; at 0 the method returns without touching the text.
		if(GlobalSettings.levelSelectNumberOfLives == 0)
		{
			return;
		}
		GlobalSettings.levelSelectNumberOfLives--;
		livesTextMesh.text = ""+GlobalSettings.levelSelectNumberOfLives;
	}
}

/// <summary>
/// Respawns every collected token that is still off screen.
/// </summary>
private void ResetTokens()
{
	
	for(int i=0;i<hiddenTokens.Count;i++)
	{
		Transform tokenTransform = (Transform)hiddenTokens[i];
		Vector2 tokenMapCoords = (Vector2)hiddenTokenMapCoords[i];
		
		// Entries stay in hiddenTokens after a respawn, so this x < 0 test stops a token from
		// being shifted back twice. A restored token gets +99999 on each axis and its map tile
		// +999, the exact reverse of TriggerTokenHit.
		if(tokenTransform.position.x < 0)
		{
			tokenTransform.position = new Vector3(tokenTransform.position.x + 99999,tokenTransform.position.y + 99999,tokenTransform.position.z + 99999);
			levelSetupScript.levelMap[(int)tokenMapCoords.y,(int)tokenMapCoords.x] = levelSetupScript.levelMap[(int)tokenMapCoords.y,(int)tokenMapCoords.x] + 999;
		}	
	}
	
	RefreshTokenDisplay();
}

/// <summary>
/// Handles a map cell the player touched; only tile IDs from collectTokenID to starTokenID count.
/// </summary>
private void TriggerTokenHit(int mapX, int mapY)
{
	
	int tileID = levelSetupScript.levelMap[mapY,mapX];
	
	//This is the tile IDs for tokens and stars 	
	if(tileID >= GlobalSettings.collectTokenID && tileID <= GlobalSettings.starTokenID)
	{
		//Remove token by setting levelMap[y,x] to tile ID - 999;
		levelSetupScript.levelMap[mapY,mapX] = tileID - 999;
		
		//Fetch the token gameObject, which has a hash map using a string of the row and column
		Transform tokenGameObject = levelSetupScript.tokenHash[mapX+"_"+mapY] as Transform;

		//Trigger the effects for either a token or a star
		if(tileID != GlobalSettings.starTokenID)
		{
			tokenEmitter.transform.position = tokenGameObject.position;
			tokenEmitter.Emit();
		}
		else 
		{
			starEmitter.transform.position = tokenGameObject.position;
			starEmitter.Emit();
		}
		
		//Put token off screen until it is due for respawn
		tokenGameObject.position = new Vector3(tokenGameObject.position.x - 99999,tokenGameObject.position.y - 99999, tokenGameObject.position.z - 99999);
		
		//Add token to list for respawn
		hiddenTokens.Add(tokenGameObject);
		// The coordinates are stored as (x, y) at the same index as the transform, and ResetTokens
		// reads both lists by that index.
		hiddenTokenMapCoords.Add(new Vector2(mapX,mapY));
		
		//Add token or star to score and play sound
		if(tileID == GlobalSettings.collectTokenID)
		{
			//Add to token total, if < 5 (can only collect 5 tokens per level)
			if(GlobalSettings.levelSelectMode && GlobalSettings.levelSelectTokensCollectedLevel < 5)
			{
				GlobalSettings.levelSelectTokensCollectedLevel++;
			}
			
			PlaySound(soundToken);
			RefreshTokenDisplay();
			
		}
		else if(tileID == GlobalSettings.starTokenID)
		{
			// A star adds 200 to the level score but never counts toward the 5 tokens.
			GlobalSettings.levelSelectCurrentScore += 200;
			UpdateCurrentScore();
			PlaySound(soundStar);
		}
		
	}
}

private void RefreshTokenDisplay()
{
	// Shows collected tokens out of a fixed 5, e.g. "3/5"; outside level-select mode the text is
	// left unchanged.
	if(GlobalSettings.levelSelectMode)
	{
		tokensTextMesh.text = ""+GlobalSettings.levelSelectTokensCollectedLevel + "/5";
	}
}

}
