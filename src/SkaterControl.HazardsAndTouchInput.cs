/*
 * Runs the skater's per-frame hazard handling and touch controls. UpdateMovingObjects walks the
 * shared GlobalSettings hazard lists. It moves each hazard that is near enough, keeps cars and
 * similar objects on terrain tiles, and tests the skater's collision points against each hazard's
 * collider, calling OnSlamStart on a hit. It then sets proximity sound volumes through
 * PlayDynamicSFX. UpdateJoystick reads touches: the right half of the screen starts swipes, whose
 * angle picks a trick for DoTrick and a knob position for SetJoystickPosition, and the left half
 * pushes or pedals. CanDoFirstLevelTrick gates those tricks, and the checkpoint and finish checks
 * compare the current tile index with the level setup lists.
 */
using UnityEngine;
using System;

public partial class SkaterControl : MonoBehaviour
{
    /// <summary>
    /// Returns true when a first trick may start. Rolling always allows it. Falling or jumping
    /// allows it only within trickTimeBuffer seconds of lastFallTime or lastJumpTime, and only
    /// while trickBufferAllowed is set. Grinding, or a landing, pedal or push trick, also allows
    /// it. The call has a side effect: a success inside the fall or jump window clears
    /// trickBufferAllowed, so repeated calls in that window return true only once.
    /// </summary>
    private bool CanDoFirstLevelTrick()
    {
        // Checked first, so an ongoing trick refuses without consuming the jump or fall buffer.
        if (IsTricking() == true)
        {
            return false;
        }

        if (currentMoveType == MOVE_ROLLING)
        {
            return true;
        }
        else if (currentMoveType == MOVE_FALLING)
        {
            // Example: trickTimeBuffer 0.2 and a fall 0.1 s ago gives true on the first call while
            // the flag is set; the flag is then cleared, so the next call returns false even
            // though the window is still open.
            if (Time.time - lastFallTime < trickTimeBuffer && trickBufferAllowed == true)
            {
                // Clearing the flag limits the buffer window to one granted trick.
                trickBufferAllowed = false;
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (currentMoveType == MOVE_JUMPING)
        {
            // Same one-shot window as the falling case, measured from lastJumpTime instead.
            if (Time.time - lastJumpTime < trickTimeBuffer && trickBufferAllowed == true)
            {
                trickBufferAllowed = false;
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (currentMoveType == MOVE_GRINDING || currentTrick == TRICK_LAND_SOFT || currentTrick == TRICK_LAND_HARD ||
            currentTrick == TRICK_PEDAL || currentTrick == TRICK_PUSH)
        {
            // This branch mixes a move-type test with trick tests, so a landing, pedal or push
            // trick allows a new trick whatever the move type is.
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true when another car-tagged object in boulderList lies at lower x than theCar and
    /// within 18 units of it. Car movement uses this to undo a step into the car ahead. It only
    /// reports hits when locationNumberForObjects is 2 or 3; any other location returns false.
    /// </summary>
    bool CheckHitOtherCar(Transform theCar)
    {
        /***Check collision with other cars***/
        Transform nextCar;
        // boulderList holds every kind of hazard, so the tag test below filters it down to cars.
        for (int i = 0; i < GlobalSettings.boulderList.Count; i++)
        {
            nextCar = (Transform)GlobalSettings.boulderList[i];
            if (locationNumberForObjects == 2||locationNumberForObjects == 3)
            {
                if (nextCar.tag.Equals("car"))
                {
                    // The strict x comparison means theCar never matches itself, since its own x
                    // is equal. Example: theCar at x 100 and another car at x 90 with the same y
                    // and z gives distance 10, below 18, so the result is true.
                    if (theCar.position.x > nextCar.position.x && Vector3.Distance(theCar.position, nextCar.position) < 18)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // Update stuff chasing skater
    void UpdateMovingObjects()
    {
        // While slamming, no hazard moves, no collision is tested and the sound volumes are left
        // as they were.
        if (currentMoveType == MOVE_SLAMMING)
        {
            return;
        }

        // These large sentinels stand for "none found". A type with no object nearby then passes
        // 9999999 to PlayDynamicSFX, whose closeness goes negative and stops that sound.
        // previousClosestCar lets a blocked car's distance be withdrawn again.
        float previousClosestCar = 9999999.0f;
        float closestBird = 9999999.0f;
        float closestCar = 9999999.0f;
        float closestBoulder = 9999999.0f;
        float closestScooter = 9999999.0f;
        float closestPitchFork = 9999999.0f;
        float closestGhoul = 9999999.0f;

        // boulderList mixes object types. The location number decides which components are looked
        // for: 1 or 4 means boulders, and 2 or 3 means cars, scooters, buggies and birds. Any
        // other location skips every object in this list.
        for (int i = 0; i < GlobalSettings.boulderList.Count; i++)
        {
            Transform next = (Transform)GlobalSettings.boulderList[i];
            float distToObject = Vector3.Distance(theSkater.position, next.position);

            if (locationNumberForObjects == 1 || locationNumberForObjects == 4)
            {
                // The component is fetched into a shared field. An object without a Boulder
                // component is ignored in these locations.
                currentBoulder = (Boulder)next.GetComponent(typeof(Boulder));

                if (currentBoulder != null)
                {
                    // The nearest distance is tracked even beyond the trigger range, so the
                    // boulder sound can fade in before the boulder starts moving.
                    if (distToObject < closestBoulder)
                    {
                        closestBoulder = distToObject;
                    }

                    // Only objects within boulderTriggerDistance of the skater are moved; objects
                    // farther away stay where they are.
                    if (distToObject < boulderTriggerDistance)
                    {
                        // The rotation speed is in degrees per second for Transform.Rotate: 120
                        // for slow boulders and 320 for fast ones.
                        if (currentBoulder.isSlow == true)
                        {
                            currentBoulderVelocity = boulderSlowVelocity;
                            currentBoulderRotationSpeed = 120;
                        }
                        else
                        {
                            currentBoulderVelocity = boulderVelocity;
                            currentBoulderRotationSpeed = 320;
                        }

                        Vector3 lastPos = next.position;

                        // Moves the object by velocity times currentDelta. Example: a velocity x
                        // of -30 with currentDelta 0.02 moves the boulder 0.6 units along x in
                        // this frame.
                        next.position = new Vector3(next.position.x + (currentBoulderVelocity.x * currentDelta),
                            next.position.y + (currentBoulderVelocity.y * currentDelta), next.position.z + (currentBoulderVelocity.z * currentDelta));
                        if (next.position.y > lastPos.y)
                        {
                        }

                        // The probe point sits 2 units below the boulder's centre and is used as
                        // the ground-contact point for tile lookup.
                        movingObjectBasePoint.position = new Vector3(next.position.x, next.position.y - 2, next.position.z);
                        next.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);

                        // The tile index is taken from the probe's coordinates. GetTileAtIndex may
                        // return null, for example off the map, which the next test guards
                        // against.
                        Vector2 currTileIndex = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
                        currentBoulderTile = GetTileAtIndex((int)currTileIndex.x, (int)currTileIndex.y, true);

                        // The && short-circuits, so CheckCollision is only called when a tile
                        // exists under the probe.
                        if (currentBoulderTile != null && currentBoulderTile.CheckCollision(next, movingObjectBasePoint, true))
                        {
                        }

                        // Boulders use a distance test rather than a raycast: the skater's
                        // collisionPoint within 3 units of the boulder's centre starts a slam.
                        if (Mathf.Abs(Vector3.Distance(collisionPoint.position, next.position)) < 3.0f)
                        {
                            if (currentMoveType == MOVE_SLAMMING)
                            {
                                return;
                            }

                            // Returning right after OnSlamStart stops all further hazard
                            // processing and skips the sound update for this frame.
                            OnSlamStart();
                            return;
                        }
                    }
                }
            }
            else if (locationNumberForObjects == 2 || locationNumberForObjects == 3)
            {
                // All four components are fetched. The branches below give precedence to a car,
                // then a scooter or buggy, then a bird.
                currentBird = (Bird)next.GetComponent(typeof(Bird));
                currentCar = (Car)next.GetComponent(typeof(Car));
                currentScooter = (Scooter)next.GetComponent(typeof(Scooter));
                currentBuggy = (Buggy)next.GetComponent(typeof(Buggy));

                if (currentCar != null)
                {
                    // Saves the minimum before this car can lower it, so that if the step is
                    // undone as blocked, its distance is taken back out of the engine-sound
                    // minimum.
                    previousClosestCar = closestCar;

                    // Wheel spin rate in degrees per second; only the wheels rotate, not the car
                    // body.
                    currentBoulderRotationSpeed = 350;

                    if (distToObject < closestCar)
                    {
                        closestCar = distToObject;
                    }

                    if (distToObject < boulderTriggerDistance)
                    {
                        // Cars use carVelocity and have no slow variant.
                        currentBoulderVelocity = carVelocity;

                        Vector3 lastPos = next.position;

                        next.position = new Vector3(next.position.x + (currentBoulderVelocity.x * currentDelta),
                            next.position.y + (currentBoulderVelocity.y * currentDelta), next.position.z + (currentBoulderVelocity.z * currentDelta));

                        // Cars never climb: any step that raises y is undone at once.
                        if (next.position.y > lastPos.y)
                        {
                            next.position = lastPos;
                        }

                        // The car's probe sits 10 units toward lower x and 3 units below its
                        // centre.
                        movingObjectBasePoint.position = new Vector3(next.position.x - 10, next.position.y - 3, next.position.z);

                        Vector2 currTileIndex = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
                        currentBoulderTile = GetTileAtIndex((int)currTileIndex.x, (int)currTileIndex.y, true);

                        if (currentBoulderTile != null)
                        {
                            if (currentBoulderTile.CheckCollision(next, movingObjectBasePoint, true))
                            {
                                // A car keeps its step only on a tile whose slope equals
                                // Tile.flatTileAngle and when no other car is within
                                // CheckHitOtherCar's range. Otherwise it returns to lastPos and
                                // its distance is withdrawn; when it does move, both wheels spin.
                                if (currentBoulderTile.GetSlopeAtCollisionPoint(movingObjectBasePoint) != Tile.flatTileAngle || CheckHitOtherCar(next) == true)
                                {
                                    next.position = lastPos;
                                    closestCar = previousClosestCar;
                                }
                                else
                                {
                                    currentCar.lhsWheel.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);
                                    currentCar.rhsWheel.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);
                                }
                            }
                            else if(currentBoulderTile.GetTileID() != GlobalSettings.boulderTerrain2ID)
                            {
                                // A probe that does not touch the tile undoes the step, unless the
                                // tile has the boulderTerrain2ID ID. If there is no tile at all,
                                // the step stands.
                                next.position = lastPos;
                            }
                        }

                        // The ray runs from the skater's collisionPoint along +z for 100 units and
                        // is tested only against this car's BoxCollider. A hit therefore means the
                        // point lies within the car's x-y footprint, which works as a 2D overlap
                        // test.
                        collisionPointRay = new Ray(collisionPoint.position, Vector3.forward);

                        carCollider = (BoxCollider)next.GetComponent(typeof(BoxCollider));

                        if (carCollider.Raycast(collisionPointRay, out colliderHit, 100.0f))
                        {
                            if (currentMoveType == MOVE_SLAMMING)
                            {
                                return;
                            }

                            OnSlamStart();
                            return;
                        }
                    }

                    // Runs for every car in these locations, whether or not it moved this frame.
                    currentCar.UpdateWheelPositions();
                }
                else if (currentScooter != null || currentBuggy != null)
                {
                    // Scooters and buggies share one nearest distance and therefore one engine
                    // sound.
                    if (distToObject < closestScooter)
                    {
                        closestScooter = distToObject;
                    }

                    if (distToObject < boulderTriggerDistance)
                    {
                        // If both components were present, the scooter's flag would be used
                        // because it is checked first.
                        bool isSlow = false;

                        if (currentScooter != null)
                        {
                            isSlow = currentScooter.isSlow;
                        }
                        else if(currentBuggy != null)
                        {
                            isSlow = currentBuggy.isSlow;
                        }

                        if (isSlow == true)
                        {
                            currentBoulderVelocity = boulderSlowVelocity;
                        }
                        else
                        {
                            currentBoulderVelocity = boulderVelocity;
                        }

                        Vector3 lastPos = next.position;

                        next.position = new Vector3(next.position.x + (currentBoulderVelocity.x * currentDelta),
                            next.position.y + (currentBoulderVelocity.y * currentDelta), next.position.z + (currentBoulderVelocity.z * currentDelta));

                        if (next.position.y > lastPos.y)
                        {
                        }

                        // This probe sits 3.5 units below the centre; its tile lookup follows the
                        // same pattern as the boulder's.
                        movingObjectBasePoint.position = new Vector3(next.position.x, next.position.y - 3.5f, next.position.z);

                        Vector2 currTileIndex = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
                        currentBoulderTile = GetTileAtIndex((int)currTileIndex.x, (int)currTileIndex.y, true);

                        if (currentBoulderTile != null && currentBoulderTile.CheckCollision(next, movingObjectBasePoint, true))
                        {
                        }

                        // Uses the same +z ray overlap test as cars, against this object's
                        // BoxCollider.
                        collisionPointRay = new Ray(collisionPoint.position, Vector3.forward);

                        buggyCollider = (BoxCollider)next.GetComponent(typeof(BoxCollider));

                        if (buggyCollider.Raycast(collisionPointRay, out colliderHit, 100.0f))
                        {
                            if (currentMoveType == MOVE_SLAMMING)
                            {
                                return;
                            }

                            OnSlamStart();
                            return;
                        }
                    }
                }
                else if (currentBird != null)
                {
                    if (distToObject < closestBird)
                    {
                        closestBird = distToObject;
                    }

                    if (distToObject < boulderTriggerDistance)
                    {
                        // Birds move only along x: the velocity's y and z are ignored, and no tile
                        // check is made.
                        currentBoulderVelocity = birdVelocity;

                        next.position = new Vector3(next.position.x + (currentBoulderVelocity.x * currentDelta),
                            next.position.y, next.position.z);

                        movingObjectBasePoint.position = new Vector3(next.position.x, next.position.y - 3, next.position.z);

                        // Birds are tested with three rays: the feet collision point, the head
                        // point and the skater's own position. Any hit slams, and the || stops at
                        // the first hit.
                        collisionPointRay = new Ray(collisionPoint.position, Vector3.forward);
                        headCollisionPointRay = new Ray(headCollisionPoint.position, Vector3.forward);
                        torsoCollisionPointRay = new Ray(theSkater.position, Vector3.forward);

                        birdCollider = (BoxCollider)next.GetComponent(typeof(BoxCollider));

                        if (birdCollider.Raycast(collisionPointRay, out colliderHit, 100.0f) ||
                                birdCollider.Raycast(headCollisionPointRay, out colliderHit, 100.0f) ||
                                birdCollider.Raycast(torsoCollisionPointRay, out colliderHit, 100.0f))
                        {
                            if (currentMoveType == MOVE_SLAMMING)
                            {
                                return;
                            }

                            OnSlamStart();
                            return;
                        }
                    }
                }
            }
        }

        // Pitchforks are in their own list and are handled in every location.
        for (int i = 0; i < GlobalSettings.pitchForkList.Count; i++)
        {
            Transform next = (Transform)GlobalSettings.pitchForkList[i];
            float distToObject = Vector3.Distance(theSkater.position, next.position);

            if (distToObject < closestPitchFork)
            {
                closestPitchFork = distToObject;
            }

            if (distToObject < boulderTriggerDistance)
            {
                // A pitchfork within range is told to start moving. The null check lets an object
                // without the script still be tested for collision.
                pitchForkScriptObject = (PitchForkScript)next.GetComponent(typeof(PitchForkScript));

                if (pitchForkScriptObject != null)
                {
                    pitchForkScriptObject.SetMoving(true);
                }

                // The rect and 2D point are stored in fields. The slam decision below uses the
                // collider raycast.
                pitchForkCollisionRect = new Rect(next.position.x - 4, next.position.y - 15, 8, 30);
                collisionPoint2D = new Vector2(collisionPoint.position.x, collisionPoint.position.y);

                collisionPointRay = new Ray(collisionPoint.position, Vector3.forward);

                pitchForkCollider = (BoxCollider)next.GetComponent(typeof(BoxCollider));

                if (pitchForkCollider.Raycast(collisionPointRay, out colliderHit, 100.0f))
                {
                    if (currentMoveType == MOVE_SLAMMING)
                    {
                        return;
                    }
                    OnSlamStart();
                    return;
                }
            }
        }

        // Ghouls are handled in every location. Unlike pitchforks, GhoulScript is used without a
        // null check, so every ghoul needs that component.
        for (int i = 0; i < GlobalSettings.ghoulList.Count; i++)
        {
            Transform next = (Transform)GlobalSettings.ghoulList[i];
            float distToObject = Vector3.Distance(theSkater.position, next.position);

            if (distToObject < closestGhoul)
            {
                closestGhoul = distToObject;
            }

            if (distToObject < boulderTriggerDistance)
            {
                ghoulScriptObject = (GhoulScript)next.GetComponent(typeof(GhoulScript));
                ghoulScriptObject.SetMoving(true);
                // Ghouls are not moved here; SetMoving hands their motion to GhoulScript.
                currentBoulderVelocity = birdVelocity;
                ghoulCollisionRect = new Rect(next.position.x - 6, next.position.y - 9, 12, 18);
                collisionPoint2D = new Vector2(collisionPoint.position.x, collisionPoint.position.y);

                ghoulCollider = (BoxCollider)next.GetComponent(typeof(BoxCollider));

                collisionPointRay = new Ray(collisionPoint.position, Vector3.forward);
                headCollisionPointRay = new Ray(headCollisionPoint.position, Vector3.forward);

                if (distToObject < closestGhoul)
                {
                    closestGhoul = distToObject;
                }

                // Ghouls are tested with the feet and head rays only, without the torso ray used
                // for birds.
                if (ghoulCollider.Raycast(collisionPointRay, out colliderHit, 100.0f) ||
                    ghoulCollider.Raycast(headCollisionPointRay, out colliderHit, 100.0f))
                {
                    if (currentMoveType == MOVE_SLAMMING)
                    {
                        return;
                    }

                    OnSlamStart();
                    return;
                }
            }
        }

        // check if endgame menu being displayed, don't play sounds
        float maxBoulderSensitivity = 130.0f;
        // 130 units is the audible range for all five sounds: at that distance or beyond, a sound
        // is stopped.
        float maxBirdSensitivity = 130.0f;

        // While the endgame menu shows, the volumes are left where they were.
        if (showEndgameMenu == false)
        {
            PlayDynamicSFX(soundBoulder, maxBoulderSensitivity, closestBoulder);
            PlayDynamicSFX(soundEngine, maxBoulderSensitivity, closestCar);
            PlayDynamicSFX(soundScooterEngine, maxBoulderSensitivity, closestScooter);
            PlayDynamicSFX(soundBird, maxBirdSensitivity, closestBird);
            PlayDynamicSFX(soundGhoul, maxBirdSensitivity, closestGhoul);
        }
    }

    /// <summary>
    /// Scales a looping sound by how close the nearest object is. volume = (threshold - distance) /
    /// threshold * soundVolume / 100. Example: threshold 130, distance 65 and soundVolume 80 give
    /// closeness 0.5 and volume 0.4. At a distance of 130 or more the source is stopped. With sound
    /// disabled it returns early and leaves the AudioSource untouched.
    /// </summary>
    void PlayDynamicSFX(GameObject audioToPlay, float sensitivityThreshold, float distanceToObject)
    {
        if (GlobalSettings.soundEnabled == false)
        {
            return;
        }
        // Treats soundVolume as a percentage.
        float soundVolFloat = (float)GlobalSettings.soundVolume / 100.0f;
        // Zeroing the volume first leaves it at 0 when the object is out of range.
        audioToPlay.GetComponent<AudioSource>().volume = 0;
        float closeness = (sensitivityThreshold - (distanceToObject));
        // Play is only called when the source is not already playing, so the clip is not restarted
        // every frame.
        if (closeness > 0)
        {
            closeness /= sensitivityThreshold;
            audioToPlay.GetComponent<AudioSource>().volume = (closeness * soundVolFloat);
            if (audioToPlay.GetComponent<AudioSource>().isPlaying != true)
            {
                audioToPlay.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            audioToPlay.GetComponent<AudioSource>().Stop();
        }
    }

    /// <summary>
    /// Thin wrapper around Rect.Contains, with the touch and the rect in the same coordinate space.
    /// </summary>
    bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds)
    {
        if (analogBounds.Contains(touchPosition) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The swipe area is x strictly greater than half of GetMaxScreenDimension, and IsPushArea is
    /// the complement, so every x falls in exactly one. Example: with 1920, x = 960 is push and x =
    /// 961 is swipe.
    /// </summary>
    bool IsSwipeArea(Vector2 swipeStartPos)
    {
        if (swipeStartPos.x > (GlobalSettings.GetMaxScreenDimension() / 2.0f))
        {
            return true;
        }

        return false;
    }

    bool IsPushArea(Vector2 pushPos)
    {
        if (pushPos.x <= (GlobalSettings.GetMaxScreenDimension() / 2.0f))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Bumps reachCount and plays the checkpoint sound. In level select mode it also saves the
    /// score at once.
    /// </summary>
    void OnReachedCheckpoint()
    {
        if (passedFirstCheckpoint == false)
        {
            passedFirstCheckpoint = true;
        }

        reachCount++;
        PlaySound(soundCheckPoint);

        if (GlobalSettings.levelSelectMode == true)
        {
            GlobalSettings.SaveLevelSelectScore();
        }
    }

    /// <summary>
    /// Hits a checkpoint when the current tile index is in a box anchored at it: x from cx up to
    /// but not including cx+2, and y above cy-5 up to cy. Example: checkpoint (40,12) matches x 40
    /// or 41 and y from 8 to 12 for whole-number indices. A matched checkpoint is removed, so it
    /// fires only once, and the method stops at the first match.
    /// </summary>
    bool CheckReachedCheckpoint()
    {
        Vector2 currentTileIndex = GetCurrentTileIndex();

        for (int i = 0; i < levelSetupScript.checkPoints.Count; i++)
        {
            Vector2 next = (Vector2)levelSetupScript.checkPoints[i];

            if (currentTileIndex.x >= next.x && currentTileIndex.x < (next.x + 2) && currentTileIndex.y <= next.y &&
                    currentTileIndex.y > (next.y - 5))
            {
                // The tile position is recorded for level select mode before the entry is removed.
                Vector2 checkpointPos = GetTilePositionFromXY(next.x, next.y);

                if (GlobalSettings.levelSelectMode == true)
                {
                    GlobalSettings.levelSelectCurrentCheckpointXPos = checkpointPos.x;
                    GlobalSettings.levelSelectCurrentCheckpointYPos = checkpointPos.y;
                }

                // RemoveAt inside the loop is followed at once by return, so the shifted indices
                // are never visited.
                levelSetupScript.checkPoints.RemoveAt(i);
                OnReachedCheckpoint();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the current tile x is strictly past any finish point and the tile y is within 4
    /// rows of it. Finish points are not removed, so it keeps returning true for as long as the
    /// skater stays past one.
    /// </summary>
    bool CheckReachedFinish()
    {
        Vector2 currentTileIndex = GetCurrentTileIndex();

        for (int i = 0; i < levelSetupScript.finishPoints.Count; i++)
        {
            Vector2 next = (Vector2)levelSetupScript.finishPoints[i];

            if (currentTileIndex.x > next.x && Mathf.Abs(currentTileIndex.y - next.y) < 4)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Replays a push or pedal tap that was cached while a push was playing. It fires only when
    /// rolling and justFinishedPushing is set. Any other move type drops the cache.
    /// </summary>
    void CheckCachedButtonMoves()
    {
        if (pushButtonCached == true)
        {
            if (currentMoveType == MOVE_ROLLING)
            {
                if (justFinishedPushing == true)
                {
                    if (GlobalSettings.useSkater)
                    {
                        DoTrick(TRICK_PUSH);
                    }
                    else
                    {
                        DoTrick(TRICK_PEDAL);
                    }

                    if (GlobalSettings.showControls == true)
                    {
                    }

                    pushButtonCached = false;
                }
            }
            else
            {
                pushButtonCached = false;
            }
        }

        // Cleared on every call, so justFinishedPushing only counts for the first call after it is
        // set.
        justFinishedPushing = false;
    }


    /// <summary>
    /// Moves the on-screen knob to one of the JOY_ positions. Cardinal offsets use
    /// joystickMoveDist, and east and west add joystickMoveDistHorizOffset. Diagonals scale by
    /// diagonalRatio, except the x of the southern diagonals, which uses lowerHalfDiagonalRatio.
    /// Example: centre (0,0), distance 20 and diagonalRatio 0.7 place NORTH_EAST at (14,14).
    /// </summary>
    void SetJoystickPosition(int newJoyPos)
    {
        // Set before the showControls check, so UpdateJoystick's reset timer runs even when
        // controls are hidden.
        movedJoy = true;

        if (GlobalSettings.showControls == false)
        {
            return;
        }

        // currentJoyPosition only changes when controls are shown.
        currentJoyPosition = newJoyPos;

        if (currentJoyPosition == JOY_CENTER)
        {
            GUI_joystickKnobTransform.localPosition = joystickKnobCenter;
        }
        else if (currentJoyPosition == JOY_NORTH)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x, joystickKnobCenter.y + joystickMoveDist,
                joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_EAST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + joystickMoveDist + joystickMoveDistHorizOffset,
                joystickKnobCenter.y, joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_SOUTH)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x, joystickKnobCenter.y - joystickMoveDist,
                joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_WEST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - joystickMoveDist - joystickMoveDistHorizOffset,
                joystickKnobCenter.y, joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_NORTH_EAST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + (joystickMoveDist * diagonalRatio),
                joystickKnobCenter.y + (joystickMoveDist * diagonalRatio), joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_SOUTH_EAST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + (joystickMoveDist * lowerHalfDiagonalRatio),
                joystickKnobCenter.y - (joystickMoveDist * diagonalRatio), joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_SOUTH_WEST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - (joystickMoveDist * lowerHalfDiagonalRatio),
                joystickKnobCenter.y - (joystickMoveDist * diagonalRatio), joystickKnobCenter.z);
        }
        else if (currentJoyPosition == JOY_NORTH_WEST)
        {
            GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - (joystickMoveDist * diagonalRatio),
                joystickKnobCenter.y + (joystickMoveDist * diagonalRatio), joystickKnobCenter.z);
        }
    }

    /// <summary>
    /// Runs the three timers first and then reads every touch this frame. The push button's pressed
    /// look is cleared after buttonDownDelay, the knob recentres after joystickDelay, and an
    /// unfinished swipe is dropped after swipeTimeout.
    /// </summary>
    void UpdateJoystick()
    {
        if (pushButtonDown == true)
        {
            pushButtonDownTimer += Time.deltaTime;

            if (pushButtonDownTimer > buttonDownDelay)
            {
                pushButtonDown = false;
                pushButtonDownTimer = 0.0f;

                if (GlobalSettings.showControls == true)
                {
                    ShowGUIPart(GUI_buttonPushUpTransform);
                    HideGUIPart(GUI_buttonPushDownTransform);
                }

                // Once the hold expires, no finger is tied to the push button any longer.
                pushButtonTouchID = -1;
            }
        }

        if (movedJoy == true)
        {
            joystickTimer += Time.deltaTime;

            if (joystickTimer >= joystickDelay)
            {
                // ResetJoystick is called here and movedJoy cleared, so SetJoystickPosition's knob
                // offset is held for joystickDelay.
                ResetJoystick();
                movedJoy = false;
                joystickTimer = 0.0f;
            }
        }

        if (startedSwipe == true)
        {
            timeSinceSwipeStart += Time.deltaTime;

            if (timeSinceSwipeStart > swipeTimeout)
            {
                // An expired swipe releases its finger, so the next touch in the swipe area can
                // start a new one.
                timeSinceSwipeStart = 0.0;
                startedSwipe = false;
                swipeButtonTouchID = -1;
            }
        }

        // loop through all touches
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch next = Input.GetTouch(i);

            // did we just touch down?
            if (next.phase == TouchPhase.Began)
            {
                // The pause button takes priority: the menu opens and the rest of the touches are
                // skipped for this frame.
                if (CheckButtonHit(GUI_pauseTransform, next.position) == true)
                {
                    ShowEndgameMenu(MENU_PAUSE);
                    return;
                }

                // Only one swipe is tracked at a time; further fingers landing in the swipe area
                // are ignored until it ends. Starting a swipe also recentres the knob.
                if (IsSwipeArea(next.position) && startedSwipe == false)
                {
                    startedSwipe = true;
                    startSwipePos = next.position;
                    swipeButtonTouchID = next.fingerId;
                    timeSinceSwipeStart = 0.0;

                    ResetJoystick();
                    movedJoy = false;
                    joystickTimer = 0.0f;
                }

                // Grinding excludes pushing. A success of CanDoFirstLevelTrick inside the jump or
                // fall window uses up that window here, even though the push itself only happens
                // when rolling.
                if (IsPushArea(next.position) && CanDoFirstLevelTrick() == true && currentMoveType != MOVE_GRINDING)
                {
                    if (GlobalSettings.useSkater == true)
                    {
                        // A tap during an ongoing push is cached for CheckCachedButtonMoves. The
                        // button still shows as pressed and the hold timer restarts.
                        if (currentTrick != TRICK_PUSH)
                        {
                            // only push off ground/not in an air trick
                            if (currentMoveType == MOVE_ROLLING)
                            {
                                // Other move types that CanDoFirstLevelTrick allowed still press
                                // the button graphic but start no push.
                                DoTrick(TRICK_PUSH);
                            }

                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;

                            if (GlobalSettings.showControls == true)
                            {
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                        }
                        else
                        {
                            pushButtonCached = true;
                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;

                            if (GlobalSettings.showControls == true)
                            {
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                        }
                    }
                    else
                    {
                        // Pedal path, taken when useSkater is false; it mirrors the push path with
                        // TRICK_PEDAL.
                        if (currentTrick != TRICK_PEDAL)
                        {
                            // only pedal off ground/not in an air trick
                            if (currentMoveType == MOVE_ROLLING)
                            {
                                DoTrick(TRICK_PEDAL);
                            }

                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;

                            if (GlobalSettings.showControls == true)
                            {
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                        }
                        else
                        {
                            pushButtonCached = true;
                            pushButtonDownTimer = 0.0f;
                            pushButtonDown = true;

                            if (GlobalSettings.showControls == true)
                            {
                                HideGUIPart(GUI_buttonPushUpTransform);
                                ShowGUIPart(GUI_buttonPushDownTransform);
                            }
                        }
                    }
                }
            }
            else if (next.phase == TouchPhase.Moved)
            {
                // Movement only counts for the finger that began the swipe.
                if (startedSwipe == true && next.fingerId == swipeButtonTouchID)
                {
                    // Dragging out of the swipe area cancels the swipe without a trick (see the
                    // else branch).
                    if (IsSwipeArea(next.position))
                    {
                        Vector2 endSwipePos = next.position;

                        // A trick fires as soon as the finger has travelled more than
                        // minSwipeDistance, without waiting for release.
                        if (Mathf.Abs(Vector2.Distance(startSwipePos, endSwipePos)) > minSwipeDistance)
                        {
                            bool canDoAnyTrick = false;

                            if (CanDoFirstLevelTrick())
                            {
                                canDoAnyTrick = true;
                            }

                            // Vector3.Angle against +x gives 0 to 180 whichever way the swipe goes
                            // vertically, and swipedNorth resolves up or down. The sectors are: up
                            // to 25 east, 25 to 65 north-east or south-east, 65 to 115 north or
                            // south, 115 to 155 north-west or south-west, and above 155 west.
                            // Example: a swipe of (30,30) gives 45 degrees north, so a kickflip
                            // with the knob north-east.
                            Vector3 referenceForward = new Vector3(1.0f, 0.0f, 0.0f);
                            Vector3 swipeVec = new Vector3(endSwipePos.x - startSwipePos.x, endSwipePos.y - startSwipePos.y, 0);
                            float swipeAngle = Vector3.Angle(referenceForward, swipeVec);
                            bool swipedNorth = false;

                            if (endSwipePos.y > startSwipePos.y)
                            {
                                swipedNorth = true;
                            }

                            if (canDoAnyTrick == true && GlobalSettings.useSkater == true)
                            {
                                if (swipeAngle <= 25)
                                {
                                    DoTrick(TRICK_360_OLLIE);
                                    SetJoystickPosition(JOY_EAST);
                                }
                                else if (swipeAngle > 25 && swipeAngle <= 65)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_KICKFLIP);
                                        SetJoystickPosition(JOY_NORTH_EAST);
                                    }
                                    else
                                    {
                                        if (GlobalSettings.useSkater == true)
                                        {
                                            DoTrick(TRICK_360_KICKFLIP);
                                        }
                                        else
                                        {
                                            DoTrick(TRICK_TAILWHIP);
                                        }

                                        SetJoystickPosition(JOY_SOUTH_EAST);
                                    }
                                }
                                else if (swipeAngle > 65 && swipeAngle <= 115)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_NOLLIE_POPSHUV);
                                        SetJoystickPosition(JOY_NORTH);
                                    }
                                    else
                                    {
                                        DoTrick(TRICK_POPSHUV);
                                        SetJoystickPosition(JOY_SOUTH);
                                    }
                                }
                                else if (swipeAngle > 115 && swipeAngle <= 155)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_NOLLIEFLIP);
                                        SetJoystickPosition(JOY_NORTH_WEST);
                                    }
                                    else
                                    {
                                        DoTrick(TRICK_NOLLIE_360_KICKFLIP);
                                        SetJoystickPosition(JOY_SOUTH_WEST);
                                    }
                                }
                                else if (swipeAngle > 155 && swipeAngle <= 180)
                                {
                                    DoTrick(TRICK_NOLLIE_360_OLLIE);
                                    SetJoystickPosition(JOY_WEST);
                                }
                                else
                                {
                                    DoTrick(TRICK_OLLIE);
                                }
                            }
                            else if (canDoAnyTrick == true && GlobalSettings.useSkater == false)
                            {
                                if (swipeAngle <= 25)
                                {
                                    DoTrick(TRICK_360_JUMP);
                                    SetJoystickPosition(JOY_EAST);
                                }
                                else if (swipeAngle > 25 && swipeAngle <= 65)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_TAILWHIP);
                                        SetJoystickPosition(JOY_NORTH_EAST);
                                    }
                                    else
                                    {
                                        DoTrick(TRICK_FRONTFLIP);
                                        SetJoystickPosition(JOY_SOUTH_EAST);
                                        // Flip tricks set one rotation and call StartFlip: true
                                        // for the front flip, false for the back flips.
                                        numberOfBackflipRotations = 1;
                                        StartFlip(true);
                                    }
                                }
                                else if (swipeAngle > 65 && swipeAngle <= 115)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_BARSPIN);
                                        SetJoystickPosition(JOY_NORTH);
                                    }
                                    else
                                    {
                                        DoTrick(TRICK_NOHANDS);
                                        SetJoystickPosition(JOY_SOUTH);
                                    }
                                }
                                else if (swipeAngle > 115 && swipeAngle <= 155)
                                {
                                    if (swipedNorth == true)
                                    {
                                        DoTrick(TRICK_BACKFLIP);
                                        numberOfBackflipRotations = 1;
                                        StartFlip(false);
                                        SetJoystickPosition(JOY_NORTH_WEST);
                                    }
                                    else
                                    {
                                        DoTrick(TRICK_NOHANDS_FLIP);
                                        numberOfBackflipRotations = 1;
                                        StartFlip(false);
                                        SetJoystickPosition(JOY_SOUTH_WEST);
                                    }
                                }
                                else if (swipeAngle > 155 && swipeAngle <= 180)
                                {
                                    DoTrick(TRICK_SUPERMAN);
                                    SetJoystickPosition(JOY_WEST);
                                }
                                else
                                {
                                    DoTrick(TRICK_BUNNY_HOP);
                                }
                            }
                            else
                            {
                                // Reached when CanDoFirstLevelTrick refuses, for example while
                                // already tricking or airborne past the buffer window. The swipe's
                                // quadrant picks a grind trick: up-right, down-right, up-left or
                                // down-left. A swipe with no x change falls into the left-hand
                                // pair.
                                if (endSwipePos.x > startSwipePos.x)
                                {
                                    if (endSwipePos.y > startSwipePos.y)
                                    {
                                        if (GlobalSettings.useSkater)
                                        {
                                            DoTrick(TRICK_SMITH_GRIND);
                                        }
                                        else
                                        {
                                            DoTrick(TRICK_TOOTHPICK);
                                        }

                                        SetJoystickPosition(JOY_NORTH_EAST);
                                    }
                                    else
                                    {
                                        if (GlobalSettings.useSkater)
                                        {
                                            DoTrick(TRICK_KROOKS);
                                        }
                                        else
                                        {
                                            DoTrick(TRICK_BMX_SMITH);
                                        }

                                        SetJoystickPosition(JOY_SOUTH_EAST);
                                    }
                                }
                                else
                                {
                                    if (endSwipePos.y > startSwipePos.y)
                                    {
                                        if (GlobalSettings.useSkater)
                                        {
                                            DoTrick(TRICK_NOSE_BLUNT);
                                        }
                                        else
                                        {
                                            DoTrick(TRICK_ICEPICK);
                                        }

                                        SetJoystickPosition(JOY_NORTH_WEST);
                                    }
                                    else
                                    {
                                        if (GlobalSettings.useSkater)
                                        {
                                            DoTrick(TRICK_FIVE_O);
                                        }
                                        else
                                        {
                                            DoTrick(TRICK_BMX_FEEBLE);
                                        }

                                        SetJoystickPosition(JOY_SOUTH_WEST);
                                    }
                                }

                                if (Time.time - lastTrickTime < 1.0f)
                                {
                                }
                            }

                            // Ends the swipe after one trick, so a single drag never fires twice.
                            startedSwipe = false;
                            timeSinceSwipeStart = 0.0;
                            swipeButtonTouchID = -1;
                        }
                    }
                    else
                    {
                        startedSwipe = false;
                        swipeButtonTouchID = -1;
                        timeSinceSwipeStart = 0.0;
                    }
                }
            }
            else if (next.phase == TouchPhase.Ended || next.phase == TouchPhase.Canceled)
            {
                // Any finger lifting recentres the knob, even one unrelated to the joystick.
                ResetJoystick();

                if (next.fingerId == swipeButtonTouchID)
                {
                    swipeButtonTouchID = -1;
                }

                cancelCount++;
                if (next.fingerId == trickButtonTouchID)
                {
                    // Releasing the finger registered for a button sets that button's down flag.
                    trickButtonDown = true;
                }
                else if (next.fingerId == pushButtonTouchID)
                {
                    pushButtonDown = true;
                }

                // Checks startedSwipe rather than the finger id. Any finger released in the swipe
                // area while a swipe has not passed minSwipeDistance performs the plain jump
                // trick: an ollie, or a bunny hop when useSkater is false.
                if (startedSwipe == true && IsSwipeArea(next.position) && CanDoFirstLevelTrick())
                {
                    if (GlobalSettings.useSkater)
                    {
                        DoTrick(TRICK_OLLIE);
                    }
                    else
                    {
                        DoTrick(TRICK_BUNNY_HOP);
                    }

                    startedSwipe = false;
                    timeSinceSwipeStart = 0.0;
                }
            }
        }
    }

    /// <summary>
    /// Hit-tests the GUIText at the mouse position when keysEnabled is set, and otherwise at the
    /// first touch only. Returns false when there is no touch and keys are disabled.
    /// </summary>
    public bool CheckHit(GUIText guiTex)
    {
        if (Input.touchCount > 0 || keysEnabled == true)
        {
            float eventX = 0.0f;
            float eventY = 0.0f;

            if (keysEnabled == true)
            {
                eventX = Input.mousePosition.x;
                eventY = Input.mousePosition.y;
            }
            else
            {
                eventX = Input.touches[0].position.x;
                eventY = Input.touches[0].position.y;
            }

            if (guiTex.HitTest(new Vector3(eventX, eventY, 0.0f)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Same hit test as the GUIText overload, for a GUITexture.
    /// </summary>
    public bool CheckHit(GUITexture guiTexture)
    {
        if (Input.touchCount > 0 || keysEnabled == true)
        {
            float eventX = 0.0f;
            float eventY = 0.0f;

            if (keysEnabled == true)
            {
                eventX = Input.mousePosition.x;
                eventY = Input.mousePosition.y;
            }
            else
            {
                eventX = Input.touches[0].position.x;
                eventY = Input.touches[0].position.y;
            }

            if (guiTexture.HitTest(new Vector3(eventX, eventY, 0.0f)))
            {
                if (GlobalSettings.soundEnabled == true)
                {
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// True when the tile slope under rearCollisionPoint is below -27. Example: -30 allows it, -20
    /// does not. No current tile also returns false.
    /// </summary>
    bool CanDoBigJumpTrick()
    {
        if (currTile != null && currTile.GetSlopeAtCollisionPoint(rearCollisionPoint) < -27.0f)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sets the title and its shadow mesh together so the two texts always match.
    /// </summary>
    void SetPopupTitleText(string theText)
    {
        popupTitleMesh.text = theText;
        popupTitleShadowMesh.text = theText;
    }

}
