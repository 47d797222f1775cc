/*
 * Maps the skater onto the level grid, tilts the sprite to the slope of the tile under it, decides
 * which requested trick replaces the current one, and steps that trick's sprite-sheet frames; it
 * also runs the slam, reset and fall flows. FindCurrentTiles turns the mid and rear points into
 * grid cells and Tile objects in currTile and currRearTile, which UpdateRotation, DoTrick and the
 * grind range checks then read. DoTrick only changes currentTrick (and resets currentFrame through
 * TrickFinished); UpdateSkaterFrames later advances currentFrame by frameTimer and draws through
 * SetSkaterFrame. ResetGame ends in SetStandingPose, whose push-off animation calls
 * DropBoardAndTakeOff to start rolling.
 */
using UnityEngine;

public partial class SkaterControl : MonoBehaviour {
	/// <summary>
	/// While a flip runs this leaves the rotation alone. When slamming, the sprite spins instead of
	/// following the slope.
	/// </summary>
	void UpdateRotation(float rotationAmount, int tileID) {
		if(isFlipping) {
			return;
		}

		Quaternion rotationQuat = theSkater.rotation;
		bool doRotation = false;
		if(currentMoveType == MOVE_SLAMMING) {
			//make the skater spin really fast
			theSkater.Rotate(new Vector3(0, 0, 1000 * currentDelta));
			return;
		}
		// A tile ID of 0 levels the skater out. Otherwise the target angle is -rotationAmount on
		// z, so a positive amount tilts clockwise. doRotation stays false only when rotationAmount
		// is NaN, because every other value matches one of the three comparisons.
		if(tileID != 0) {
			if(rotationAmount > 0) {
				rotationQuat = Quaternion.Euler(new Vector3(0, 0, -rotationAmount));
				doRotation = true;
			} else if(rotationAmount < 0) {
				rotationQuat = Quaternion.Euler(new Vector3(0, 0, -rotationAmount));
				doRotation = true;
			} else if(rotationAmount == 0) {
				rotationQuat = Quaternion.Euler(new Vector3(0, 0, 0));
				doRotation = true;
			}
		} else {
			rotationQuat = Quaternion.Euler(new Vector3(0, 0, 0));
			doRotation = true;
		}
		
		// Slerp with t = currentDelta * speed closes that fraction of the remaining angle each
		// frame; for example, a speed of 10 at 0.016 s closes 16% per frame, and any t of 1 or
		// more snaps straight to the target. Speed choice: while locked to a surface, a grind tile
		// under the skater gets the grind speed, any other tile the fast speed, and no tile the
		// slow speed. In the air, the slow speed is used once rotationTilesAway is 3 or more.
		if(doRotation) {
			if(collisionLock) {
				if(currTile != null) {
					if(currTile.IsGrind(theSkater)) {
						theSkater.rotation = Quaternion.Slerp(theSkater.rotation, rotationQuat, currentDelta * grindRotationSlerpSpeed);
					} else {
						theSkater.rotation = Quaternion.Slerp(theSkater.rotation, rotationQuat, currentDelta * fastRotationSlerpSpeed);
					}
				} else {
					theSkater.rotation = Quaternion.Slerp(theSkater.rotation, rotationQuat, currentDelta * slowRotationSlerpSpeed);
				}
			} else {
				if(rotationTilesAway >= 3) {
					theSkater.rotation = Quaternion.Slerp(theSkater.rotation, rotationQuat, currentDelta * slowRotationSlerpSpeed);
				} else {
					theSkater.rotation = Quaternion.Slerp(theSkater.rotation, rotationQuat, currentDelta * rotationSlerpSpeed);
				}
			}
		} else {
			skaterSlopeYOffset = 0.0f;
		}
	}
	
	Vector2 GetCurrentTileIndex() {
		return GetCurrentTileIndex(POINT_MID);
	}
	
	/// <summary>
	/// The two child transforms are looked up by name only once and then cached. The rear point is
	/// the child named "LeftPoint". Any pointID other than POINT_REAR falls back to the mid point.
	/// </summary>
	Vector2 GetCurrentTileIndex(int pointID) {
		if(skaterMidPoint == null) {
			skaterMidPoint = theSkater.Find("MidPoint");
		}
		if(skaterRearPoint == null) {
			skaterRearPoint = theSkater.Find("LeftPoint");
		}
		Transform point = skaterMidPoint;
		if(pointID == POINT_MID) {
			point = skaterMidPoint;
		}
		if(pointID == POINT_REAR) {
			point = skaterRearPoint;
		}
		// Shifting by half a tile puts cell edges halfway between tile origins. The cast truncates
		// toward zero, and the row is negated so that rows grow downward. Example with tiles of
		// size 1: x 2.6 gives 3.1, so column 3; y -2.6 gives -3.1, truncated to -3, so row 3.
		// Points less than one tile left of or above the origin also land in column or row 0.
		float adjX = point.position.x + (GlobalSettings.tileWidth / 2.0f);
		float adjY = point.position.y - (GlobalSettings.tileHeight / 2.0f);
		int tileX = (int)(adjX / tileWidth);
		int tileY = (int)(adjY / tileHeight) * -1;
		return new Vector2((float)tileX, (float)tileY);
	}

