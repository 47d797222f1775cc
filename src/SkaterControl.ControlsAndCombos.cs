/*
 * Turns player input into tricks and turns tricks into combo scores and on-screen text. Each frame
 * UpdateControls reads the on-screen touch buttons in auto mode or the joystick otherwise, plus
 * optional keyboard keys, and starts tricks through DoTrick. Each trick passes through
 * AddTrickToCombo, which scores the trick before it. EndTrickCombo scores the last one and hands
 * the total to AddCurrentComboScore for multipliers, repeat penalties and extra lives. The combo
 * state (currentComboList, currentComboScore, currentScoringTrick, inTrickCombo, the filler slot
 * and the hang timer) is shared by these methods and cleared by both CancelCombo and
 * FlushDisplayTricks; the file also holds the star rating, race timer and slope lookup.
 */
using UnityEngine;
using System.Collections;

public partial class SkaterControl : MonoBehaviour {
    /// <summary>
    /// Picks a random trick for auto mode. It uses the flat list for the current rider type, or the
    /// jump list when CanDoBigJumpTrick allows one. It sets up any flip before starting the trick,
    /// then records the trick so the next pick can avoid it.
    /// </summary>
    private void DoRandomTrick() {
        // A trick breaks the grind run, so the grind repeat record is cleared.
        lastRandomGrind = -1;
        int trick = 0;
        if(GlobalSettings.useSkater){
            trick = randomSkaterFlatTricks[Random.Range(0, randomSkaterFlatTricks.Length)];
        }
        else{
            trick = randomBmxFlatTricks[Random.Range(0, randomBmxFlatTricks.Length)];
        }
        bool bigTrick = false;
        // A jump pick is final: the loop below exits on its first pass, so jump tricks get no
        // nollie swap and no repeat check.
        if(CanDoBigJumpTrick()){
            if(GlobalSettings.useSkater){
                trick = randomSkaterJumpTricks[Random.Range(0, randomSkaterJumpTricks.Length)];
            }
            else{
                trick = randomBmxJumpTricks[Random.Range(0, randomBmxJumpTricks.Length)];
            }
            bigTrick = true;
        }
        // Up to ten draws are tried to avoid repeating lastRandomTrick. The redraw at the end of
        // the tenth pass is kept unchecked, so a repeat is still possible when the flat list is
        // small or holds one trick.
        for(int i = 0; i < 10; i++){
            if(bigTrick){
                break;
            }
            if(GlobalSettings.useSkater){
                // Leaving a nose-side grind (noseslide, nose blunt, krooks) swaps each regular
                // flat trick for its nollie form. Leaving a tail or centre grind (smith, five-o,
                // backlip, darkslide) swaps nollie forms back to regular ones. Example: after a
                // noseslide, a drawn kickflip becomes a nollieflip. The swap runs again on every
                // redraw.
                if(currentTrick == TRICK_NOSESLIDE ||
                   currentTrick == TRICK_NOSE_BLUNT ||
                   currentTrick == TRICK_KROOKS){
                    if(trick == TRICK_KICKFLIP){
                        trick = TRICK_NOLLIEFLIP;
                    }
                    else if(trick == TRICK_POPSHUV){
                        trick = TRICK_NOLLIE_POPSHUV;
                    }
                    else if(trick == TRICK_360_KICKFLIP){
                        trick = TRICK_NOLLIE_360_KICKFLIP;
                    }
                    else if(trick == TRICK_360_OLLIE){
                        trick = TRICK_NOLLIE_360_OLLIE;
                    }
                    else if(trick == TRICK_OLLIE){
                        trick = TRICK_NOLLIE;
                    }
                }
                else if(currentTrick == TRICK_SMITH_GRIND ||
                        currentTrick == TRICK_FIVE_O ||
                        currentTrick == TRICK_BACKLIP ||
                        currentTrick == TRICK_DARKSLIDE){
                    if(trick == TRICK_NOLLIEFLIP){
                        trick = TRICK_KICKFLIP;
                    }
                    else if(trick == TRICK_NOLLIE_POPSHUV){
                        trick = TRICK_POPSHUV;
                    }
                    else if(trick == TRICK_NOLLIE_360_KICKFLIP){
                        trick = TRICK_360_KICKFLIP;
                    }
                    else if(trick == TRICK_NOLLIE_360_OLLIE){
                        trick = TRICK_360_OLLIE;
                    }
                    else if(trick == TRICK_NOLLIE){
                        trick = TRICK_OLLIE;
                    }
                }
            }
            // The swapped trick is compared, so a kickflip turned into a nollieflip counts as a
            // repeat only if the last trick was a nollieflip.
            if(trick != lastRandomTrick){
                break;
            }
            // Redraws from the flat list only, even when the loop began with a flat pick made
            // after a failed jump check.
            if(GlobalSettings.useSkater){
                trick = randomSkaterFlatTricks[Random.Range(0, randomSkaterFlatTricks.Length)];
            }
            else{
                trick = randomBmxFlatTricks[Random.Range(0, randomBmxFlatTricks.Length)];
            }
        }
        // numberOfBackflipRotations must be set before StartFlip: two turns for the double
        // backflip, one for the single flips, and true only for the front flip. Other tricks start
        // no flip.
        if(trick == TRICK_DOUBLE_BACKFLIP){
            numberOfBackflipRotations = 2;
            StartFlip(false);
        }
        else if(trick == TRICK_BACKFLIP ||
                trick == TRICK_SKATER_BACKFLIP ||
                trick == TRICK_NOHANDS_FLIP){
            numberOfBackflipRotations = 1;
            StartFlip(false);
        }
        else if(trick == TRICK_FRONTFLIP){
            numberOfBackflipRotations = 1;
            StartFlip(true);
        }
        // lastRandomTrick is set after DoTrick, so the repeat check in the next call sees this
        // trick.
        DoTrick(trick);
        lastRandomTrick = trick;
    }

