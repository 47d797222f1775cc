using UnityEngine;
using static GlobalSettings;

public partial class SkaterControl : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every SkaterControl instance and outlives scene reloads.
	/// </summary>
	public static bool allowChartboostWaterfall = false;

	/// <summary>
	/// Stops only the listed object sounds that are currently playing. Each referenced object must
	/// carry an AudioSource, or GetComponent returns null and the call throws.
	/// </summary>
	public void StopAllMovingObjectSounds()
	{
		if (soundEngine.GetComponent<AudioSource>().isPlaying)
		{
			soundEngine.GetComponent<AudioSource>().Stop();
		}
		if (soundScooterEngine.GetComponent<AudioSource>().isPlaying)
		{
			soundScooterEngine.GetComponent<AudioSource>().Stop();
		}

		if (soundBoulder.GetComponent<AudioSource>().isPlaying)
		{
			soundBoulder.GetComponent<AudioSource>().Stop();
		}

		if (soundBird.GetComponent<AudioSource>().isPlaying)
		{
			soundBird.GetComponent<AudioSource>().Stop();
		}

		if (soundGhoul.GetComponent<AudioSource>().isPlaying)
		{
			soundGhoul.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// Parameterless overload for callers that start a normal jump. Those jumps can still earn the
	/// downhill kicker bonus.
	/// </summary>
	private void OnJumpStart()
	{
		OnJumpStart(false);
	}

	/// <summary>
	/// Starts a jump. A boost or a slam in progress takes priority, so the call returns without
	/// changing anything. inertiaDrivenJump marks a jump that the player did not trigger. Such a
	/// jump gets no kicker bonus and no ollie sound.
	/// </summary>
	private void OnJumpStart(bool inertiaDrivenJump)
	{
		if (boosting)
		{
			return;
		}

		if (currentMoveType == MOVE_SLAMMING)
		{
			return;
		}

		forwardBoost = false;
		
		// Copies the rolling pitch before the rolling sound stops, so the free hub sound continues
		// at the same pitch in the air. UpdateRollSoundPitch then decays it toward 1.
		soundFreeHub.GetComponent<AudioSource>().pitch = soundRolling.GetComponent<AudioSource>().pitch;
		
		StopSound(soundRolling);

		// When you first press jump, record your movement at the time of the jump, ignoring slopes
		// This will help us determine kicker tile bonuses

		// Capture the collision point
		jumpStartPos = collisionPoint.position;

		// Vertical speed is reset before the pop force is added, so a jump starts from a known
		// height velocity whatever the skater was doing before.
		moveVector.y = 0.0f;
		// A pop from a grind or from falling uses its own force. It also gets a forward nudge, but
		// only while moving slower than the threshold.
		if (currentMoveType == MOVE_GRINDING || currentMoveType == MOVE_FALLING)
		{
			moveVector.y += popGrindForce;

			if ( moveVector.x < popGrindForwardMomentumBoostStartThreshold )
			{
				moveVector.x += popGrindForwardMomentumBoost;
			}
		}
		else
		{
			moveVector.y += popNormalForce;
		}

		// A negative slope under the board adds lift to the jump. The rear tile is preferred
		// because it is the last surface the board still touches.
		if (currTile != null)
        {
			float slopeMod = 0.0f;

			if (currRearTile != null)
			{
				slopeMod = currRearTile.GetSlopeAtCollisionPoint(rearCollisionPoint);
			}
			else
			{
				slopeMod = currTile.GetSlopeAtCollisionPoint(collisionPoint);
			}
			
            if (slopeMod < 0.0f && !inertiaDrivenJump)
			{
                // Worked example: slope -30 and moveVector.x 40 give -30 * 40 * -0.01 = 12 extra
                // upward speed. Mathf.Min caps the result at maxKickerBoostForce.
                float bonusMod = slopeMod * moveVector.x * -0.01f;
                bonusMod = Mathf.Min(maxKickerBoostForce, bonusMod);
                moveVector.y += bonusMod;
            }
			else if (slopeMod < 0.0f && inertiaDrivenJump)
			{
				// Offsets the extra height a downhill inertia jump would otherwise appear to gain.
				moveVector.y -= 5.50f; // So it does not look like you are attaining any BONUS from an inertia driven jump
			}
		}
		else if (currRearTile != null && !inertiaDrivenJump)
		{
			// Case: We're about to jump off of the end of a ramp and currTile is null

			float slopeMod = currRearTile.GetSlopeAtCollisionPoint(rearCollisionPoint);
			// Same kicker formula as above, used when the front point has already left the ramp
			// end but the rear point has not.
			float bonusMod = slopeMod * moveVector.x * -0.01f;
			bonusMod = Mathf.Min(maxKickerBoostForce, bonusMod);
			moveVector.y += bonusMod;
		}

		// Looping sounds are stopped first so the jump sounds below do not layer over a grind or
		// roll loop.
		StopAllLoopingSounds();

		if (!GlobalSettings.useSkater)
		{
			PlaySound(soundFreeHub);
		}
		
		if ( inertiaDrivenJump == false )
		{
			PlaySound(soundOllieHit);
		}
		
		// The state is set after the sounds. collisionLock is cleared so the next collision test
		// can detect the landing.
		currentMoveType = MOVE_JUMPING;
		
		collisionLock = false;

		// Time of the last jump, measured with Time.time.
		lastJumpTime = Time.time;
	}
 	
	/// <summary>
	/// Plays a sound only when sound is enabled and the clip is not already playing. Calling this
	/// every frame therefore never restarts a clip.
	/// </summary>
	private void PlaySound(GameObject target)
	{
		if( GlobalSettings.soundEnabled && !target.GetComponent<AudioSource>().isPlaying)
		{
			target.GetComponent<AudioSource>().Play();
		}
	}

	private void UpdateRollSoundPitch()
	{
		if (currentMoveType == MOVE_GRINDING)
		{
			// Grind pitch rises 0.2 for every 25 units of speed above 25. For example,
			// moveVector.x 50 gives pitch 1.2 and moveVector.x 0 gives 0.8.
			float pitchOffset = ((moveVector.x - 25f) / 25f) * 0.2f;

			if (currTile != null)
			{
				// Ledges, and rails set to use the ledge sound, change the ledge grind source.
				// Otherwise the rail grind source changes.
				if (currTile.IsLedge(theSkater) || useLedgeSoundOnRails == true )
				{
					soundLedgeGrind.GetComponent<AudioSource>().pitch = 1f + pitchOffset;
				}
				else
				{
					soundRailGrind.GetComponent<AudioSource>().pitch = 1f + pitchOffset;
				}
			}
		}
		else
		{
			// Rolling pitch is twice as sensitive as grind pitch. moveVector.x 50 gives 1.4 and
			// moveVector.x 0 gives 0.6.
			float pitchOffset = ((moveVector.x - 25f) / 25f) * 0.4f;

			soundRolling.GetComponent<AudioSource>().pitch = 1f + pitchOffset;

			if (currentMoveType == MOVE_ROLLING)
			{
				soundFreeHub.GetComponent<AudioSource>().pitch = 1f + pitchOffset;
			}
			else
			{
				// In the air the free hub pitch falls 0.2 per second, scaled by currentDelta, and
				// is never allowed below 1.
				float pitch = soundFreeHub.GetComponent<AudioSource>().pitch - (0.2f * currentDelta);
                
				if (pitch < 1f)
				{
					pitch = 1f;
				}
                
				soundFreeHub.GetComponent<AudioSource>().pitch = pitch;
			}
		}
	}
	
	/// <summary>
	/// Handles touchdown on a non-grind surface. The jump and combo flags are cleared before the
	/// slam check, so they are reset even during a slam.
	/// </summary>
	private void OnFallLand()
	{
		// Record the slope that you landed on
		lastCollisionSlope = 0.0f;

		grindPoseBeforeGrind = false;
		jumpTrickComboCount = 0;
		preventJumpBoost = false;
		lastJumpWasInertia = false;

		if (currentMoveType == MOVE_SLAMMING)
		{
			return;
		}

		forwardBoost = false;
		
		boosting = false;
		// Landing always restores the normal grind depth that a ledge or deep grind may have
		// changed.
		Tile.grindDepth = Tile.normalGrindDepth;
		
		currentTrick = TRICK_NONE;
		currentMoveType = MOVE_ROLLING;
		trickBufferAllowed = true;
		
		StopAllLoopingSounds();
		
		PlaySound(soundRolling);
		
		// Ends the combo only after the trick state has been reset to rolling.
		EndTrickCombo();

		// If you are flipping (e.g. you didn't land before the flip could complete), stop the flip.
		
		if (isFlipping == true)
		{
			// currTile must be non-null here. The landing branches below also read its slope.
			float slope = currTile.GetSlopeAtCollisionPoint (collisionPoint);
			float skaterZ = theSkater.rotation.eulerAngles.z;
            
			// After more than one backflip rotation, the skater's z angle must be within 20
			// degrees of 90 minus the slope, or the landing becomes a slam. For example, on a 10
			// degree slope the allowed angle is 60 to 100.
			if (numberOfBackflipRotations > 1)
			{
				float backflipCheck = (90.0f-slope);
				
				if (skaterZ > backflipCheck+20.0f || skaterZ < backflipCheck-20.0f)
				{
					StopFlip();
					OnSlamStart();
					return;
				}
			}
            
			StopFlip();
		}
		
		// need to check what the slope is to determine what kind of effect landing has on move vector
        if (moveVector.y > softLandingThreshold)
        {
            // Backward speed is clamped to zero so a landing never sends the skater in reverse.
            if (moveVector.x < 0f)
            {
                moveVector.x = 0f;
            }
            
            float slope = currTile.GetSlopeAtCollisionPoint(collisionPoint);

			DoTrick(TRICK_LAND_SOFT);
            
            // Landing on a downslope costs friction and kills the vertical speed. Steeper than -20
            // also scales the remaining speed by 0.9.
            if (slope < 0f)
            {
                moveVector.x -= frictionLandSoft;
                moveVector.y = 0f;
                
                PlaySound(soundLand);
                
                if ( slope < -20f )
                {
                    moveVector.x *= 0.9f;
                    moveVector.y *= 0.9f;
                }
            }
            else
            {
                // On flat ground or an upslope, vertical speed turns into forward speed. For
                // example, y -30 on a 45 degree slope adds -30 * 1 * -0.15 = 4.5.
                moveVector.x += moveVector.y * (slope/45) * -0.15f;
                
                PlaySound(soundLand);
            }
        }
        else
        {
            if (moveVector.x < 0f)
            {
                moveVector.x = 0f;
            }
            
            float slope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
            
			// A downslope landing in this branch counts as a hard landing.
			if (slope < 0f)
			{
                DoTrick(TRICK_LAND_HARD);
                if ( slope < -20f )
                {
                    moveVector.x *= 0.9f;
                    moveVector.y *= 0.9f;
                }
                
                PlaySound(soundLand);
                
			}
			else
			{
                DoTrick(TRICK_LAND_SOFT);
                
				// Uses the same conversion as the soft branch at double the factor, 0.3.
				moveVector.x += moveVector.y * (slope/45) * -0.3f;
                
                PlaySound(soundLand);
			}
        }

		// Capture the vertical, on any landing
		moveVector.y = 0f;
        
		// prevTrick is cleared only when no trick is still running.
		if (!IsTricking())
		{
			prevTrick = TRICK_NONE;
		}
        
        // The horn is rate-limited by carHornDelay and its timer restarts each time it plays.
        if (currTile.IsVehicle(theSkater) && timeSinceCarHorn > carHornDelay)
        {
            PlaySound(soundCarHorn);
            timeSinceCarHorn = 0.0f;
        }
	}

	/// <summary>
	/// Starts a boost from a boost tile. It overwrites the vertical speed and raises the forward
	/// speed to at least popBoostMinXForce. A slam in progress blocks it.
	/// </summary>
	private void OnBoostStart()
	{
		if (currentMoveType == MOVE_SLAMMING)
		{
			return;
		}

		// While boosting is true, OnJumpStart refuses to start a jump until a landing or slam
		// clears it.
		boosting = true;
		boostingCombo = true;
		
		moveVector.y = popBoostForce;
		moveVector.x = Mathf.Max(moveVector.x, popBoostMinXForce);
		
		StopAllLoopingSounds();

		if (!GlobalSettings.useSkater)
		{
			PlaySound(soundFreeHub);
		}

		PlaySound(soundBoost);

		DoTrick(TRICK_BUNNY_HOP);

		// A boost puts the skater in the air like a jump, so landing detection goes through
		// OnFallLand.
		currentMoveType = MOVE_JUMPING;
		collisionLock = false;
		
		// The emitter is moved to the skater before emitting so the particles appear at the
		// skater's current position.
		boostEmitter.transform.position = theSkater.position;
		boostEmitter.Emit();
	}

	/// <summary>
	/// Handles a bail. A life is taken before the state changes, and the combo is cancelled so a
	/// bail scores nothing.
	/// </summary>
	private void OnSlamStart()
	{
		SubtractLife();

		currentMoveType = MOVE_SLAMMING;		
		
		CancelCombo();

		// Level select add life
		if ( GlobalSettings.levelSelectMode == true )
		{			
			// In level select the slam count is saved and then reloaded, so the in-memory data
			// matches what was stored.
			GlobalSettings.AddLevelSelectSlamCount();
			GlobalSettings.SaveLevelSelectUserData();
			GlobalSettings.LoadLevelSelectUserData();
		}
		UpdateCurrentScore();
		ResetTokens ();
		
		// Reset joystick position on bails
		ResetJoystick();

		// Restore the manual buttons when bailed!
		if ( GlobalSettings.levelSelectAutoMode == true )
		{
			ResetAutoModeButtons();
		}
		else
		{
			ResetManualModeButtons();
		}
        
		// Every sound stops before the scream plays, so the scream is the only sound heard.
		StopAllSounds();
		
		if (GlobalSettings.screamEnabled)
		{
			PlaySound(soundSlam);
		}
		
		// Clears boosting so a jump can start again after the bail.
		boosting = false;
	}
	
	/// <summary>
	/// Shows the push button in its released state, but only when the on-screen controls are
	/// visible.
	/// </summary>
	private void ResetManualModeButtons()
	{
		if ( GlobalSettings.showControls == true )
        {
        	ShowGUIPart(GUI_buttonPushUpTransform);
        	HideGUIPart(GUI_buttonPushDownTransform);
        }
	}

	/// <summary>
	/// Returns the knob to the centre position recorded when the sprites were built. This applies
	/// only in manual mode with controls shown.
	/// </summary>
	private void ResetJoystick()
	{
		// If in manual mode
		if ( GlobalSettings.levelSelectAutoMode == false )
		{
			// If controls are enabled
			if ( GlobalSettings.showControls == true )
			{
				GUI_joystickKnobTransform.localPosition = joystickKnobCenter;
			}
		}
	}
    
	/// <summary>
	/// Handles arrival on a grindable surface. The jump flags are cleared before the slam check, as
	/// in OnFallLand.
	/// </summary>
	private void OnGrindStart()
	{
		// Record the slope that you landed on
		lastCollisionSlope = 0.0f;
		
		grindPoseBeforeGrind = false;
		preventJumpBoost = false;
		lastJumpWasInertia = false;
		jumpTrickComboCount = 0;

		// If you're in the middle of slamming, don't reset.
		if (currentMoveType == MOVE_SLAMMING)
		{
			return;
		}
		
		trickBufferAllowed = true;

		// vehicle bonus
		if (currTile.IsVehicle(theSkater))
		{
			vehicleBonus = true;
		}
		
		// Speed conversion and sound changes happen only on entering a grind, not on each
		// collision during one.
		if (currentMoveType != MOVE_GRINDING)
		{
			float slope = currTile.GetSlopeAtCollisionPoint(collisionPoint);
			if (slope > 1f)
			{
				// On slopes above 1 degree, vertical speed becomes forward speed. For example, y
				// -20 on a 50 degree slope adds -20 * 2 * 0.25 * -1 = 10. The result is raised to
				// at least minGrindSpeed.
				moveVector.x += (moveVector.y * (slope/25) * .25f * -1);
				if (moveVector.x < minGrindSpeed)
				{
					moveVector.x = minGrindSpeed;
				}
				moveVector.y = 0f;
			}
			else
			{
				// On flat or downward slopes the conversion factor is much smaller, 0.03. Speed is
				// again floored at minGrindSpeed.
				moveVector.x += moveVector.y * (slope/25) * -.03f;
				moveVector.y = 0f;
				
				if (moveVector.x < minGrindSpeed)
				{
					moveVector.x = minGrindSpeed;
				}
			}
            // A grind trick already chosen in the air is kept. Otherwise the default grind trick
            // is used.
            if (IsGrindTrick(currentTrick) == false)
            {
                DoTrick(defaultGrindTrick);
            }
			currentMoveType = MOVE_GRINDING;
			
			soundRolling.GetComponent<AudioSource>().Stop();
			if (currTile != null)
			{
				if (currTile.IsLedge(theSkater))
				{
					StopAllLoopingSounds();
					if ( useLedgeSoundOnRails )
					{
						PlaySound(soundLedgeGrind);
					}
					else
					{
						PlaySound(soundRailGrind);
						PlaySound(soundRailHit);
					}
                    
                    if (IsDeepGrindTrick(currentTrick))
                    {
                        Tile.grindDepth = Tile.ledgeSmithGrindDepth;
                    }
                    else
                    {
                        Tile.grindDepth = Tile.ledgeGrindDepth;
                    }
				
		            if (currTile.IsVehicle(theSkater) && timeSinceCarHorn > carHornDelay)
		            {
		                PlaySound(soundCarHorn);
		                timeSinceCarHorn = 0.0f;
		            }
				}
				else
				{
					StopAllLoopingSounds();
					if ( useLedgeSoundOnRails )
					{
						PlaySound(soundLedgeGrind);
					}
					else
					{
						PlaySound(soundRailGrind);
						PlaySound(soundRailHit);
					}

					Tile.grindDepth = Tile.normalGrindDepth;
					
					if (IsDeepGrindTrick(currentTrick))
					{
						Tile.grindDepth = Tile.smithGrindDepth;
					}
                    else
                    {
                        Tile.grindDepth = Tile.normalGrindDepth;
                    }
				}
                // Re-runs the collision with the new grind depth so the skater snaps to the grind
                // surface at once.
                currTile.CheckCollision(theSkater, collisionPoint, true);
			}
		}
		grindPoseBeforeGrind = false;
	}
	
	/// <summary>
	/// Sets the target speed for a push, which is the current speed plus pushBoostIncrease. A slam
	/// in progress blocks it.
	/// </summary>
	private void OnPushStart()
	{
		if (currentMoveType == MOVE_SLAMMING)
		{
			return;
		}
        
		forwardBoostAmount = moveVector.x + pushBoostIncrease;
		forwardBoost = true;
	}
	
	private bool CheckOutsideMinimumJumpDistance()
	{
		return false;
	}
	
	/// <summary>
	/// Decides the state change for a contact with currentTile. The order sets the priority: slam
	/// checks come first, then boost tiles, leaving a grind, jump tiles and finally ordinary
	/// collisions.
	/// </summary>
	private void TestCollision(Tile currentTile)
	{
		currTile = currentTile;
		
		// While slamming do NOTHING
		if (currentMoveType == MOVE_SLAMMING)
		{			
		}
        // Slam if you hit a head
		else if (currentTile.CheckSlam(headCollisionPoint))
		{
			// reset vector...if you come to a sudden stop you wont
			// see any interesting while flying in the air
			moveVector.x = 0f;
			// Forward speed is zeroed and a fixed downward speed is set so the bail drops instead
			// of sliding.
			moveVector.y = -15.0f;
			
			OnSlamStart();
		}
        // Slam if you hit below (e.g. lateral slam, steep wall)
        else if (currentTile.CheckSlam(collisionPoint))
        {
			// reset vector...if you come to a sudden stop you wont
			// see any interesting while flying in the air
			moveVector.x = 0f;
			moveVector.y = -15.0f;

			OnSlamStart();
        }
		else if (currentTile.CheckBoost(theSkater))
		{
			// The check stops an ongoing boost from restarting every frame the skater is over the
			// tile.
			if (!boosting)
			{
				OnBoostStart();
			}
		}
		else if (currentMoveType == MOVE_GRINDING && !currentTile.IsGrind(theSkater))
		{
			// if you were grinding and you find a block surface	
			trickBufferAllowed = true;
			OnFallStart();
        }
		else if (CheckForJumpTile())
		{
        }
		else if (currentMoveType == MOVE_FALLING || currentMoveType == MOVE_GRINDING || currentMoveType == MOVE_ROLLING || (currentMoveType == MOVE_JUMPING && CheckOutsideMinimumJumpDistance()))
		{			
			// backpedaling...you went from grinding to some other
			// surface that doesn't let you grind
			// if grinding or rolling, check all collisions and
			// accept the shortest distance as a valid collision
			
			bool hadCollision = false;
			// Rolling and grinding use the third CheckCollision argument set to true. Falling uses
			// false.
			if (currentMoveType == MOVE_ROLLING || currentMoveType == MOVE_GRINDING)
			{
				hadCollision = currentTile.CheckCollision(theSkater, collisionPoint, true);
			}
			else
			{
				hadCollision = currentTile.CheckCollision(theSkater, collisionPoint, false);
			}
			
			if (hadCollision)
			{
				// The lock holds while the skater stays in contact. Jump and boost clear it.
				collisionLock = true;
				if (currentTile.IsGrind(theSkater))
				{
					// OnGrindStart runs only on the transition into a grind.
					if (currentMoveType != MOVE_GRINDING)
					{
						OnGrindStart();
					}
				}
				else if (currentMoveType != MOVE_ROLLING)
				{
					if (currentMoveType == MOVE_FALLING)
					{
						OnFallLand();
					}
					else if (currentMoveType == MOVE_JUMPING)
					{
						OnFallLand();
					}
				}
			}
			else
			{
				collisionLock = false;
			}
        }
	}

	/// <summary>
	/// Returns true, and starts a fall, when the skater leaves a jump tile for a different tile.
	/// Comparing tile IDs stops a single tile from firing this again.
	/// </summary>
	public bool CheckForJumpTile()
	{
		if (prevTile != null && prevTile.IsJumpTile() && 
			currTile != null && currTile.GetTileID()!=prevTile.GetTileID())
		{
            // Jump tile!
			trickBufferAllowed = true;
			OnFallStart();

			return true;
		}

        return false;
	}

	/// <summary>
	/// Builds a quad centred on pos and textured from one rectangle of an atlas. atlasCoords needs
	/// at least four entries: left, top, right and bottom in pixels. They are converted to UVs with
	/// v flipped. The shared material, its texture and its shader are changed, which affects every
	/// user of that material.
	/// </summary>
	public GameObject CreateQuadMesh(string labelText, Vector3 pos, float quadWidth, float quadHeight, Material objMaterial, float[] atlasCoords, float textureWidth, float textureHeight)
    {
		// labelText : Name sent to the GameObject, to call it by name later
        // pos: Along with quadWidth and quadHeight describe the dimensions and position of the quad. The center of the quad is the anchor for positioning it.
		// objMaterial: Associates a material with the GameObject. The material is responsible for associating an image with our GameObject.
		// atlasCoords: Describes bounds for the sprite (left, top, right, bottom) based on an atlas
		// textureWidth: Image width. Atlas image width in this context, in texture space.
		// textureHeight: Image height. Atlas image height in this context, in texture space.
		
        GameObject gameObject = new GameObject(labelText);
		gameObject.AddComponent(typeof(MeshRenderer));
		
		// Vertices: Maintains a set of points.
		Vector3[] vertices = new Vector3[4];
		// UVs: Is the image texture coordinates
		Vector2[] UVs = new Vector2[4];
		
		// Bind a material to the mesh - give it our GUI shader and guiAnim texture
		gameObject.GetComponent<Renderer>().sharedMaterial = objMaterial;
		gameObject.GetComponent<Renderer>().sharedMaterial.mainTexture.filterMode = FilterMode.Bilinear;
		gameObject.GetComponent<Renderer>().sharedMaterial.mainTexture.anisoLevel = 0;
		
		// set material shader
		gameObject.GetComponent<Renderer>().sharedMaterial.shader = fastShader;
		
		// Here, the Mesh is added to it. The Mesh is a collection of triangles that the hardware can render.
		// MeshFilter is the interface for storing the Mesh.
		// This combination of components will be all we need to render our new textured GameObject.
		MeshFilter meshFilter = gameObject.AddComponent(typeof(MeshFilter)) as MeshFilter;
		Mesh planeMesh = new Mesh();
		meshFilter.mesh = planeMesh;  // expose the Mesh that we're about to construct through it's interface
		
		// Describe the geometry for our quad: (upperLeft is defined first)
		Vector3 upperLeft = new Vector3(-quadWidth / 2.0f, quadHeight / 2.0f, 0.0f);
		vertices[0] = upperLeft;  //  Upper Left
		vertices[1] = upperLeft + new Vector3(quadWidth, 0.0f, 0.0f); //  Upper Right
		vertices[2] = upperLeft + new Vector3(quadWidth, -quadHeight, 0.0f); //  Lower Right
		vertices[3] = upperLeft + new Vector3(0.0f, -quadHeight, 0.0f); //  Lower Left
		
		// (texture coordinates are specified counter-clockwise from bottom left of image texture)
		// x,y of quad vertext -> corresponding u,v for image texture coordinate
		// The UVs we calculate are what actually pull out the portion of our texture we want.
		// UVs array is a list of 2D vectors and by manipulating these values we can cut and stretch the image onto our quads.
		// (we calculate beginning x pixel over total width (= x in u coords), and inverse of beginning y pixel over total height (= y in v coords) (UV 0,0 = bottom left of texture)
		
		float uIPxLeft = atlasCoords[0] / textureWidth;
		// Worked example: left 0, top 0, right 128 and bottom 64 in a 512 atlas give u from 0 to
		// 0.25 and v from 1 to 0.875.
		float uvIPxTop = 1.0f - atlasCoords[1] / textureHeight;
		
		float uIPxRight = atlasCoords[2] / textureWidth;
		float uvIPxBottom = 1.0f - atlasCoords[1] / textureHeight;
		
		float uIPxRight2 = atlasCoords[2] / textureWidth;
		float uvIPxBottom2 = 1.0f - atlasCoords[3] / textureHeight;
		
		float uIPxLeft2 = atlasCoords[0] / textureWidth;
		float uvIPxTop2 = 1.0f - atlasCoords[3] / textureHeight;
		
		UVs[0] = new Vector2 (uIPxLeft, uvIPxTop);
		UVs[1] = new Vector2 (uIPxRight, uvIPxBottom);
		UVs[2] = new Vector2 (uIPxRight2, uvIPxBottom2);
		UVs[3] = new Vector2 (uIPxLeft2, uvIPxTop2);		
		
		// Set an array of triangles (3 point polygons) that describe HOW the mesh is stitched together to make the quad surface.
		// Dual triangles!
		int[] triangles = new int[6] {
			0, 1, 2,
			2, 3, 0
		};
		
		// Assign these values to the object's mesh.
		planeMesh.vertices = vertices;
		planeMesh.uv = UVs;
		planeMesh.triangles = triangles;
		planeMesh.RecalculateNormals();
		
		// Move the gameObject into it's new position
		gameObject.transform.position = pos;

		return gameObject;
    }
	
	/// <summary>
	/// Hides every sprite built by CreateGeneratedSprites.
	/// </summary>
	public void HideGeneratedSprites()
	{
		HideGUIPart(GUI_skullTransform);
		HideGUIPart(GUI_tokenTransform);
		
		HideGUIPart(GUI_buttonPushUpTransform);
		HideGUIPart(GUI_buttonPushDownTransform);
		HideGUIPart(GUI_buttonTrickUpTransform);
		HideGUIPart(GUI_buttonTrickDownTransform);
		HideGUIPart(GUI_joystickRingTransform);
		HideGUIPart(GUI_joystickKnobTransform);
		
		HideGUIPart(GUI_pauseTransform);
		
		HideGUIPart(GUI_bailedTransform);

		HideGUIPart(GUI_star1);
		HideGUIPart(GUI_star2);
		HideGUIPart(GUI_star3);
		HideGUIPart(GUI_star4);
		HideGUIPart(GUI_star5);
		HideGUIPart(GUI_star6);
		HideGUIPart(GUI_star7);
		HideGUIPart(GUI_star8);
		HideGUIPart(GUI_star9);

		HideGUIPart(GUI_hourglassTransform);
	}

	/// <summary>
	/// Builds the in-game GUI quads under inGameGuiParent. Each positioned element is created at a
	/// default spot and then moved to its screen corner. The bailed banner, pause button, knob and
	/// stars all depend on this order.
	/// </summary>
	public void CreateGeneratedSprites()
	{
		GameObject meshRef;

		float overallScale = 0.8f;

		// BAILED
		meshRef = CreateQuadMesh("GEN_BAILED", new Vector3(centerX, centerY, -1f), 5.0f*4, 2.0f*4, inGameGuiAtlasMaterial, guiBailedCoords, 512.0f, 512.0f);
		meshRef.transform.parent = inGameGuiParent;
		// A MeshCollider is added only to the bailed banner and the pause button.
		meshRef.AddComponent<MeshCollider>();
		GUI_bailedTransform = meshRef.transform;
		HideGUIPart(GUI_bailedTransform);
		
		// PAUSE
		float[] guiPauseCoords = guiPauseCoordsDark;
		// Location 4 uses the light pause icon. All other locations use the dark one.
		if ( GlobalSettings.levelSelectCurrentLocationNumber == 4 )    // 4 == Venice
		{
			guiPauseCoords = guiPauseCoordsLight;
		}
		meshRef = CreateQuadMesh("GEN_PAUSE", new Vector3(centerX-22.75f, centerY+16.3f, -1f), 7f, 7f, inGameGuiAtlasMaterial, guiPauseCoords, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_LEFT, 5.0f, 4.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		meshRef.AddComponent<MeshCollider>();
		GUI_pauseTransform = meshRef.transform;

		// SKULL
		meshRef = CreateQuadMesh("GEN_SKULL", new Vector3(centerX-19f, centerY+18.25f, -1), 2.5f, 2.5f, inGameGuiAtlasMaterial, guiSkullCoords, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_LEFT, 9.0f, 2.4f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_skullTransform = meshRef.transform;

		// TOKEN
		meshRef = CreateQuadMesh("GEN_TOKEN", new Vector3(centerX+25f, centerY+15.2f, -1), 2.5f, 2.5f, inGameGuiAtlasMaterial, guiTokenCoords, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, 3.0f, 5.2f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_tokenTransform = meshRef.transform;
		
		// UP	
		meshRef = CreateQuadMesh("GEN_PUSH_UP", new Vector3(centerX-18f, centerY-14f, -1f), 14.0f*overallScale, 8.5f*overallScale, inGameGuiAtlasMaterial, guiButtonPushUpCoords, 512.0f, 512.0f);
		// The push, trick and joystick sprites are placed with the GlobalSettings corner placement,
		// as are the other sprites.
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 8.0f, 5.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_buttonPushUpTransform = meshRef.transform;
		
		// DOWN
		meshRef = CreateQuadMesh("GEN_PUSH_DOWN", new Vector3(centerX-18f, centerY-14f, -1f), 14.0f*overallScale, 8.5f*overallScale, inGameGuiAtlasMaterial, guiButtonPushDownCoords, 512.0f, 512.0f);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 8.0f, 5.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_buttonPushDownTransform = meshRef.transform;
		
		// TRICK UP
		meshRef = CreateQuadMesh("GEN_TRICK_UP", new Vector3(centerX+18f, centerY-14f, -1f), 14.0f*overallScale, 8.5f*overallScale, inGameGuiAtlasMaterial, guiButtonTrickUpCoords, 512.0f, 512.0f);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8.0f, 5.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_buttonTrickUpTransform = meshRef.transform;
		
		// TRICK DOWN
		meshRef = CreateQuadMesh("GEN_TRICK_DOWN", new Vector3(centerX+18f, centerY-14f, -1f), 14.0f*overallScale, 8.5f*overallScale, inGameGuiAtlasMaterial, guiButtonTrickDownCoords, 512.0f, 512.0f);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8.0f, 5.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_buttonTrickDownTransform = meshRef.transform;
		
		// JOY RING
		meshRef = CreateQuadMesh("GEN_JOY_RING", new Vector3(centerX+19f, centerY-14f, -1f), 15.0f*overallScale, 12.0f*overallScale, inGameGuiAtlasMaterial, guiJoystickRingCoords, 512.0f, 512.0f);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8.0f, 7.0f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_joystickRingTransform = meshRef.transform;
		
		// JOY KNOB
		meshRef = CreateQuadMesh("GEN_JOY_KNOB", new Vector3(centerX+18.95f, centerY-4.05f, -1.1f), 9.5f*overallScale, 7.5f*overallScale, inGameGuiAtlasMaterial, guiJoystickKnobCoords, 512.0f, 512.0f);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 8.0f, 7.4f, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_joystickKnobTransform = meshRef.transform;
		// Records the knob's local position after corner placement. ResetJoystick returns the knob
		// here.
		joystickKnobCenter = GUI_joystickKnobTransform.localPosition;

		// STARS
		Vector3 starPosition = new Vector3( centerX+25f, centerY+18.4f, -1 );
		float starWidth = 2.5f;
		float starHeight = 2.5f;
		float starXPaddingScreenPixels = 3.0f;
		float starYPaddingScreenPixels = 2.0f;

		// STAR 1
		meshRef = CreateQuadMesh("GEN_STAR_1", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords1, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star1 = meshRef.transform;
		
		// STAR 2
		meshRef = CreateQuadMesh("GEN_STAR_2", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords2, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star2 = meshRef.transform;
		
		// STAR 3
		meshRef = CreateQuadMesh("GEN_STAR_3", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords3, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star3 = meshRef.transform;
		
		// STAR 4
		meshRef = CreateQuadMesh("GEN_STAR_4", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords4, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star4 = meshRef.transform;
		
		// STAR 5
		meshRef = CreateQuadMesh("GEN_STAR_5", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords5, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star5 = meshRef.transform;
		
		// STAR 6
		meshRef = CreateQuadMesh("GEN_STAR_6", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords6, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star6 = meshRef.transform;
		
		// STAR 7
		meshRef = CreateQuadMesh("GEN_STAR_7", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords7, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star7 = meshRef.transform;
		
		// STAR 8
		meshRef = CreateQuadMesh("GEN_STAR_8", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords8, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star8 = meshRef.transform;
		
		// STAR 9
		meshRef = CreateQuadMesh("GEN_STAR_9", starPosition, starWidth, starHeight, inGameGuiAtlasMaterial, guiScoreStarCoords9, 512.0f, 512.0f);
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, starXPaddingScreenPixels, starYPaddingScreenPixels, meshRef.transform, mainCameraActualCamera );
		meshRef.transform.parent = inGameGuiParent;
		GUI_star9 = meshRef.transform;
		
		// LOADING ICON
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, 4.0f, 6.0f, loadingIcon, mainCameraActualCamera );

		// HOURGLASS
		if ( GlobalSettings.raceMode == true )
		{
			// The hourglass exists only in race mode, so GUI_hourglassTransform stays unassigned
			// otherwise.
			meshRef = CreateQuadMesh("GEN_HOURGLASS", new Vector3(centerX+15f, centerY+18.2f, -1), 2.3f, 2.5f, inGameGuiAtlasMaterial, guiRaceHourglass, 512.0f, 512.0f);
			SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, 2.0f, 2.0f, meshRef.transform, mainCameraActualCamera );
			meshRef.transform.parent = inGameGuiParent;
			GUI_hourglassTransform = meshRef.transform;
		}

		// The 3D text objects are placed after the sprites, using the same corner offsets.
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_LEFT, 11.0f, 0.25f, GUI_lives3DText, mainCameraActualCamera );
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_LEFT, 15.0f, 0.25f, GUI_tricks3DText, mainCameraActualCamera );
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, 5.0f, 0.25f, GUI_score3DText, mainCameraActualCamera );
		SetTransformRelativeToCorner( GUICorner.CORNER_TOP_RIGHT, 5.0f, 3.3f, GUI_tokens3DText, mainCameraActualCamera );
	}

	void OnDestroy()
	{
	}

    /// <summary>
    /// Pauses and resumes the Supersonic agent together with the app.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        if ( pauseStatus == true )
        {
            Supersonic.Agent.onPause();
        }
        else
        {
            Supersonic.Agent.onResume();
        }
    }
}