	/// <summary>
	/// Same conversion as GetCurrentTileIndex, but for any world point instead of a skater child.
	/// </summary>
	Vector2 GetTileIndexByCoords(float xp, float yp) {
		float adjX = xp + (GlobalSettings.tileWidth / 2.0f);
		float adjY = yp - (GlobalSettings.tileHeight / 2.0f);
		int tileX = (int)(adjX / tileWidth);
		int tileY = (int)(adjY / tileHeight) * -1;
		return new Vector2((float)tileX, (float)tileY);
	}
	
	/// <summary>
	/// Goes roughly the other way: from cell coordinates to a world position where the skater would
	/// stand. Y is negated to match the downward row order, raised by half the skater's height and
	/// lowered by Tile.collisionBuffer. Example: yp 3, tile height 1, skater height 1 gives -3 +
	/// 0.5 - collisionBuffer.
	/// </summary>
	Vector2 GetTilePositionFromXY(float xp, float yp) {
		float posX = xp * tileWidth;
		float posY = yp * -tileHeight + (GlobalSettings.skaterHeight / 2.0f) - Tile.collisionBuffer;
		return new Vector2(posX, posY);
	}
	
	/// <summary>
	/// Must run before UpdateRotation, DoTrick and the range checks in a frame, since they read
	/// currTile, and tilePos and tilePosRear are refreshed here.
	/// </summary>
	void FindCurrentTiles() {
		tilePos = GetCurrentTileIndex(POINT_MID);
		int currTileX = (int)tilePos.x;
		int currTileY = (int)tilePos.y;
		tilePosRear = GetCurrentTileIndex(POINT_REAR);
		int currRearTileX = (int)tilePosRear.x;
		int currRearTileY = (int)tilePosRear.y;
		currTile = GetTileAtIndex(currTileX, currTileY, true);
		currRearTile = GetTileAtIndex(currRearTileX, currRearTileY, true);
	}
	
	/// <summary>
	/// levelMap is indexed [row, column], so GetLength(1) is the column count and GetLength(0) the
	/// row count. Cells outside the map, and cells with a value of 0 or less, give null.
	/// tileMappings needs an entry at every positive value the map holds. checkSlams does not
	/// affect the result.
	/// </summary>
	Tile GetTileAtIndex(int xPos, int yPos, bool checkSlams) {
		int currX = xPos;
		int currY = yPos;
		
		if(currX < 0 || currX >= levelSetupScript.levelMap.GetLength(1)) {
			return null;
		}
		if(currY < 0 || currY >= levelSetupScript.levelMap.GetLength(0)) {
			return null;
		}
		int tileType = levelSetupScript.levelMap[currY, currX];
		if(tileType > 0) {
			if(tileMappings[tileType] != null) {
				// tileMappings holds one Tile per tile type; each lookup gets its own Tile of that
				// type placed at this cell, so cells of one type looked up together (the mid and
				// rear points, the grind search) each keep their own position.
				Tile cell = (Tile)System.Activator.CreateInstance(tileMappings[tileType].GetType());
				// The world position mirrors the grid: x grows with the column, y falls as the row
				// grows. The mapped type needs a parameterless constructor for
				// Activator.CreateInstance.
				cell.tilePos = new Vector3(tileWidth * currX, tileHeight * currY * -1.0f, tileZPos);
				return cell;
			}
			return tileMappings[tileType];
		} else {
			return null;	
		}
	}
	
	/// <summary>
	/// No trick, pedal, push, the two landings and every grind (the filler set) count as not
	/// tricking. Any other trick, including TRICK_PUSH_OFF, TRICK_VICTORY and TRICK_RACE_LOST,
	/// counts as tricking, whatever the move type.
	/// </summary>
	bool IsTricking() {
		if(currentTrick == TRICK_NONE) {
			return false;
		}
		if(currentTrick == TRICK_PEDAL || currentTrick == TRICK_PUSH) {
			return false;
		}
		if(currentTrick == TRICK_LAND_SOFT || currentTrick == TRICK_LAND_HARD) {
			return false;
		}
		if(IsFillerTrick(currentTrick)) {
			return false;
		}
		if(currentMoveType == MOVE_FALLING || currentMoveType == MOVE_JUMPING) {
			return true;
		}
		return true;
	}
	