    /// <summary>
    /// Picks a random grind for the current rider type, with no repeat check.
    /// </summary>
    private void DoRandomGrind() {
        // Clearing the last flat trick lets the first flat trick after this grind be any trick
        // from the list.
        lastRandomTrick = -1;
        if(GlobalSettings.useSkater){
            DoTrick(randomSkaterGrindTricks[Random.Range(0, randomSkaterGrindTricks.Length)]);
        }
        else{
            DoTrick(randomBmxGrindTricks[Random.Range(0, randomBmxGrindTricks.Length)]);
        }
    }

    /// <summary>
    /// Puts both auto-mode buttons back in their raised look, only when controls are shown.
    /// </summary>
    private void ResetAutoModeButtons() {
        if(GlobalSettings.showControls){
            ShowGUIPart(GUI_buttonTrickUpTransform);
            HideGUIPart(GUI_buttonTrickDownTransform);
            ShowGUIPart(GUI_buttonPushUpTransform);
            HideGUIPart(GUI_buttonPushDownTransform);
        }
    }

    /// <summary>
    /// Handles the auto-mode touch buttons. Push and trick presses stay shown as pressed for
    /// buttonDownDelay seconds, and their flags are cleared when that time runs out. New touches in
    /// the push or swipe areas start pushes, random tricks or random grinds.
    /// </summary>
    private void UpdateAutoModeButtons() {
        float wx = 0;
        float wy = 0;
        // The pressed state ends on the timer, not on finger release. Releasing only restores the
        // button image further down, and the flag stays set until the delay passes.
        if(trickButtonDown){
            trickButtonDownTimer += Time.deltaTime;
            if(trickButtonDownTimer > buttonDownDelay){
                trickButtonDown = false;
                trickButtonDownTimer = 0.0f;
                if(GlobalSettings.showControls){
                    ShowGUIPart(GUI_buttonTrickUpTransform);
                    HideGUIPart(GUI_buttonTrickDownTransform);
                }
                trickButtonTouchID = -1;
            }
        }
        if(pushButtonDown){
            pushButtonDownTimer += Time.deltaTime;
            if(pushButtonDownTimer > buttonDownDelay){
                pushButtonDown = false;
                pushButtonDownTimer = 0.0f;
                if(GlobalSettings.showControls){
                    ShowGUIPart(GUI_buttonPushUpTransform);
                    HideGUIPart(GUI_buttonPushDownTransform);
                }
                pushButtonTouchID = -1;
            }
        }
        // Each touch is handled on its own, so two fingers can push and trick in the same frame.
        if(Input.touchCount > 0){
            for(int i = 0; i < Input.touchCount; i++){
                Touch touch = Input.GetTouch(i);
                wx = touch.position.x;
                wy = touch.position.y;
                if(touch.phase == TouchPhase.Began){
                    // A touch on pause opens the menu and returns at once, so the remaining
                    // touches of this frame are not processed.
                    if(CheckButtonHit(GUI_pauseTransform, touch.position)){
                        ShowEndgameMenu(MENU_PAUSE);
                        return;
                    }
                    // Pushing is allowed only when a first-level trick is possible and the rider
                    // is not grinding.
                    if(IsPushArea(new Vector2(wx, wy)) && CanDoFirstLevelTrick() && currentMoveType != MOVE_GRINDING){
                        // A new push or pedal starts only while rolling and not already pushing or
                        // pedalling. The button is shown pressed and tied to this finger even when
                        // the rider is not rolling and nothing starts.
                        if(currentTrick != TRICK_PEDAL && currentTrick != TRICK_PUSH){
                            if(GlobalSettings.useSkater){
                                if(currentMoveType == MOVE_ROLLING){
                                    DoTrick(TRICK_PUSH);
                                }
                            }
                            else{
                                if(currentMoveType == MOVE_ROLLING){
                                    DoTrick(TRICK_PEDAL);
                                }
                            }
                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;
                            if(GlobalSettings.showControls){
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                            pushButtonTouchID = touch.fingerId;
                        }
                        else{
                            // While already pushing or pedalling, the press is stored in
                            // pushButtonCached instead of starting a second push. The finger id is
                            // not recorded here, so releasing this finger leaves the button image
                            // as it is until the timer runs out.
                            pushButtonCached = true;
                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;
                            if(GlobalSettings.showControls){
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                        }
                    }
                    // The swipe area is checked separately from the push area, so one touch lying
                    // in both starts a push and a trick. Whether the rider can do a first-level
                    // trick decides between an air trick and a grind.
                    if(IsSwipeArea(new Vector2(wx, wy))){
                        if(CanDoFirstLevelTrick()){
                            DoRandomTrick();
                            trickButtonDownTimer = 0.0f;
                            trickButtonDown = true;
                            if(GlobalSettings.showControls){
                                HideGUIPart(GUI_buttonTrickUpTransform);
                                ShowGUIPart(GUI_buttonTrickDownTransform);
                            }
                            trickButtonTouchID = touch.fingerId;
                        }
                        else{
                            DoRandomGrind();
                            trickButtonDownTimer = 0.0f;
                            trickButtonDown = true;
                            if(GlobalSettings.showControls){
                                HideGUIPart(GUI_buttonTrickUpTransform);
                                ShowGUIPart(GUI_buttonTrickDownTransform);
                            }
                            trickButtonTouchID = touch.fingerId;
                        }
                    }
                }
                else if(touch.phase == TouchPhase.Ended ||
                        touch.phase == TouchPhase.Canceled){
                    // Release matches fingers only by id. A finger whose id was not recorded, or
                    // was reset to -1 by the timer, changes nothing.
                    if(touch.fingerId == trickButtonTouchID){
                        if(GlobalSettings.showControls){
                            ShowGUIPart(GUI_buttonTrickUpTransform);
                            HideGUIPart(GUI_buttonTrickDownTransform);
                        }
                    }
                    else if(touch.fingerId == pushButtonTouchID){
                        if(GlobalSettings.showControls){
                            ShowGUIPart(GUI_buttonPushUpTransform);
                            HideGUIPart(GUI_buttonPushDownTransform);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the input handling for one frame. The push-button timer is advanced even while
    /// slamming. Slamming then blocks all other input, and the mode picks touch buttons or joystick
    /// before the keyboard is read.
    /// </summary>
    private void UpdateControls() {
        if(pushButtonDown){
            pushButtonDownTimer += Time.deltaTime;
            if(pushButtonDownTimer > buttonDownDelay){
                pushButtonDown = false;
                pushButtonDownTimer = 0.0f;
                if(GlobalSettings.showControls){
                    ShowGUIPart(GUI_buttonPushUpTransform);
                    HideGUIPart(GUI_buttonPushDownTransform);
                }
                pushButtonTouchID = -1;
            }
        }
        // While slamming, no touch, joystick or key input is read.
        if(currentMoveType == MOVE_SLAMMING){
            return;
        }
        if(GlobalSettings.levelSelectAutoMode){
            UpdateAutoModeButtons();
        }
        else{
            UpdateJoystick();
        }
        // Keyboard input is read only when keysEnabled is set, and after the touch or joystick
        // handling of the same frame.
        if(keysEnabled) {
            if(Input.GetKeyDown(KeyCode.M)){
                ShowEndgameMenu(MENU_PAUSE);
                return;
            }
            // O halves and P doubles Time.timeScale for every time-scaled system. Example: two
            // presses of O from 1 give 0.25.
            if(Input.GetKeyDown(KeyCode.O)){
                Time.timeScale *= 0.5f;
            }
            if(Input.GetKeyDown(KeyCode.P)){
                Time.timeScale *= 2.0f;
            }
            // A does a random trick or grind in auto mode. Otherwise it does a single backflip in
            // the air, or the basic grind for the rider type (50-50 for the skater, peg for BMX).
            // The backflip here calls StartFlip without setting numberOfBackflipRotations, so the
            // last value set is used.
            if(Input.GetKeyDown(KeyCode.A)){
                debugACount++;

                if(CanDoFirstLevelTrick()){
                    if(GlobalSettings.levelSelectAutoMode){
                        DoRandomTrick();
                        trickButtonDown = true;
                        if(GlobalSettings.showControls){
                            HideGUIPart(GUI_buttonTrickUpTransform);
                            ShowGUIPart(GUI_buttonTrickDownTransform);
                        }
                    }
                    else{
                        StartFlip(false);
                        DoTrick(TRICK_BACKFLIP);
                    }
                }
                else{                   
                    if(GlobalSettings.levelSelectAutoMode){
                        DoRandomGrind();
                        trickButtonDown = true;
                        if(GlobalSettings.showControls){
                            HideGUIPart(GUI_buttonTrickUpTransform);
                            ShowGUIPart(GUI_buttonTrickDownTransform);
                        }
                    }
                    else{
                        if(GlobalSettings.useSkater){
                            DoTrick(TRICK_5050_GRIND);
                        }
                        else{
                            DoTrick(TRICK_PEG_GRIND);
                        }
                    }
                }
            }
            // D does a double backflip in the air in every mode, setting two rotations before
            // StartFlip. On a grind it behaves like A.
            if(Input.GetKeyDown(KeyCode.D)){
                debugACount++;

                if(CanDoFirstLevelTrick()){
                    numberOfBackflipRotations = 2;
                    StartFlip(false);
                    DoTrick(TRICK_DOUBLE_BACKFLIP);
                }
                else{
                    if(GlobalSettings.levelSelectAutoMode){
                        DoRandomGrind();
                        trickButtonDown = true;
                        if(GlobalSettings.showControls){
                            HideGUIPart(GUI_buttonTrickUpTransform);
                            ShowGUIPart(GUI_buttonTrickDownTransform);
                        }
                    }
                    else{
                        if(GlobalSettings.useSkater){
                            DoTrick(TRICK_5050_GRIND);
                        }
                        else{
                            DoTrick(TRICK_PEG_GRIND);
                        }
                    }
                }
            }
            // S mirrors the touch push area with the same rules. The fresh-push branch does not
            // reset pushButtonDownTimer, while the cached branch does.
            if(Input.GetKeyDown(KeyCode.S) &&
               CanDoFirstLevelTrick() &&
               currentMoveType != MOVE_GRINDING){
                if(currentTrick != TRICK_PEDAL && currentTrick != TRICK_PUSH){
                    if(GlobalSettings.useSkater){
                        if(currentMoveType == MOVE_ROLLING){
                            DoTrick(TRICK_PUSH);
                        }
                    }
                    else{
                        if(currentMoveType == MOVE_ROLLING){
                            DoTrick(TRICK_PEDAL);
                        }
                    }
                    pushButtonDown = true;
                    if(GlobalSettings.showControls){
                        HideGUIPart(GUI_buttonPushUpTransform);
                        ShowGUIPart(GUI_buttonPushDownTransform);
                    }
                }
                else{
                    // As with touch, pressing while already pushing only stores the press and
                    // shows the button as pressed.
                    pushButtonCached = true;
                    pushButtonDownTimer = 0.0f;
                    pushButtonDown = true;
                    if(GlobalSettings.showControls){
                        HideGUIPart(GUI_buttonPushUpTransform);
                        ShowGUIPart(GUI_buttonPushDownTransform);
                    }
                }
            }
            // Arrow keys are checked with else-if, so at most one arrow trick starts per frame.
            // Each arrow gives one air trick and one grind. The grind is skipped if it is already
            // the current trick, which keeps a held grind from restarting. Outside auto mode, the
            // joystick is moved to the matching direction.
            if(Input.GetKeyDown(KeyCode.LeftArrow)){
                if(CanDoFirstLevelTrick()){
                    DoTrick(TRICK_360_JUMP);
                    if(!GlobalSettings.levelSelectAutoMode){
                        SetJoystickPosition(JOY_EAST);
                    }
                }
                else{
                    if(currentTrick != TRICK_ICEPICK){
                        DoTrick(TRICK_ICEPICK);
                        if(!GlobalSettings.levelSelectAutoMode){
                            SetJoystickPosition(JOY_WEST);
                        }
                    }
                }
            }
            else if(Input.GetKeyDown(KeyCode.RightArrow)){
                if(CanDoFirstLevelTrick()){
                    DoTrick(TRICK_TAILWHIP);
                    if(!GlobalSettings.levelSelectAutoMode){
                        SetJoystickPosition(JOY_SOUTH_EAST);
                    }
                }
                else{
                    if(currentTrick != TRICK_TOOTHPICK){
                        DoTrick(TRICK_TOOTHPICK);
                        if(!GlobalSettings.levelSelectAutoMode){
                            SetJoystickPosition(JOY_SOUTH_WEST);
                        }
                    }
                }
            }
            else if(Input.GetKeyDown(KeyCode.UpArrow)){
                if(CanDoFirstLevelTrick()){
                    DoTrick(TRICK_POPSHUV);
                    if(!GlobalSettings.levelSelectAutoMode){
                        SetJoystickPosition(JOY_SOUTH);
                    }
                }
                else{
                    if(currentTrick != TRICK_NOSE_BLUNT){
                        DoTrick(TRICK_NOSE_BLUNT);
                        if(!GlobalSettings.levelSelectAutoMode){
                            SetJoystickPosition(JOY_NORTH_WEST);
                        }
                    }
                }
            }
            else if(Input.GetKeyDown(KeyCode.DownArrow)){
                // The down-arrow backflip calls DoTrick before setting the rotation count and
                // StartFlip, the reverse of the order used in DoRandomTrick.
                if(CanDoFirstLevelTrick()){
                    DoTrick(TRICK_BACKFLIP);
                    numberOfBackflipRotations = 1;
                    StartFlip(false);
                    if(!GlobalSettings.levelSelectAutoMode){
                        SetJoystickPosition(JOY_NORTH_EAST);
                    }
                }
                else{
                    if(GlobalSettings.useSkater){
                        if(currentTrick != TRICK_SMITH_GRIND){
                            DoTrick(TRICK_SMITH_GRIND);
                            if(!GlobalSettings.levelSelectAutoMode){
                                SetJoystickPosition(JOY_NORTH_EAST);
                            }
                        }
                    }
                    else{
                        if(currentTrick != TRICK_BMX_SMITH){
                            DoTrick(TRICK_BMX_SMITH);
                            if(!GlobalSettings.levelSelectAutoMode){
                                SetJoystickPosition(JOY_NORTH_EAST);
                            }
                        }
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// Opens a new combo. Flushing first clears the previous combo's list, score, bonuses and text,
    /// then the text colour is set back to the normal GUI colour.
    /// </summary>
    private void StartTrickCombo() {
        FlushDisplayTricks();
        tricksTextMesh.transform.GetComponent<Renderer>().material.color = guiTextColor;
        inTrickCombo = true;
    }

    /// <summary>
    /// Adds one trick to the running combo, or opens a combo with it, then rebuilds the trick text.
    /// </summary>
    private void AddTrickToCombo(int trickType) {
        // Victory, race-lost and push-off animations never enter a combo.
        if(trickType == TRICK_VICTORY || trickType == TRICK_RACE_LOST || trickType == TRICK_PUSH_OFF){
            return;
        }
        // Outside a grind, a filler trick is held in a single slot instead of being added.
        // UpdateTrickDisplay adds it once a grind starts, and a newer filler replaces an older one
        // still waiting. During a grind, filler tricks go straight into the combo.
        if(IsFillerTrick(trickType) && currentMoveType != MOVE_GRINDING){
            fillerTrickInWaiting = trickType;
            return;
        }
        // The trick that opens a combo adds no score here; each later one scores the trick before
        // it. StartTrickCombo flushes the previous combo's list and score first.
        if(!inTrickCombo){
            StartTrickCombo();
        }
        else{           
            currentComboScore += CalculateTrickScore(currentScoringTrick);
        }
        // The new trick becomes the one scored when the next trick arrives or when EndTrickCombo
        // runs. Example: A, B, C add 0, then score(A), then score(B), and landing adds score(C).
        currentScoringTrick = trickType;

        currentComboList.Add(trickType);
        RefreshTrickDisplay();
    }

    /// <summary>
    /// Returns the base points for one trick. Any trick missing from the table scores 0. It has a
    /// side effect: it sets bigTrickBonus and resets the hang timer when the hang bonus applies.
    /// </summary>
    private float CalculateTrickScore(int trickType) {
        float tempScore = 0.0f;
        // In auto mode every trick is worth autoModeTrickScore, except the two basic grinds, which
        // get a quarter. Example: with 400, a peg grind gives 100.
        if(GlobalSettings.levelSelectAutoMode){
            if(trickType == TRICK_PEG_GRIND || trickType == TRICK_5050_GRIND){
                tempScore = autoModeTrickScore / 4.0f;
            }
            else{
                tempScore = autoModeTrickScore;
            }
        }
        else{
            // Fixed points per trick outside auto mode. Nollie forms of the 360s and pop shuv
            // score more than the regular forms, while the nollieflip scores half of the kickflip.
            if(trickType == TRICK_BUNNY_HOP){
                tempScore += 50.0f;
            }
            else if(trickType == TRICK_360_JUMP){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_BARSPIN){
                tempScore += 75.0f;
            }
            else if(trickType == TRICK_TAILWHIP){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_NOHANDS){
                tempScore += 75.0f;
            }
            else if(trickType == TRICK_BACKFLIP){
                tempScore += 100.0f;
            }
            else if(trickType == TRICK_FRONTFLIP){
                tempScore += 100.0f;
            }
            else if(trickType == TRICK_SUPERMAN){
                tempScore += 350.0f;
            }
            else if(trickType == TRICK_NOHANDS_FLIP){
                tempScore += 500.0f;
            }
            else if(trickType == TRICK_TOOTHPICK){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_ICEPICK){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_BMX_FEEBLE){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_BMX_SMITH){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_DOUBLE_BACKFLIP){
                tempScore += 1500.0f;
            }
            else if(trickType == TRICK_360_KICKFLIP){
                tempScore += 300.0f;
            }
            else if(trickType == TRICK_360_OLLIE){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_NOLLIE_360_KICKFLIP){
                tempScore += 400.0f;
            }
            else if(trickType == TRICK_NOLLIE_360_OLLIE){
                tempScore += 350.0f;
            }
            else if(trickType == TRICK_POPSHUV){
                tempScore += 150.0f;
            }
            else if(trickType == TRICK_NOLLIE_POPSHUV){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_KICKFLIP){
                tempScore += 300.0f;
            }
            else if(trickType == TRICK_NOLLIEFLIP){
                tempScore += 150.0f;
            }
            else if(trickType == TRICK_BOARDSLIDE){
                tempScore += 250.0f;
            }
            else if(trickType == TRICK_FIVE_O){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_SMITH_GRIND){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_NOSESLIDE){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_BACKLIP){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_DARKSLIDE){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_KROOKS){
                tempScore += 200.0f;
            }
            else if(trickType == TRICK_NOSE_BLUNT){
                tempScore += 350.0f;
            }
            else if(trickType == TRICK_PEG_GRIND || trickType == TRICK_5050_GRIND){
                tempScore += 100.0f;
            }
        }       
        // The hang bonus multiplies by 1.5 when the air time gathered since the last bonus reaches
        // bigGapHangTime. The timer is then reset, so one long hang rewards only one trick.
        // Because a trick is scored when the next one arrives, the hang counted runs up to that
        // moment. Example: a kickflip after a long hang gives 300 × 1.5 = 450.
        if(timeInAirSinceLastTrick >= bigGapHangTime){
            bigTrickBonus = true;
            tempScore *= 1.5f;
            timeInAirSinceLastTrick = 0.0f;
        }
        return tempScore;
    }

    /// <summary>
    /// Closes the combo at landing. It checks for a sketchy landing, adds the last trick's points,
    /// applies the combo multipliers, shows the result and stores the combo for repeat checks. It
    /// does nothing when no combo is open.
    /// </summary>
    private void EndTrickCombo() {
        if(inTrickCombo){
            // A landing counts as a dud when the scoring trick's animation is past its second
            // frame but has not reached its last three. Example: a 10-frame trick gives a start of
            // 7, so landing on frames 2 to 6 is sketchy. Frames 0 and 1 are not counted.
            // currentScoringTrick must index trickFrameIndexes, which AddTrickToCombo guarantees
            // whenever a combo is open.
            int lastThreeFramesStart = trickFrameIndexes[currentScoringTrick].Length - 3;
            if(currentFrame < lastThreeFramesStart && currentFrame > 1){
                dudLanding = true;
            }
            inTrickCombo = false;
            // The last trick added is scored here at landing. AddTrickToCombo scores each earlier
            // trick as the next one arrives.
            currentComboScore += CalculateTrickScore(currentScoringTrick);               
            tricksTextMesh.transform.GetComponent<Renderer>().material.color = guiComboLandedColor;
            trickDisplayTimer = 0.0f;
            // The order matters. Scoring runs before this combo is added to comboList, so it is
            // not counted as a repeat of itself. The display is rebuilt before the list is
            // cleared, so the landed tricks and points stay on screen. dudLanding is cleared only
            // after the display and score have used it.
            AddCurrentComboScore();
            RefreshTrickDisplay();
            comboList.Add(ArrayListToString(currentComboList));
            currentComboList.Clear();
            dudLanding = false;
        }
    }

    /// <summary>
    /// Joins the trick ids into a key with an underscore after each one. Example: [3, 7] gives
    /// "3_7_", and an empty list gives an empty string. Two combos match only when they have the
    /// same tricks in the same order.
    /// </summary>
    private string ArrayListToString(ArrayList theList){
        string tempString = string.Empty;
        for(int i = 0; i < theList.Count; i++){
            tempString += string.Empty + theList[i] + '_';
        }
        return tempString;
    }

    /// <summary>
    /// Applies the combo multipliers to currentComboScore, adds the result to the level score and
    /// updates the score display.
    /// </summary>
    private void AddCurrentComboScore() {
        string currentComboString = ArrayListToString(currentComboList);
        // The length multiplier is half the trick count, with a floor of 1. Example: 5 tricks give
        // 2.5, and 1 or 2 tricks give 1.
        float multiplier = currentComboList.Count;
        multiplier /= 2.0f;
        if(multiplier < 1){
            multiplier = 1.0f;
        }
        // Counts earlier landings of exactly this combo. The score is divided by that count plus
        // one. Example: 1000 points over 4 tricks, landed twice before, gives 1000 / 3 × 2 ≈ 667.
        float overallComboMultiplier = 0.0f;
        for(int i = 0; i < comboList.Count; i++){
            if(comboList[i].Equals(currentComboString)){
                overallComboMultiplier += 1.0f;
            }
        }
        currentComboScore = currentComboScore / (overallComboMultiplier + 1.0f);
        currentComboScore = multiplier * currentComboScore;
        // comboMultiplier keeps only the whole part for display (2.5 shows as 2). The bonus flag
        // is set only when the combo has more than two tricks.
        if(multiplier > 1){
            comboBonus = true;
            comboMultiplier = (int)multiplier;
        }
        // Later factors stack in turn: token multiplier when above 0, then ×1.5 for a vehicle
        // bonus, then ×0.5 for a sketchy landing.
        if(tokenMultiplier > 0){
            currentComboScore = tokenMultiplier * currentComboScore;
        }
        if(vehicleBonus){
            currentComboScore *= 1.5f;
        }
        if(dudLanding){
            currentComboScore = 0.5f * currentComboScore;
        }                   
        float oldScore = 0.0f;
        if(GlobalSettings.levelSelectMode){
            oldScore = GlobalSettings.levelSelectCurrentScore;
        }
        // The level score gains only the whole-number part. An extra life is granted when the
        // total crosses a multiple of extraLifeScore. Example: with 10000, going from 9500 to
        // 10300 moves from 0 to 1 and adds a life. Crossing several multiples in one combo still
        // adds only one life.
        if(GlobalSettings.levelSelectMode){
            GlobalSettings.levelSelectCurrentScore += (int)currentComboScore;
            int oldExtraLifes = (int)(oldScore / extraLifeScore);
            int newExtraLifes = (int)(GlobalSettings.levelSelectCurrentScore / extraLifeScore);
            if(oldExtraLifes < newExtraLifes){
                AddLife();
            }
        }
        UpdateCurrentScore();    
    }
    
    /// <summary>
    /// Shows the level score and lights one of nine star icons by progress toward the level's
    /// target score. It does nothing in race mode.
    /// </summary>
    private void UpdateCurrentScore() {
        if(GlobalSettings.raceMode){
            return;
        }
        if(GlobalSettings.levelSelectMode){
            scoreTextMesh.text = string.Empty + GlobalSettings.levelSelectCurrentScore;
        }
        // Location and level numbers are 1-based, hence the -1 on each index. Lite mode reads its
        // own target table.
        float scoreToBeat = GlobalSettings.levelScoresToBeat[GlobalSettings.levelSelectCurrentLocationNumber - 1, GlobalSettings.levelSelectCurrentLevelNumber - 1];
        if(GlobalSettings.liteMode){
            scoreToBeat = GlobalSettings.levelScoresToBeatLITE[GlobalSettings.levelSelectCurrentLocationNumber - 1, GlobalSettings.levelSelectCurrentLevelNumber - 1];
        }
        float newScore = GlobalSettings.levelSelectCurrentScore;
        // Progress is the score divided by the target. Each star covers one eighth of it, and the
        // ninth marks reaching the target. Example: 0.6 falls in [0.5, 0.625) and shows star 5.
        // All stars are hidden first, so exactly one is visible.
        float percentage = newScore / scoreToBeat;
        HideGUIPart(GUI_star1);
        HideGUIPart(GUI_star2);
        HideGUIPart(GUI_star3);
        HideGUIPart(GUI_star4);
        HideGUIPart(GUI_star5);
        HideGUIPart(GUI_star6);
        HideGUIPart(GUI_star7);
        HideGUIPart(GUI_star8);
        HideGUIPart(GUI_star9);
        if(percentage < 0.125f){
            ShowGUIPart(GUI_star1);
        }
        else if(percentage < 0.25f){
            ShowGUIPart(GUI_star2);
        }
        else if(percentage < 0.375f){
            ShowGUIPart(GUI_star3);
        }
        else if(percentage < 0.5f){
            ShowGUIPart(GUI_star4);
        }
        else if(percentage < 0.625f){
            ShowGUIPart(GUI_star5);
        }
        else if(percentage < 0.75f){
            ShowGUIPart(GUI_star6);
        }
        else if(percentage < 0.875f){
            ShowGUIPart(GUI_star7);
        }
        else if(percentage < 1.0f){
            ShowGUIPart(GUI_star8);
        }
        else{
            ShowGUIPart(GUI_star9);
        }
    }

    /// <summary>
    /// Each frame, eases the trick text toward its start position shifted by the scroll offset that
    /// RefreshTrickDisplay set. Vector3.Lerp clamps its factor at 1, so a long frame snaps the text
    /// to the target.
    /// </summary>
    private void UpdateScrollingTrickText() {
        if(tricksTextMesh != null){
            tricksTextMesh.transform.localPosition = Vector3.Lerp(tricksTextMesh.transform.localPosition, new Vector3(tricksTextStartPosition.x, tricksTextStartPosition.y + trickDisplayOffsetY, tricksTextStartPosition.z), 5.0f * currentDelta);
        }
    }

    /// <summary>
    /// Rebuilds the whole trick text from currentComboList, adding a sketchy mark, an "OUT." tag
    /// for some combo bonuses and, once the combo is closed, the points line.
    /// </summary>
    private void RefreshTrickDisplay() {
        int rowsDisplayed = 0;
        tricksDisplayText = string.Empty;
        for(int i = 0; i < currentComboList.Count; i++){
            int currTrickType = (int)currentComboList[i];
            tricksDisplayText += " + ";
            // While boostingCombo is set, a bunny hop is shown as BOOST. Other tricks show their
            // description, found by trick id.
            if(currTrickType == TRICK_BUNNY_HOP && boostingCombo){
                tricksDisplayText += "BOOST";
            }
            else{
                tricksDisplayText += trickDescriptions[currTrickType];
            }
            rowsDisplayed++;
            tricksDisplayText += "\n";
        }
        if(dudLanding){
            tricksDisplayText += "  SKETCHY!!!";
        }
        int totalRows = rowsDisplayed;
        // When there are more rows than textRowsVisible, the text scrolls by one
        // trickRowOffsetAmount per extra row. Example: 7 rows with 5 visible gives 2 ×
        // trickRowOffsetAmount.
        if(totalRows > textRowsVisible){
            float offsetFloat = totalRows - textRowsVisible;
            trickDisplayOffsetY = offsetFloat * trickRowOffsetAmount;
        }
        // The combo bonus flag set by AddCurrentComboScore is used up here, and comboMultiplier is
        // zeroed with it. " OUT." is added only when the row count plus one is even (1, 3, 5
        // tricks) and the text still ends in a newline. Trim also strips the leading space of the
        // first row.
        if(comboBonus){
            comboBonus = false;
            comboMultiplier = 0;
            rowsDisplayed += 1;
            if(rowsDisplayed % 2 == 0){
                if(tricksDisplayText.EndsWith("\n")){
                    tricksDisplayText = tricksDisplayText.Trim();
                    tricksDisplayText += " OUT.\n";
                }
            }
        }
        // The points line appears only after the combo is closed, on its own line.
        if(!inTrickCombo){
            if(!tricksDisplayText.EndsWith("\n")){
                tricksDisplayText += "\n";
            }
            tricksDisplayText += "   " + (int)currentComboScore + " pts";
        }
        tricksTextMesh.text = tricksDisplayText;
    }

    /// <summary>
    /// Runs combo timing each frame. During a combo it builds air time and adds any waiting filler
    /// once grinding. After a combo it clears the landed text when trickDisplayDelay runs out.
    /// </summary>
    private void UpdateTrickDisplay() {
        if(inTrickCombo){
            // Air time builds only outside grinds, and any grind resets it, so the hang bonus
            // needs one unbroken stretch in the air.
            if(currentMoveType != MOVE_GRINDING){
                timeInAirSinceLastTrick += currentDelta;
            }
            else{
                timeInAirSinceLastTrick = 0.0f;
            }
            // A filler trick held back in the air enters the combo on the first frame of a grind.
            if(fillerTrickInWaiting != TRICK_NONE && currentMoveType == MOVE_GRINDING){
                AddTrickToCombo(fillerTrickInWaiting);
                fillerTrickInWaiting = TRICK_NONE;
            }
        }
        else{
            // The landed or bailed text stays on screen for trickDisplayDelay seconds before
            // FlushDisplayTricks clears it.
            trickDisplayTimer += currentDelta;
            if(trickDisplayTimer >= trickDisplayDelay){
                trickDisplayTimer = 0.0f;
                FlushDisplayTricks();
            }
        }       
    }

    /// <summary>
    /// Casts a ray from the main camera through the screen point. It returns true only when the
    /// nearest collider hit belongs to exactly this transform. A hit on a child transform, or
    /// anything in front of the button, counts as a miss.
    /// </summary>
    private bool CheckButtonHit(Transform buttonCheck, Vector2 touchPos){
        RaycastHit touchHit;
        Ray mouseRay = Camera.main.ScreenPointToRay(touchPos);
        if(Physics.Raycast(mouseRay, out touchHit)){
            if(touchHit.transform.Equals(buttonCheck)){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same test using the current mouse position instead of a touch.
    /// </summary>
    private bool CheckButtonHit(Transform buttonCheck){
        Vector2 mousePos = Input.mousePosition;
        RaycastHit touchHit;
        Ray mouseRay = Camera.main.ScreenPointToRay(mousePos);
        if(Physics.Raycast(mouseRay, out touchHit)){
            if(touchHit.transform.Equals(buttonCheck)){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Searches the tile grid for the first slope to align the rider to. It checks columns from the
    /// current tile forward (i) and, within each column, rows at increasing y index (j). It returns
    /// (tile id, slope) and records the row offset in rotationTilesAway, or returns (0, 0) when no
    /// slope is found.
    /// </summary>
    private Vector2 GetCurrentRotation() {
        rotationTilesAway = 0;
        Vector2 leftTileIndex = GetCurrentTileIndex();
        bool currentColumn = false;
        for(int i = 0; i < tilesAheadToCheck; i++){
            if(i == 0){
                currentColumn = true;
            }
            else{
                currentColumn = false;
            }
            bool correctedCurvedRotation = false;
            for(int j = 0; j < tilesBelowToCheck; j++){
                // To sample a tile ahead, the shared collisionPoint is moved right by i tile
                // widths and put back right after. The restore comes before any return, so callers
                // always get the point unmoved.
                float xTranslate = i * GlobalSettings.tileWidth;
                int currTileIndexX = (int)leftTileIndex.x + i;
                int currTileIndexY = (int)leftTileIndex.y + j;
                Tile tileBelow = GetTileAtIndex(currTileIndexX, currTileIndexY, true);
                if(tileBelow != null){
                    float originalCollisionPointXInsideCheck = collisionPoint.position.x;
                    collisionPoint.position = new Vector3(collisionPoint.position.x + xTranslate, collisionPoint.position.y, collisionPoint.position.z);
                    float rotation = tileBelow.GetSlopeAtCollisionPoint(collisionPoint);
                    // Curved tiles count only in the current column. A curved tile further ahead
                    // is ignored, so its slope does not tilt the rider early.
                    if(tileBelow.IsCurvedTile() && !currentColumn){
                        correctedCurvedRotation = true;
                    }
                    else{
                        correctedCurvedRotation = false;
                    }
                    collisionPoint.position = new Vector3(originalCollisionPointXInsideCheck, collisionPoint.position.y, collisionPoint.position.z);
                    // The first nonzero slope wins, with columns taking priority over rows.
                    // Example: a slope at column 0, row 2 wins over one at column 1, row 0.
                    if(rotation != 0 && !correctedCurvedRotation){
                        rotationTilesAway = j;
                        return new Vector2(tileBelow.GetTileID(), rotation);
                    }
                }
            }
        }
        return new Vector2(0,0);
    }

    /// <summary>
    /// Drops the combo after a bail without scoring it. It shows the failed colour and the bailed
    /// image and clears all combo state. Unlike FlushDisplayTricks, it leaves the text mesh content
    /// and position as they are and always clears boostingCombo.
    /// </summary>
    private void CancelCombo() {
        tricksTextMesh.transform.GetComponent<Renderer>().material.color = guiComboFailedColor;
        ShowGUIPart(GUI_bailedTransform);
        tricksDisplayText = string.Empty;
        boostingCombo = false;
        currentComboList.Clear();
        inTrickCombo = false;
        fillerTrickInWaiting = TRICK_NONE;
        timeInAirSinceLastTrick = 0.0f;
        currentComboScore = 0.0f;
        bigTrickBonus = false;
        vehicleBonus = false;
        comboBonus = false;
        comboMultiplier = 0;
        tokenMultiplier = 0;
        trickDisplayTimer = 0.0f;
        currentScoringTrick = TRICK_NONE;
    }

    /// <summary>
    /// Clears the trick text and all combo state, and moves the text back to its start with no
    /// scroll offset. It is called when a new combo opens and after the landed text times out.
    /// </summary>
    private void FlushDisplayTricks() {
        tricksDisplayText = string.Empty;
        tricksTextMesh.text = string.Empty;
        tricksTextMesh.transform.localPosition = tricksTextStartPosition;
        trickDisplayOffsetY = 0.0f;
        // A combo running while boosting keeps its boost flag, so bunny hops still show as BOOST.
        if(!boosting){
            boostingCombo = false;
        }
        currentComboList.Clear();
        inTrickCombo = false;
        fillerTrickInWaiting = TRICK_NONE;
        timeInAirSinceLastTrick = 0.0f;
        currentComboScore = 0.0f;
        bigTrickBonus = false;
        vehicleBonus = false;
        comboBonus = false;
        trickDisplayTimer = 0.0f;
        comboMultiplier = 0;
        tokenMultiplier = 0;
        currentScoringTrick = TRICK_NONE;
    }

    /// <summary>
    /// Shows and advances the race clock. The raw time is written first, then overwritten with the
    /// rounded value while the race is running.
    /// </summary>
    private void UpdateTimer() {
        if(GlobalSettings.raceMode){
            scoreTextMesh.text = string.Empty + timeElapsed;
        }
        if(GlobalSettings.raceMode && gameStarted && !finishedLevel){
            // Rounds to steps of 1/timerAccuracy, and whole values get ".0" added. Example: with
            // 10, 12.34 shows "12.3" and 12.0 shows "12.0". The clock advances after the text is
            // written, so the display runs one frame behind.
            displayTimeElapsed = Mathf.Round(timeElapsed * timerAccuracy) / timerAccuracy;
            if(displayTimeElapsed == (int)displayTimeElapsed){
                scoreTextMesh.text = string.Empty + displayTimeElapsed + ".0";
            }
            else{
                scoreTextMesh.text = string.Empty + displayTimeElapsed;
            }
            timeElapsed += currentDelta;
        }
    }

    /// <summary>
    /// Uses the slope at the collision point when the tile applies rotation to the skater, and 0
    /// when it does not, passing the tile id in both cases to the two-argument UpdateRotation.
    /// </summary>
    private void UpdateRotation(Tile currentTile) {
        if(currentTile.ApplyRotation(theSkater)){
            UpdateRotation(currentTile.GetSlopeAtCollisionPoint(collisionPoint), currentTile.GetTileID());
        }
        else{
            UpdateRotation(0, currentTile.GetTileID());
        }
    }
}
