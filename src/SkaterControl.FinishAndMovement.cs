/*
 * Moves the skater each frame and wraps up a level when its end is reached. UpdateMovement changes
 * moveVector with friction, boost, gravity, slope and speed limits, moves theSkater, and then
 * starts a jump or fall when ground contact is lost. UpdateFlip turns the sprite until a rotation
 * target measured from StartFlip's base slope is passed. OnReachedFinish runs over two calls: the
 * first only sets flags, and the second settles race or score results, achievements, saved
 * GlobalSettings data and finish text, then moves to the next level. The other helpers handle game
 * over, on-screen text, looping sounds, midground parallax and checkpoint pruning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class SkaterControl : MonoBehaviour {
    /// <summary>
    /// Takes the slope under the rear contact first, then under the main contact, and falls back to
    /// 0 with neither tile. UpdateFlip measures rotationAmount against this base, and
    /// rotationAmount is zeroed so the count starts fresh.
    /// </summary>
    void StartFlip(bool isForwardFlip)
    {
        forwardFlipping = isForwardFlip;

        if(currRearTile != null)
        {
            startRotation = currRearTile.GetSlopeAtCollisionPoint(rearCollisionPoint); 
        }
        else if (currTile != null)
        {
            startRotation = currTile.GetSlopeAtCollisionPoint(collisionPoint);
        }
        else
        {
            startRotation = 0.0f;
        }

        rotationAmount = 0;
        isFlipping = true;   
    }

    /// <summary>
    /// Putting numberOfBackflipRotations back to 1 makes the next flip aim for a single turn unless
    /// it is raised again.
    /// </summary>
    void StopFlip()
    {
        isFlipping = false;
        rotationAmount = 0;
        numberOfBackflipRotations = 1;
    }

    /// <summary>
    /// Backflips stop 60 degrees short of the full turns and forward flips do not. With one
    /// rotation and startRotation 10, a backflip stops once rotationAmount exceeds 310 and a
    /// forward flip once it exceeds 370.
    /// </summary>
    void UpdateFlip()
    {
        if (isFlipping)
        {
            float degreesLoss = 60;

            if(forwardFlipping)
                degreesLoss = 0;

            // Scaling by currentDelta makes backflipSpeed a rate in degrees per second,
            // independent of frame rate.
            float deltaRot = backflipSpeed * currentDelta;

            // The test runs before this frame's step is added, so the frame that passes the target
            // still rotates by deltaRot after StopFlip.
            if (rotationAmount - startRotation > ((numberOfBackflipRotations * 360) - degreesLoss))
            {
                StopFlip();
            }

            rotationAmount += deltaRot;

            if (forwardFlipping)
            {
                // Forward flips turn the opposite way about z from backflips, while rotationAmount
                // always counts up.
                theSkater.Rotate(0, 0, -deltaRot);
            }
            else
            {
                theSkater.Rotate(0, 0, deltaRot);   
            }
        }
    }

    /// <summary>
    /// On the first call this only arms lastFrameBeforeFinish and finishNextFrame and returns, so
    /// all the finishing work below happens on a later call.
    /// </summary>
    void OnReachedFinish()
    {
        if(!lastFrameBeforeFinish)
        {
            lastFrameBeforeFinish= true;
            finishNextFrame = true;
            return;
        }

        FinishFlurryEvents();

        finishedLevel = true;

        if(GlobalSettings.raceMode)
        {
            // The race counts as lost if ghost playback has already reached
            // GHOST_PLAYBACK_FINISHED, meaning the ghost got to the end first.
            if(currentGhostPlayback == GHOST_PLAYBACK_FINISHED)
            {
                wonRace = false;
                lostTheRace = true;
            }
            else
            {
                wonRace = true;
                lostTheRace = false;
            }

            // Rounds to steps of 1/finalTimerAccuracy. With an accuracy of 100, 12.3456 becomes
            // 1234.56, which rounds to 1235 and gives 12.35.
            displayTimeElapsed = Mathf.Round(timeElapsed * finalTimerAccuracy) / finalTimerAccuracy;

            // grab the ghost finish time to see if the player won or not
            float timeDiff = timeElapsed - GlobalSettings.ghostFinishTimeLoaded;

            // Flags are graded by the winning margin over the ghost's time. With a time to beat of
            // 2.0, a margin of 2.5 earns 3, 1.5 earns 2, 0.4 earns 1, and a loss earns 0. Level
            // numbers are 1-based, hence the -1 index.
            if(wonRace && Mathf.Abs(timeDiff) > GlobalSettings.raceTimesToBeat[GlobalSettings.levelSelectCurrentLevelNumber - 1])
            {
                flagCount = 3;
            }
            else if(wonRace && Mathf.Abs(timeDiff) > GlobalSettings.raceTimesToBeat[GlobalSettings.levelSelectCurrentLevelNumber - 1] / 2.0f)
            {
                flagCount = 2;
            }
            else if(wonRace)
            {
                flagCount = 1;
            }
            else
            {
                flagCount = 0;
            }

            // Only an improvement over prevFlagCount is stored and saved. Race credits are flagged
            // once totalFlags equals three for every race.
            if (flagCount > prevFlagCount)
            {   
                GlobalSettings.raceFlags[GlobalSettings.levelSelectCurrentLevelNumber - 1] = flagCount;
                GlobalSettings.SaveRaceFlags();

                if (GlobalSettings.totalFlags == GlobalSettings.numberOfRaces * 3)
                {
                    showRaceCredits = true;
                }
            }


            // update the score text
            popupTextScoreMesh.text = "" + displayTimeElapsed;
            popupTextScoreShadowMesh.text = "" + displayTimeElapsed;

            // pull up and old score if there was one
            float highScore = Mathf.Round(GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1] * finalTimerAccuracy) / finalTimerAccuracy;

            // A rounded best time of 99999 or more is shown as N/A instead of a number.
            if(highScore < 99999.0f)
            {
                popupTextHighScoreMesh.text = "" + highScore;
                popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;
            }
            else
            {
                popupTextHighScoreMesh.text = "N/A";
                popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;
            }

            // update the high score
            if(timeElapsed < GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1])
            {
                // The raw timeElapsed is compared against the best time, but the rounded
                // displayTimeElapsed is what gets stored.
                GlobalSettings.raceTimes[GlobalSettings.levelSelectCurrentLevelNumber - 1] = displayTimeElapsed;

                GlobalSettings.SaveRaceTimes();
            }
            
        }
        else
        {
            // The high score text is read here, before the save further down, so the panel shows
            // the previous best rather than this run's score.
            popupTextScoreMesh.text = "" + GlobalSettings.levelSelectCurrentScore;
            popupTextScoreShadowMesh.text = popupTextScoreMesh.text;

            // pull up and old score if there was one
            popupTextHighScoreMesh.text = "" + GlobalSettings.GetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber);
            popupTextHighScoreShadowMesh.text = popupTextHighScoreMesh.text;
        }

        // Auto mode resets only its buttons. Manual mode resets its buttons and the joystick as
        // well.
        if (GlobalSettings.levelSelectAutoMode)
        {
            ResetAutoModeButtons();
        }
        else
        {
            ResetManualModeButtons();
            ResetJoystick();
        }

        // keep track of the tokens for level passing
        if (GlobalSettings.levelSelectMode)
        {
            // Copied before levelSelectTokensCollectedLevel is banked and cleared below, because
            // the token achievement check reads this copy.
            GlobalSettings.levelSelectLastTokenCount = GlobalSettings.levelSelectTokensCollectedLevel;
        }

        // check for a high score and save it if needed
        if (!GlobalSettings.raceMode && GlobalSettings.levelSelectCurrentScore > GlobalSettings.GetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber) )
        {
            // The float score is truncated by the int cast when it is stored.
            GlobalSettings.SetHighScoreForLocationAndLevel(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, (int)GlobalSettings.levelSelectCurrentScore);
        }

        if(GlobalSettings.levelSelectMode && !GlobalSettings.raceMode)
        {   
            // Counts only the points earned in this level. With a start score of 1200 and a
            // current score of 2000, that is 800, checked against the table entry for this
            // location and level.
            int currLevelScore = (int)GlobalSettings.levelSelectCurrentScore - GlobalSettings.levelSelectLevelStartScore;
            int scoreToBeat = GlobalSettings.levelScoresToBeat[GlobalSettings.levelSelectCurrentLocationNumber - 1, GlobalSettings.levelSelectCurrentLevelNumber - 1];

            if (currLevelScore >= scoreToBeat)
            {
                GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_SCORE);
                achievedScore = true;
            }
        }

        // Stays 0 outside level select, so lastLevelOnlyScore and AddLevelScore below receive 0 in
        // that case.
        int currLevelScoreOnly = 0;
        if(GlobalSettings.levelSelectMode)
        {
            currLevelScoreOnly = (int)GlobalSettings.levelSelectCurrentScore - GlobalSettings.levelSelectLevelStartScore;
        }

        // Five or more tokens collected in this level earns the tokens achievement.
        if (GlobalSettings.levelSelectMode && !GlobalSettings.raceMode && GlobalSettings.levelSelectLastTokenCount >= 5)
        {
            GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_TOKENS);
            achievedTokens = true;
        }

        bool noTwitterUpdate = false;

        // up the user's life
        if (GlobalSettings.levelSelectMode)
        {
            // Finishing a level awards one life and banks this level's tokens into the total. The
            // checkpoint position is also zeroed, so the next level does not start from this
            // level's checkpoint.
            GlobalSettings.levelSelectNumberOfLives++;

            GlobalSettings.levelSelectTokensCollectedTotal += GlobalSettings.levelSelectTokensCollectedLevel;
            GlobalSettings.levelSelectTokensCollectedLevel = 0;

            // reset checkpoint positions
            GlobalSettings.levelSelectCurrentCheckpointXPos = 0.0f;
            GlobalSettings.levelSelectCurrentCheckpointYPos = 0.0f;

            GlobalSettings.SaveLevelSelectScore();
        }

        // see if the level achievement was obtained
        if(achievedLives && !GlobalSettings.raceMode && GlobalSettings.levelSelectMode)
        {
            // achievedLives is not set anywhere in this method, only read.
            GlobalSettings.AddLevelAchievement(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, GlobalSettings.ACHIEVE_TYPE_LIVES);
        }

        // All sounds are stopped first, so the ollie hit is the only sound playing at the finish.
        StopAllSounds();

        PlaySound(soundOllieHit);

        boosting = false;

        // The state switches to finished before the victory or loss trick runs. TrickFinished
        // clears the current trick before DoTrick starts the new one.
        currentGameState = GAME_STATE_LEVEL_FINISHED;

        TrickFinished();

        // The lite build leaves the race number out of the message.
        if (GlobalSettings.raceMode)
        {
            if (!GlobalSettings.liteMode)
            {
                if (wonRace)
                {
                    DoTrick(TRICK_VICTORY);
                    // The string overload of SetGuiLevelInfoText also blanks the smaller line, so
                    // the achievement lines appended later start from empty.
                    SetGuiLevelInfoText("RACE " + levelNumberAtStart + " WON!", string.Empty);
                }
                else
                {
                    DoTrick(TRICK_RACE_LOST);
                    SetGuiLevelInfoText("RACE " + levelNumberAtStart + " LOST!", string.Empty);
                }
            }
            else
            {
                if(wonRace)
                {
                    DoTrick(TRICK_VICTORY);
                    SetGuiLevelInfoText("RACE WON!", string.Empty);
                }
                else
                {
                    DoTrick(TRICK_RACE_LOST);
                    SetGuiLevelInfoText("RACE LOST!", string.Empty);
                }
            }
        }
        else
        {
            DoTrick(TRICK_VICTORY);
            // For non-race finishes this text is replaced just below by a message that names the
            // level.
            SetGuiLevelInfoText("LEVEL COMPLETE!", string.Empty);
        }
        
        ShowGUIPart(levelInfoText.transform);
        ShowGUIPart(levelInfoShadowText.transform);

        ShowGUIPart(levelInfoSmallerText.transform);
        ShowGUIPart(levelInfoSmallerShadowText.transform);


        if (!GlobalSettings.raceMode)
        {
            if (!GlobalSettings.liteMode)
            {
                SetGuiLevelInfoText("LEVEL " + locationNumberAtStart + "-" + levelNumberAtStart + " COMPLETE!", string.Empty);
            }
            else
            {
                // Lite mode numbers levels straight through. With 5 levels per location, location
                // 2 level 3 gives (2-1)*5+3 = 8.
                int actualLevelNum = (locationNumberAtStart - 1) * GlobalSettings.numberOfLevelsPerLocation_LITE + levelNumberAtStart;
                
                SetGuiLevelInfoText("LEVEL " + actualLevelNum + " COMPLETE!", string.Empty);
            }   
        }

        // Finishing the last level of the last location triggers the credits.
        if( !GlobalSettings.raceMode && levelNumberAtStart == GlobalSettings.numberOfLevelsPerLocation && locationNumberAtStart == GlobalSettings.numberOfLocations )
        {
            showCredits = true;
        }

        if(!noTwitterUpdate)
        {
            // The share message names the location and level as location-level and is cut to 140
            // characters further down.
            GlobalSettings.twitterMessage = "I just finished level " + locationNumberAtStart + "-" + levelNumberAtStart + " of the game Stick Rider http://game.example/getit ";
        }

        int twitterAchievementCount = 0;

        string twitterAchievementStr = string.Empty;

        // Each achievement appends its own line to the smaller text. The achievement sound plays
        // only for the first one reached, and later names are added with a leading comma.
        if (achievedScore && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("HIGH SCORE ACHIEVEMENT!\n", true);
            
            if (twitterAchievementCount == 0)
            {
                PlaySound(soundAchievement);
            }

            // The lastPlay flags are set only when the alreadyHad values are false, marking an
            // achievement that is new on this play.
            if (!alreadyHadScore)
            {
                GlobalSettings.lastPlayGotScoreAchievement = true;
            }

            twitterAchievementStr += "Score";
            twitterAchievementCount++;
        }

        if (achievedTokens && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("ALL TOKENS ACHIEVEMENT!\n", true);

            if (twitterAchievementCount == 0)
            {
                PlaySound(soundAchievement);
                twitterAchievementStr += "Tokens";
            }
            else
            {
                twitterAchievementStr += ",Tokens";
            }

            if (!alreadyHadTokens)
            {
                GlobalSettings.lastPlayGotTokensAchievement = true;
            }

            twitterAchievementCount++;
        }

        if (achievedLives && !GlobalSettings.raceMode)
        {
            SetGuiLevelInfoSubText("NO SLAMS ACHIEVEMENT!\n", true);
            if (twitterAchievementCount == 0)
            {
                PlaySound(soundAchievement);
                twitterAchievementStr += "No Slams";
            }
            else
            {
                twitterAchievementStr += ",No Slams";
            }

            if (!alreadyHadLives)
            {
                GlobalSettings.lastPlayGotLivesAchievement = true;
            }

            twitterAchievementCount++;
        }

        if (twitterAchievementCount > 0)
        {
            // Wraps the collected names with a leading space. Tokens plus no slams gives "
            // (Tokens,No Slams)".
            twitterAchievementStr = " (" + twitterAchievementStr + ")";
        }

        // store it away for a general score check (across all location and group achievements)
        if (!GlobalSettings.raceMode)
        {

            // Race finishes skip this bookkeeping, so they add no level score and no achievement
            // count.
            GlobalSettings.lastLevelOnlyScore = currLevelScoreOnly;
            // save the last play's score (for purposes of total all time score)
            GlobalSettings.AddLevelScore(GlobalSettings.levelSelectCurrentLocationNumber, GlobalSettings.levelSelectCurrentLevelNumber, currLevelScoreOnly);

            GlobalSettings.SaveAchievements();
            GlobalSettings.SaveLevelScores();

            GlobalSettings.lastPlayAchievementCount = twitterAchievementCount;

        }

        // Any message longer than 140 characters is cut down to its first 140.
        if(GlobalSettings.twitterMessage.Length > 140)
        {
            GlobalSettings.twitterMessage = GlobalSettings.twitterMessage.Substring(0, 140);
        }

        // Only the full build calls SynchAchievements after the level move.
        if (GlobalSettings.liteMode)
        {
            MoveNextLevelLITE();
        }
        else
        {
            MoveNextLevel();
            GlobalSettings.SynchAchievements();
        }

        // The location number is saved as the menu panel for levels and racePanelNumber for races.
        // ResetLevelSelectLevelValues runs last, after everything above has read the current level
        // values.
        if (GlobalSettings.levelSelectMode)
        {
            GlobalSettings.levelSelectTokensCollectedLevel = 0;
            GlobalSettings.SaveLevelSelectUserData();

            if (!GlobalSettings.raceMode)
            {
                GlobalSettings.SaveMenuCurrentPanel(GlobalSettings.levelSelectCurrentLocationNumber);
            }
            else
            {
                GlobalSettings.SaveMenuCurrentPanel(GlobalSettings.racePanelNumber);
            }

            GlobalSettings.ResetLevelSelectLevelValues();
        }
    }

    /// <summary>
    /// Resets the score, lives (back to initNumberOfLives) and this level's tokens, and saves all
    /// three. UpdateGameOver then handles the delay before the menu.
    /// </summary>
    void OnGameOver()
    {
        currentGameState = GAME_STATE_GAME_OVER;
        SetGuiLevelInfoText("GAME OVER!", string.Empty);
        ShowGUIPart(levelInfoText.transform);
        ShowGUIPart(levelInfoShadowText.transform);

        GlobalSettings.levelSelectCurrentScore = 0;
        GlobalSettings.levelSelectNumberOfLives = GlobalSettings.initNumberOfLives;
        GlobalSettings.levelSelectTokensCollectedLevel = 0;      
        GlobalSettings.SaveLevelSelectUserData();
        GlobalSettings.SaveLevelSelectUserLives();
        GlobalSettings.SaveLevelSelectScore();
    }

    /// <summary>
    /// Counts up from whatever gameOverTimer holds and does not reset it, so once gameOverDelay is
    /// passed every call shows the game over menu.
    /// </summary>
    void UpdateGameOver()
    {
        gameOverTimer += currentDelta;

        if(gameOverTimer > gameOverDelay)
        {
			ShowEndgameMenu(MENU_GAME_OVER);
        }
    }

    /// <summary>
    /// The shadow text is kept identical to the main text, either by appending the same string or
    /// by replacing both.
    /// </summary>
    void SetGuiLevelInfoSubText(string subText, bool append)
    {
        if(append)
        {
            levelInfoSmallerText.text = levelInfoSmallerText.text + subText;
            levelInfoSmallerShadowText.text = levelInfoSmallerShadowText.text + subText;
        }
        else
        {
            levelInfoSmallerText.text = subText;
            levelInfoSmallerShadowText.text = subText;
        }
    }

    /// <summary>
    /// This string-argument overload sets both lines, main and smaller, each with its shadow.
    /// </summary>
    void SetGuiLevelInfoText(string theText, string subText)
    {
        levelInfoText.text = theText;
        levelInfoShadowText.text = theText;
        levelInfoSmallerText.text = subText;
        levelInfoSmallerShadowText.text = subText;
    }

    /// <summary>
    /// This bool overload changes only the main line and its shadow, leaving the smaller line as it
    /// is.
    /// </summary>
    void SetGuiLevelInfoText(string theText, bool append)
    {
        if(append)
        {
            levelInfoText.text = levelInfoText.text + theText;
            levelInfoShadowText.text = levelInfoShadowText.text + theText;
        }
        else
        {
            levelInfoText.text = theText;
            levelInfoShadowText.text = theText;
        }
    }

    /// <summary>
    /// Any value not handled here produces "unknown" followed by the number, so 7 gives "unknown7".
    /// </summary>
    string GetMoveTypeDesc(int moveType)
    {
        string desc = string.Empty;

        if(moveType == MOVE_ROLLING)
        {
            desc = "rolling";
        }
        else if(moveType == MOVE_JUMPING)
        {
            desc = "jumping";
        }
        else if(moveType == MOVE_FALLING)
        {
            desc = "falling";
        }
        else if(moveType == MOVE_GRINDING)
        {
            desc = "grinding";
        }
        else if(moveType == MOVE_SLAMMING)
        {
            desc = "slamming";
        }
        else
        {
            desc = "unknown" + moveType;
        }

        return desc;
    }

    /// <summary>
    /// The order matters: forces and slope first change moveVector, then the speed limits apply,
    /// then the position moves, and finally the jump or fall transitions are decided from the
    /// resulting y and collisionLock. Standing still skips all of it, including the roll sound
    /// pitch.
    /// </summary>
    void UpdateMovement()
    {
        if(standingStill)
        {
            return;
        }

        if (currentMoveType == MOVE_GRINDING)   
        {
            // Only real inclines are remembered. A slope of 0 or Tile.flatTileAngle leaves
            // lastCollisionSlope unchanged.
            if(currTile.GetSlopeAtCollisionPoint(collisionPoint) != 0 && currTile.GetSlopeAtCollisionPoint(collisionPoint) != Tile.flatTileAngle)
            {
                lastCollisionSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            }

            // SUBTRACT FRICTION
            moveVector.x -= frictionGrind * 0.5f * currentDelta;
        }
    
        if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING)
        {
            // Leaving the ground cancels the boost and drops a push or pedal pose back to the
            // rolling frame.
            forwardBoost = false; 

            if(currentTrick == TRICK_PUSH || currentTrick == TRICK_PEDAL)
            {
                SetSkaterFrame(rollingFrame);
                currentTrick = TRICK_NONE;
            }
 
        }

        if (forwardBoost)
        {
            // The boost accelerates at forwardBoostApplySpeed until x reaches forwardBoostAmount,
            // and then switches itself off.
            if (moveVector.x < forwardBoostAmount)
            {
                moveVector.x += currentDelta * forwardBoostApplySpeed;
            }
            else
            {
                forwardBoost = false;
            }
        }

        if (currentMoveType == MOVE_ROLLING)
        {
            // SUBTRACT FRICTION
            moveVector.x -= frictionRolling * currentDelta;
        }

        if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING)
        {
            // fall with gravity if there is no tile under the skater  
            moveVector.y -= gravityForce * currentDelta;
        }

        // Slamming replaces both components outright. The speed limits below still apply to the x
        // value of 30.
        if (currentMoveType == MOVE_SLAMMING)
        {
            moveVector.y = slammingYSuck;
            moveVector.x = 30;
        }

        if (currentMoveType != MOVE_JUMPING && currentMoveType != MOVE_SLAMMING)
        {
            // Only while the skater is held to a tile does the slope set the speed and make y
            // follow the surface.
            if (collisionLock)
            {
                if (currTile != null)
                {
                    if (currTile.GetSlopeAtCollisionPoint(collisionPoint) != 0 && currTile.GetSlopeAtCollisionPoint(collisionPoint) != Tile.flatTileAngle)
                    {
                        lastCollisionSlope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
                    }
                    
                    float slopeValue = currTile.GetSlopeAtCollisionPoint(collisionPoint);

                    if (slopeValue != 0)
                    {
                        // Slopes between -5 and 5 count as flat and set y to 0. A slope of exactly
                        // 0 leaves y unchanged.
                        if (slopeValue > 5.0f)
                        {
                            // we are going downhill
                            float angleValue = (90 / 2) / slopeValue;

                            // Here y = -x*slope/45. At a slope of 30 and an x of 9, angleValue is
                            // 1.5 and y becomes -6, so the skater follows the incline.
                            moveVector.x += downSlopeSpeedGain * (slopeValue / 45.0f) * currentDelta;
                            moveVector.y = moveVector.x / -angleValue;
                        }
                        else if (slopeValue < -5.0f)
                        {
                            // we are going uphill
                            float angleValue = (90 / 2) / slopeValue;
                            // Uphill the slope is negative, so slope/45 is negative and the change
                            // to x takes the opposite sign from upSlopeSpeedLoss.
                            moveVector.x += upSlopeSpeedLoss * (slopeValue / 45.0f) * currentDelta;
                            moveVector.y = moveVector.x / -angleValue;
                        }
                        else
                        {
                            moveVector.y = 0;
                        }
                    }
                }
            }
        }

        // Jumping and falling skip the minimum and maximum speed limits. Every other move type is
        // clamped into that range.
        if (currentMoveType == MOVE_JUMPING)
        {
            // don't apply parabolic slowdown on the way up
        }
        else if (currentMoveType == MOVE_FALLING)
        {
            // While falling, x changes by y*fallingParabolicSlowdown per second and is never
            // allowed below 0.
            float fallLoss = moveVector.y * fallingParabolicSlowdown;

            // tapering off the speed using  a parabolic, like gravity
            moveVector.x -= fallLoss * currentDelta;


            if (moveVector.x < 0)
            {
                moveVector.x = 0;
            }
        }
        else if (moveVector.x < minimumSpeed)
        {
            moveVector.x = minimumSpeed;
        }
        else if (moveVector.x > maximumSpeed)
        {
            moveVector.x = maximumSpeed;
        }

        // maxFallingSpeed is a lower limit on y, capping how fast the skater can move downward.
        if (moveVector.y < maxFallingSpeed)
        {
            moveVector.y = maxFallingSpeed;
        }

        // Every component moves by velocity times currentDelta, and z follows moveVector.z as
        // well.
        theSkater.position = new Vector3(theSkater.position.x + (moveVector.x * currentDelta), theSkater.position.y + (moveVector.y * currentDelta), theSkater.position.z + (moveVector.z * currentDelta));

        // queue up the jumps requested for this frame so they start moving up next frame 
        if (currentMoveType != MOVE_SLAMMING)
        {
            // With no tile contact, upward motion starts a jump unless one is already under way,
            // and downward motion starts a fall only from states outside falling, rolling and
            // grinding.
            if (moveVector.y > 0 && collisionLock == false)
            {
                if (currentMoveType != MOVE_JUMPING)
                {
                    OnJumpStart(true);
                }
            }
            else if (moveVector.y < 0 && collisionLock == false)
            {
                if (currentMoveType != MOVE_FALLING && currentMoveType != MOVE_ROLLING && currentMoveType != MOVE_GRINDING)
                {
                    OnFallStart();
                }
            }
            else if (collisionLock == false && currentMoveType == MOVE_ROLLING)
            {
                // Catches a rolling skater who has lost contact while y is exactly zero.
                OnFallStart();
            }
        }

        UpdateRollSoundPitch();
    }

    /// <summary>
    /// Restarts looping sounds that stopped on their own, with each loop chosen by move type. The
    /// other loops are stopped first, and the freehub loop is skipped when useSkater is set.
    /// </summary>
    void CheckForSoundDropouts()
    {
        if (currentMoveType == MOVE_ROLLING)
        {
            if (soundRolling.GetComponent<AudioSource>().isPlaying == false)
            {
                StopAllLoopingSounds();
                PlaySound(soundRolling);
            }
            if (soundFreeHub.GetComponent<AudioSource>().isPlaying == false && currentTrick != TRICK_PEDAL && !GlobalSettings.useSkater)
            {
                PlaySound(soundFreeHub);
            }
        }
        else if (currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING)
        {
            // chances are we skipped a frame, so start it up again
            if (soundFreeHub.GetComponent<AudioSource>().isPlaying == false)
            {
                StopAllLoopingSounds();

                if (!GlobalSettings.useSkater)
                {
                    PlaySound(soundFreeHub);
                }
            }
        }
        else if (currentMoveType == MOVE_GRINDING)
        {
            // useLedgeSoundOnRails makes rails use the ledge grind sound as well. currTile must be
            // set while grinding.
            if (currTile.IsLedge(theSkater) || useLedgeSoundOnRails)
            {
                if (soundLedgeGrind.GetComponent<AudioSource>().isPlaying == false)
                {
                    StopAllLoopingSounds();
                    PlaySound(soundLedgeGrind);

                    // mod the freehub in case it wasn't on so we can do that "rip through the air" thing
                    if (!GlobalSettings.useSkater)
                    {
                        PlaySound(soundFreeHub);
                    }
                }
            }
            else if (soundRailGrind.GetComponent<AudioSource>().isPlaying == false)
            {
                StopAllLoopingSounds();
                PlaySound(soundRailGrind);

                // mod the freehub in case it wasn't on so we can do that "rip through the air" thing
                if (!GlobalSettings.useSkater)
                {
                    PlaySound(soundFreeHub);
                }
            }

        }
    }

    /// <summary>
    /// Parallax: the camera's progress through the level is turned into fractions, and the layer is
    /// offset between its start and end values. With a level 100 wide and the camera 25 past its
    /// start, the fraction is 0.25. With a midLayer range from 0 to -8, the offset is then -2.
    /// </summary>
    void UpdateMidgroundLayerPosition()
    {

        mainCamStartX = cameraStartPos.x;
        mainCamStartY = cameraStartPos.y;
        mainCamEndX = cameraStartPos.x + (tileWidth * maxTilesWide);
        mainCamEndY = cameraStartPos.y - (tileWidth * maxTilesHigh);

        // The y fraction is negated because the level extends downward from cameraStartPos.
        mainCamFractionX = (mainCamera.position.x - cameraStartPos.x) / (tileWidth * maxTilesWide);
        mainCamFractionY = ((mainCamera.position.y - cameraStartPos.y) / (tileWidth * maxTilesHigh)) * -1.0f;

        newLayerXPos = ((midLayerEndX - midLayerStartX) * mainCamFractionX) + midLayerStartX;
        newLayerYPos = ((midLayerEndY - midLayerStartY) * mainCamFractionY) + midLayerStartY;

        // The layer rides along with the camera plus the offset and keeps its own z.
        midgroundLayer.position = new Vector3(mainCamera.position.x + newLayerXPos, mainCamera.position.y + newLayerYPos, midgroundLayer.position.z);
        
    }

    // get rid of all checkpoints in the array that the skater has already gone past (and has already obtained)
    void DeleteAllPriorCheckpointsInclusive()
    {
        // The saved checkpoint position is converted to tile coordinates so it can be compared
        // with the stored checkpoints. After the reset on finish it is 0, which removes every
        // checkpoint with x of 0 or less.
        Vector2 tileCoords = new Vector2(GlobalSettings.levelSelectCurrentCheckpointXPos / GlobalSettings.tileWidth, GlobalSettings.levelSelectCurrentCheckpointYPos / GlobalSettings.tileHeight);

        ArrayList toDelete = new ArrayList();

        // Matches are collected first and removed afterwards, because removing inside this index
        // loop would shift the indexes still to be visited.
        for (int i = 0; i < levelSetupScript.checkPoints.Count; i++)
        {
            Vector2 theCheckpoint = (Vector2)levelSetupScript.checkPoints[i];

            if(tileCoords.x >= theCheckpoint.x)
            {
                toDelete.Add(theCheckpoint);
            }
        }

        // Each entry removes one matching Vector2 by value, so duplicate checkpoints were
        // collected twice and are both removed.
        foreach(Vector2 checkpointToDelete in toDelete)
        {
            levelSetupScript.checkPoints.Remove(checkpointToDelete);
        }

        toDelete.Clear();
    }

    void UpdateIngameMenu()
    {
    }

}