	/// <summary>
	/// True only for tile types 15 through 21 inclusive.
	/// </summary>
	bool IsFillerTile(int tileType) {
		if(tileType == 15 || tileType == 16 || tileType == 17 
		|| tileType == 18 || tileType == 19 
		|| tileType == 20 || tileType == 21) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// These 14 tricks are the same set that IsGrindTrick accepts, so a grind never counts as
	/// tricking in IsTricking. In DoTrick, a grind is the only trick that can cut into a running
	/// air trick.
	/// </summary>
	bool IsFillerTrick(int trickType) {
		if(trickType == TRICK_TOOTHPICK || trickType == TRICK_ICEPICK || trickType == TRICK_PEG_GRIND || trickType == TRICK_BMX_SMITH || trickType == TRICK_BMX_FEEBLE 
		|| trickType == TRICK_NOSE_BLUNT || trickType == TRICK_NOSESLIDE || trickType == TRICK_SMITH_GRIND || trickType == TRICK_5050_GRIND || trickType == TRICK_FIVE_O 
		|| trickType == TRICK_KROOKS || trickType == TRICK_BACKLIP || trickType == TRICK_DARKSLIDE || trickType == TRICK_BOARDSLIDE) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The tighter test is made against collisionPoint and covers 11 cells relative to the mid
	/// point. Rows grow downward, so "+" rows are below: column x at rows +1 to +3, column x+1 at
	/// rows 0 to +3, and columns x+2 and x+3 at rows +2 and +3. It fills only slots 0 to 10 of the
	/// shared rangeTiles array.
	/// </summary>
	bool IsInCloseRangeOfGrindableTile() {
		if(currentMoveType == MOVE_SLAMMING) {
			return false;
		}
		if(currTile != null && currTile.IsGrind(collisionPoint)) {
			return true;
		}
		Vector2 tileXY = GetCurrentTileIndex();
		rangeTiles[0] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 1), false);
		rangeTiles[1] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 2), false);
		rangeTiles[2] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 3), false);
		
		rangeTiles[3] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y), false);
		rangeTiles[4] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 1), false);
		rangeTiles[5] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 2), false);
		rangeTiles[6] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 3), false);
		
		rangeTiles[7] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 2), false);
		rangeTiles[8] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 3), false);
		
		rangeTiles[9] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 2), false);
		rangeTiles[10] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 3), false);
		for(int i = 0; i <= 10; i++) {
			if(rangeTiles[i] != null && rangeTiles[i].IsGrind(collisionPoint)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// A wider version tested against the skater transform, covering 24 cells: rows +1 to +6 in the
	/// same column, rows 0 to +6 one column over, rows +2 to +6 two columns over, and rows +2 to +7
	/// three columns over. The loop walks the whole rangeTiles array, so the array must hold at
	/// least 24 slots.
	/// </summary>
	bool IsInRangeOfGrindableTile() {
		if(currentMoveType == MOVE_SLAMMING) {
			return false;
		}
		if(currTile != null && currTile.IsGrind(theSkater)) {
			return true;
		}
		Vector2 tileXY = GetCurrentTileIndex();
		rangeTiles[0] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 1), false);
		rangeTiles[1] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 2), false);
		rangeTiles[2] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 3), false);
		rangeTiles[3] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 4), false);
		rangeTiles[4] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 5), false);
		rangeTiles[5] = GetTileAtIndex((int)tileXY.x, (int)(tileXY.y + 6), false);
		
		rangeTiles[6] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y), false);
		rangeTiles[7] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 1), false);
		rangeTiles[8] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 2), false);
		rangeTiles[9] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 3), false);
		rangeTiles[10] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 4), false);
		rangeTiles[11] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 5), false);
		rangeTiles[12] = GetTileAtIndex((int)(tileXY.x + 1), (int)(tileXY.y + 6), false);
		
		rangeTiles[13] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 2), false);
		rangeTiles[14] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 3), false);
		rangeTiles[15] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 4), false);
		rangeTiles[16] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 5), false);
		rangeTiles[17] = GetTileAtIndex((int)(tileXY.x + 2), (int)(tileXY.y + 6), false);
		
		rangeTiles[18] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 2), false);
		rangeTiles[19] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 3), false);
		rangeTiles[20] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 4), false);
		rangeTiles[21] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 5), false);
		rangeTiles[22] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 6), false);
		rangeTiles[23] = GetTileAtIndex((int)(tileXY.x + 3), (int)(tileXY.y + 7), false);
		for(int i = 0; i < rangeTiles.Length; i++) {
			if(rangeTiles[i] != null && rangeTiles[i].IsGrind(theSkater)) {
				return true;
			}
		}
		return false;
	}
	
	void DoTrick(int trickType) {
		// A grind request is dropped unless a grindable tile is within the wide range. Pedal and
		// push are dropped when there is no tile underfoot, or while jumping, falling or grinding.
		if(IsGrindTrick(trickType) && !IsInRangeOfGrindableTile()) {
			return;
		}
		bool newTrickCounts = false;
		if(trickType == TRICK_PEDAL || trickType == TRICK_PUSH) {
			if(currTile == null || currentMoveType == MOVE_JUMPING || currentMoveType == MOVE_FALLING || currentMoveType == MOVE_GRINDING) {
				return;
			}
		}
		if(GlobalSettings.useSkater) {
			//always do nothing
		} else if(trickType == TRICK_PEDAL) {
			// Pedal speed picks the animation. Example with maximumSpeed 12: below 4 is slow,
			// below 9.6 is medium, and the rest is fast.
			if(moveVector.x < (maximumSpeed / 3.0f)) {
				pedalFrames = pedalSlowFrames;
			} else if(moveVector.x < maximumSpeed / 1.25) {
				pedalFrames = pedalMediumFrames;
			} else {
				pedalFrames = pedalFastFrames;
			}
		}
		// In skater mode the stance carries over out of a grind. After krooks, nose blunt or
		// noseslide, regular pop tricks become their nollie versions. After smith, five-o, backlip
		// or darkslide, nollie tricks become the regular ones.
		if(GlobalSettings.useSkater) {
			if(currentTrick == TRICK_KROOKS || currentTrick == TRICK_NOSE_BLUNT || currentTrick == TRICK_NOSESLIDE) {
				if(trickType == TRICK_KICKFLIP) {
					trickType = TRICK_NOLLIEFLIP;
				} else if(trickType == TRICK_POPSHUV) {
					trickType = TRICK_NOLLIE_POPSHUV;
				} else if(trickType == TRICK_360_KICKFLIP) {
					trickType = TRICK_NOLLIE_360_KICKFLIP;
				} else if(trickType == TRICK_360_OLLIE) {
					trickType = TRICK_NOLLIE_360_OLLIE;
				} else if(trickType == TRICK_OLLIE) {
					trickType = TRICK_NOLLIE;
				}
			} else if(currentTrick == TRICK_SMITH_GRIND || currentTrick == TRICK_FIVE_O || currentTrick == TRICK_BACKLIP || currentTrick == TRICK_DARKSLIDE) {
				if(trickType == TRICK_NOLLIEFLIP) {
					trickType = TRICK_KICKFLIP;
				} else if(trickType == TRICK_NOLLIE_POPSHUV) {
					trickType = TRICK_POPSHUV;
				} else if(trickType == TRICK_NOLLIE_360_KICKFLIP) {
					trickType = TRICK_360_KICKFLIP;
				} else if(trickType == TRICK_NOLLIE_360_OLLIE) {
					trickType = TRICK_360_OLLIE;
				} else if(trickType == TRICK_NOLLIE) {
					trickType = TRICK_OLLIE;
				}
			}
		}
		
		// A running trick can be cut only once currentFrame reaches its trickComboFrames entry,
		// and then only by a grind. When not tricking, any different trick replaces the current
		// one; asking for the same trick again does nothing. TrickFinished must run first, because
		// it resets currentFrame and reads the outgoing trick for the push flag.
		if(currentFrame >= trickComboFrames[currentTrick] && IsTricking()) {
			if(IsFillerTrick(trickType)) {
				prevTrick = currentTrick;
				TrickFinished();
				currentTrick = trickType;
				if(!IsNonScoringTrick(trickType)) {
					newTrickCounts = true;
				}
			}
		} else if(!IsTricking()) {
			if(currentTrick != trickType) {
				
				prevTrick = currentTrick;
				TrickFinished();
				currentTrick = trickType;
				if(!IsNonScoringTrick(trickType)) {
					newTrickCounts = true;
					trickBufferAllowed = false;
				}
			}
		}
		
		// Only tricks that score set newTrickCounts, so pedal, push, push-off and landings never
		// reach the combo. Tile.grindDepth is static and is reset to normal for every scoring
		// trick. The four deep skater grinds (the set IsDeepGrindTrick lists) go deeper, with a
		// separate depth on ledges.
		if(newTrickCounts) {
			Tile.grindDepth = Tile.normalGrindDepth;
			if(GlobalSettings.useSkater && currTile != null) {
				if(trickType == TRICK_SMITH_GRIND || trickType == TRICK_BOARDSLIDE || trickType == TRICK_BACKLIP || trickType == TRICK_DARKSLIDE) {
					if(currTile.IsLedge(theSkater)) {
						Tile.grindDepth = Tile.ledgeSmithGrindDepth;
					} else {
						Tile.grindDepth = Tile.smithGrindDepth;
					}
				}
			}
			AddTrickToCombo(trickType);
			
			if(IsGrindTrick(trickType)) {
				grindPoseBeforeGrind = true;
			}
			
			lastTrickTime = Time.time;
		}
	}
	
	bool IsNonScoringTrick(int trickType) {
		if(trickType == TRICK_LAND_SOFT ||  trickType == TRICK_LAND_HARD || trickType == TRICK_PEDAL || trickType == TRICK_PUSH || trickType == TRICK_PUSH_OFF) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Ending a pedal or push while pushButtonCached is set raises justFinishedPushing.
	/// UpdatePushTrick reads that flag to keep the last push frame instead of snapping back to
	/// rolling.
	/// </summary>
	void TrickFinished() {
		if(currentTrick == TRICK_PEDAL || currentTrick == TRICK_PUSH) {
			if(pushButtonCached) {
				justFinishedPushing = true;
			}
		}
		
		currentFrame = 0;
		currentTrick = TRICK_NONE;
	}
	
	bool IsDeepGrindTrick(int trickType) {
		if(trickType == TRICK_BOARDSLIDE || trickType == TRICK_BACKLIP || trickType == TRICK_DARKSLIDE || trickType == TRICK_SMITH_GRIND) {
			return true;
		}
		return false;
	}
	
	bool IsGrindTrick(int trickType) {
		if(trickType == TRICK_TOOTHPICK || trickType == TRICK_ICEPICK || trickType == TRICK_PEG_GRIND || trickType == TRICK_BMX_SMITH || trickType == TRICK_BMX_FEEBLE 
		|| trickType == TRICK_NOSE_BLUNT || trickType == TRICK_BOARDSLIDE || trickType == TRICK_NOSESLIDE || trickType == TRICK_BACKLIP || trickType == TRICK_DARKSLIDE 
		|| trickType == TRICK_KROOKS || trickType == TRICK_SMITH_GRIND || trickType == TRICK_FIVE_O || trickType == TRICK_5050_GRIND) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Frames advance once every frameDelay seconds. frameTimer is zeroed rather than reduced, so
	/// any overshoot is dropped. OnPushStart fires on the tick that shows frame 1. An array of n
	/// frames shows frames 0 to n-1 and finishes on tick n+1.
	/// </summary>
	void UpdatePushTrick(int[] trickFrames) {
		frameTimer += currentDelta;
		if(frameTimer >= frameDelay) {
			frameTimer = 0;
			if(currentFrame == 1) {
				OnPushStart();
			}
			if(currentFrame >= trickFrames.Length) {
				TrickFinished();
				if(!justFinishedPushing) {
					SetSkaterFrame(rollingFrame);
				}
			} else {
				SetSkaterFrame(trickFrames[currentFrame]);
			}
			currentFrame += 1;
		}	
	}
	
	/// <summary>
	/// Same stepping as UpdatePushTrick with no start callback, always returning to the rolling
	/// frame at the end.
	/// </summary>
	void UpdateLandTrick(int[] trickFrames) {
		frameTimer += currentDelta;
		if(frameTimer >= frameDelay) {
			frameTimer = 0;
			if(currentFrame >= trickFrames.Length) {
				TrickFinished();
				SetSkaterFrame(rollingFrame);
			} else {
				SetSkaterFrame(trickFrames[currentFrame]);
			}
			currentFrame += 1;
		}
	}
	
	/// <summary>
	/// OnJumpStart fires on the tick when currentFrame equals contactFrame, before that frame is
	/// drawn, so the takeoff lines up with the contact pose.
	/// </summary>
	void UpdateJumpTrick(int[] trickFrames, int contactFrame) {
		frameTimer += currentDelta;
		
		if(frameTimer >= frameDelay) {
			frameTimer = 0;
			if(currentFrame == contactFrame) {
				OnJumpStart();
			}
			if(currentFrame >= trickFrames.Length) {
				TrickFinished();
				SetSkaterFrame(rollingFrame);
			} else {
				SetSkaterFrame(trickFrames[currentFrame]);
			}
			currentFrame += 1;
		}
	}
	
	/// <summary>
	/// Grind poses never finish here: currentFrame is clamped to the last index, so the final image
	/// holds until DoTrick replaces the trick. The array must not be empty.
	/// </summary>
	void UpdateLinkTrick(int[] trickFrames) {
		frameTimer += currentDelta;
		if(frameTimer >= frameDelay) {
			frameTimer = 0;
			SetSkaterFrame(trickFrames[currentFrame]);
			currentFrame += 1;
			if(currentFrame >= trickFrames.Length) {
				currentFrame = trickFrames.Length - 1;
			}
		}
	}
	
	/// <summary>
	/// Runs one animation tick for currentTrick. Backflip, double backflip and front flip share
	/// backflipFrames. Any trick not listed, other than none, just shows the rolling frame.
	/// </summary>
	void UpdateSkaterFrames() {
		if(currentTrick == TRICK_PEDAL) {
			UpdatePushTrick(pedalFrames);
		} else if(currentTrick == TRICK_BUNNY_HOP) {
			UpdateJumpTrick(bunnyHopFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_BACKFLIP) {
			UpdateJumpTrick(backflipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_DOUBLE_BACKFLIP) {
			UpdateJumpTrick(backflipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_FRONTFLIP) {
			UpdateJumpTrick(backflipFrames, contactFrameNumber); //This calls the same array on purpose as it uses the same anim
		} else if(currentTrick == TRICK_SUPERMAN) {
			UpdateJumpTrick(supermanFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_360_JUMP) {
			UpdateJumpTrick(threeSixtyOllieFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_BARSPIN) {
			UpdateJumpTrick(barSpinFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOHANDS) {
			UpdateJumpTrick(noHandsFrames, contactFrameNumber); 
		} else if(currentTrick == TRICK_TAILWHIP) {
			UpdateJumpTrick(tailwhipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOHANDS_FLIP) {
			UpdateJumpTrick(noHandsFlipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_PEG_GRIND) {
			UpdateLinkTrick(fiftyFiftyFrames);
		} else if(currentTrick == TRICK_ICEPICK) {
			UpdateLinkTrick(fiveOGrindFrames);
		} else if(currentTrick == TRICK_TOOTHPICK) {
			UpdateLinkTrick(noseGrindFrames);
		} else if(currentTrick == TRICK_BMX_FEEBLE) {
			UpdateLinkTrick(feebleGrindFrames);
		} else if(currentTrick == TRICK_BMX_SMITH) {
			UpdateLinkTrick(smithGrindFrames);
			
		} else if(currentTrick == TRICK_OLLIE) {
			UpdateJumpTrick(SKATER_ollieFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOLLIE) {
			UpdateJumpTrick(SKATER_nollieFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_PUSH) {
			UpdatePushTrick(SKATER_pushFrames);
		} else if(currentTrick == TRICK_5050_GRIND) {
			UpdateLinkTrick(SKATER_fiftyFiftyFrames);
		} else if(currentTrick == TRICK_KICKFLIP) {
			UpdateJumpTrick(SKATER_kickflipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOLLIEFLIP) {
			UpdateJumpTrick(SKATER_nollieFlipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_360_OLLIE) {
			UpdateJumpTrick(SKATER_threeSixtyOllieFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOLLIE_360_OLLIE) {
			UpdateJumpTrick(SKATER_nollieThreeSixtyOllieFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_POPSHUV) {
			UpdateJumpTrick(SKATER_popshuvitFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOLLIE_POPSHUV) {
			UpdateJumpTrick(SKATER_nolliePopshuvitFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_360_KICKFLIP) {
			UpdateJumpTrick(SKATER_threeSixtyKickflipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_NOLLIE_360_KICKFLIP) {
			UpdateJumpTrick(SKATER_nollieThreeSixtyFlipFrames, contactFrameNumber);
		} else if(currentTrick == TRICK_SKATER_BACKFLIP) {
			UpdateJumpTrick(SKATER_backflipFrames, contactFrameNumber);

		} else if(currentTrick == TRICK_KROOKS) {
			UpdateLinkTrick(SKATER_krookedGrindFrames);
		} else if(currentTrick == TRICK_NOSESLIDE) {
			UpdateLinkTrick(SKATER_willyGrindFrames);
		} else if(currentTrick == TRICK_NOSE_BLUNT) {
			UpdateLinkTrick(SKATER_bluntFrames);
		} else if(currentTrick == TRICK_FIVE_O) {
			UpdateLinkTrick(SKATER_fiveOFrames);	
		} else if(currentTrick == TRICK_BOARDSLIDE) {
			UpdateLinkTrick(SKATER_boardslideFrames);
		} else if(currentTrick == TRICK_SMITH_GRIND) {
			UpdateLinkTrick(SKATER_backSmithFrames);
		} else if(currentTrick == TRICK_DARKSLIDE) {
			UpdateLinkTrick(SKATER_darkSlideFrames);
		} else if(currentTrick == TRICK_BACKLIP) {
			UpdateLinkTrick(SKATER_backLipFrames);

		} else if(currentTrick == TRICK_LAND_SOFT) {
			UpdateLandTrick(landSoftFrames);
		} else if(currentTrick == TRICK_LAND_HARD) {
			UpdateLandTrick(landHardFrames);
			
		} else if(currentTrick == TRICK_PUSH_OFF) {
			UpdatePushTrick(pushOffFrames);
			// Checked after the tick, so takeoff happens on the tick that leaves currentFrame at
			// pushOffStartFrame. Because DropBoardAndTakeOff clears standingStill, it fires only
			// once.
			if(currentFrame == pushOffStartFrame && standingStill) {
				DropBoardAndTakeOff();
			}
		} else if(currentTrick == TRICK_VICTORY) {
			UpdatePushTrick(victoryFrames);
		} else if(currentTrick == TRICK_RACE_LOST) {
			UpdatePushTrick(raceLostFrames);
		} else if(currentTrick != TRICK_NONE) {
			SetSkaterFrame(rollingFrame);
		}
	}
	
	/// <summary>
	/// Same sprite-sheet math as SetSkaterFrame, but applied to the ghost material and without
	/// recording the frame.
	/// </summary>
	void SetGhostSkaterFrame(int newFrame) {
		int wFrame = 0;
		if(newFrame >= framesAcross) {
			wFrame = (newFrame % framesAcross);
		} else {
			wFrame = newFrame;	
		}
		int hFrame = newFrame / framesAcross;
		float wOffset = wFrame * frameFraction;
		float hOffset = hFrame * frameFraction;
		ghostSkaterFrames.mainTextureOffset = new Vector2(wOffset, 1 - frameFraction - hOffset);
		ghostSkaterFrames.mainTextureScale = new Vector2(frameFraction, frameFraction);
	}
	
	
	/// <summary>
	/// The frame is also stored in GlobalSettings.ghostSkaterFrame. The sheet is a grid
	/// framesAcross wide, and one cell spans frameFraction in both U and V. UV starts at the bottom
	/// left, so rows are counted down from the top. Example: framesAcross 8, frameFraction 0.125,
	/// frame 19 gives column 3 and row 2, for an offset of (0.375, 0.625).
	/// </summary>
	void SetSkaterFrame(int newFrame) {
		GlobalSettings.ghostSkaterFrame = newFrame;
		int wFrame = 0;
		if(newFrame >= framesAcross) {
			wFrame = (newFrame % framesAcross);
		} else {
			wFrame = newFrame;	
		}
		int hFrame = newFrame / framesAcross;
		float wOffset = wFrame * frameFraction;
		float hOffset = hFrame * frameFraction;
		skaterFrames.mainTextureOffset = new Vector2(wOffset, 1 - frameFraction - hOffset);
		skaterFrames.mainTextureScale = new Vector2(frameFraction, frameFraction);
	}
	
	private void StopSound(GameObject soundSource) {
		soundSource.GetComponent<AudioSource>().Stop();
	}
	
	void SetAllSoundVolumes() {
	}
	
	
	/// <summary>
	/// Stops the four looping skater sources and the moving-object sounds. The landing sound is not
	/// stopped here.
	/// </summary>
	void StopAllSounds() {
		StopSound(soundRolling);
		StopSound(soundFreeHub);
		StopSound(soundRailGrind);
		StopSound(soundLedgeGrind);
		StopAllMovingObjectSounds();
	}

	
	/// <summary>
	/// Restores the start state after a slam or restart. The camera goes back to its start and the
	/// in-game GUI follows it while keeping its own z. The explicit TRICK_NONE is later replaced by
	/// TRICK_PUSH_OFF when SetStandingPose runs near the end.
	/// </summary>
	void ResetGame() {
		OnStartReady();
		HideGUIPart(GUI_bailedTransform);
		ResetJoystick();
		theSkater.rotation = Quaternion.Euler(0, 0, 0);
		mainCamera.position = cameraStartPos;
		inGameGuiParent.position = new Vector3(mainCamera.position.x, mainCamera.position.y, inGameGuiParent.position.z);
		forwardBoost = false;
		jumpTrickComboCount = 0;
		collisionLock = false;
		boosting = false;
		currentTrick = TRICK_NONE;
		moveVector.y = 0.0f;
		moveVector.x = 0.0f;
		forwardBoost = false;
		collisionLock = false;
		preventJumpBoost = false;
		lastJumpWasInertia = false;
		grindPoseBeforeGrind = false;
		jumpTrickComboCount = 0;
		
		slamTimer = 0;
		gameOverTimer = 0;
		readyTimer = 0.0f;
		finishTimer = 0.0f;
		if(GlobalSettings.levelSelectAutoMode && GlobalSettings.showControls) {
			ShowGUIPart(GUI_buttonTrickUpTransform);
			HideGUIPart(GUI_buttonTrickDownTransform);
		}
		// The push button, and in auto level select the trick button, is shown released, matching
		// the cleared button flags below.
		if(GlobalSettings.showControls) {
			ShowGUIPart(GUI_buttonPushUpTransform);
			HideGUIPart(GUI_buttonPushDownTransform);
		}
		pushButtonDown = false;
		trickButtonDown = false;
		currentMoveType = MOVE_NONE;
		StopAllSounds();
		FlushDisplayTricks();
		currentFrame = 0;
		tricksTextMesh.text = string.Empty;
		UpdateCurrentScore();
		UpdateTimer();
		comboList.Clear();
		SetStandingPose();
		gameStarted = false;
		startedSwipe = false;
		ResetMovingItems();
	}
	
	/// <summary>
	/// boulderList and boulderStartPositions are parallel lists walked by the count of start
	/// positions. Objects tagged "car" also get their own reset, but only when
	/// locationNumberForObjects is 2 or 3. Ghouls and pitchforks go back to their start and are
	/// left not moving.
	/// </summary>
	void ResetMovingItems() {
		for(int i = 0; i < GlobalSettings.boulderStartPositions.Count; i++) {
			Transform currItem = (Transform)GlobalSettings.boulderList[i];
			currItem.position = (Vector3)GlobalSettings.boulderStartPositions[i];
			
			if(locationNumberForObjects == 2 || locationNumberForObjects == 3) {
				if(currItem.tag.Equals("car")) {
					currentCar = (Car)currItem.GetComponent(typeof(Car));
					currentCar.ResetPosition();
				}
			}
		}
		
		for(int i = 0; i < GlobalSettings.ghoulList.Count; i++) {
			Transform currItem = (Transform)GlobalSettings.ghoulList[i];
			ghoulScriptObject = (GhoulScript)currItem.GetComponent(typeof(GhoulScript));
			ghoulScriptObject.ResetPosition();
			ghoulScriptObject.SetMoving(false);

		}
		
		for(int i = 0; i < GlobalSettings.pitchForkList.Count; i++) {
			Transform currItem = (Transform)GlobalSettings.pitchForkList[i];
			pitchForkScriptObject = (PitchForkScript)currItem.GetComponent(typeof(PitchForkScript));
			pitchForkScriptObject.ResetPosition();
			pitchForkScriptObject.SetMoving(false);
		}
	}
	
	
	/// <summary>
	/// Draws the standing frame, then starts TRICK_PUSH_OFF with currentFrame 0 and runs one
	/// animation tick. The push-off later reaches pushOffStartFrame and calls DropBoardAndTakeOff.
	/// </summary>
	void SetStandingPose() {
		currentFrame = 0;
		currentMoveType = MOVE_NONE;
		SetSkaterFrame(standingStillFrame);
		standingStill = true;
		currentTrick = TRICK_PUSH_OFF;
		UpdateSkaterFrames();
	}
	
	/// <summary>
	/// MOVE_ROLLING is set before DoTrick, because DoTrick drops a push or pedal while jumping,
	/// falling or grinding. The request still follows DoTrick's other rules.
	/// </summary>
	void DropBoardAndTakeOff() {
		standingStill = false;
		currentMoveType = MOVE_ROLLING;
		if(GlobalSettings.useSkater) {
			DoTrick(TRICK_PUSH);
		} else {
			DoTrick(TRICK_PEDAL);
		}
		if(GlobalSettings.useSkater) {
			PlaySound(soundLand);
		}
		PlaySound(soundRolling);
	}

	/// <summary>
	/// Only level select mode has a checkpoint to return to; the skater keeps its current z.
	/// </summary>
	void SetSkaterPositionAtLastCheckpoint() {
		if(GlobalSettings.levelSelectMode) {
			theSkater.position = new Vector3(GlobalSettings.levelSelectCurrentCheckpointXPos, GlobalSettings.levelSelectCurrentCheckpointYPos, theSkater.position.z);
		}
	}
		
	/// <summary>
	/// After a slam lasts slamDelay seconds, race mode always ends the game. Otherwise the skater
	/// goes back to the checkpoint and the level resets, ending only when the life count is 0.
	/// Nothing runs once the game-over state is reached.
	/// </summary>
	void UpdateSlam() {
		if(currentGameState == GAME_STATE_GAME_OVER) {
			return;
		}
		slamTimer += currentDelta;
		if(slamTimer >= slamDelay) {
			slamTimer = 0;
			if(GlobalSettings.raceMode) {
				SetSkaterPositionAtLastCheckpoint();
				ShowEndgameMenu(MENU_GAME_OVER);
			} else { 
				SetSkaterPositionAtLastCheckpoint();
				ResetGame();
				if(GlobalSettings.levelSelectNumberOfLives == 0) {
					ShowEndgameMenu(MENU_GAME_OVER);
				}
			}
		}
	}
	
	/// <summary>
	/// collisionLock and boosting are cleared even while slamming. trickBufferAllowed survives only
	/// when the fall starts from grinding or rolling. A slam keeps its move type and skips the
	/// sounds.
	/// </summary>
	void OnFallStart() {
		collisionLock = false;
		boosting = false;
		if(currentMoveType != MOVE_GRINDING && currentMoveType != MOVE_ROLLING) {
			trickBufferAllowed = false;
		}
		
		if(currentMoveType == MOVE_SLAMMING) {
			return;
		}
		
		currentMoveType = MOVE_FALLING;
		StopAllLoopingSounds();
		if(!GlobalSettings.useSkater) {
			PlaySound(soundFreeHub);
		}
		lastFallTime = Time.time;
	}
	
	/// <summary>
	/// Each source is stopped only if it is playing. Unlike StopAllSounds, this leaves the
	/// moving-object sounds alone.
	/// </summary>
	void StopAllLoopingSounds() {
		if(soundLedgeGrind.GetComponent<AudioSource>().isPlaying) {
			soundLedgeGrind.GetComponent<AudioSource>().Stop();
		}
		if(soundRailGrind.GetComponent<AudioSource>().isPlaying) {
			soundRailGrind.GetComponent<AudioSource>().Stop();
		}
		if(soundRolling.GetComponent<AudioSource>().isPlaying) {
			soundRolling.GetComponent<AudioSource>().Stop();
		}
		if(soundFreeHub.GetComponent<AudioSource>().isPlaying) {
			soundFreeHub.GetComponent<AudioSource>().Stop();
		}
	}
}
