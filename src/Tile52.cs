using UnityEngine;

/// <summary>
/// Treats tile 52 as flat, using Tile.flatTileAngle. Both landing and slam are limited to the right
/// half of the width. A slam requires slamBuffer more depth than a landing. Tile4116 inherits the
/// landing from here but overrides the slam check.
/// </summary>
public class Tile52 : Tile {
	public Tile52 () : base () {
	}
	
	public override int GetTileID () {
		return 52;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

		var collX = collisionPoint.position.x;
		var horizontalDist = collX - tileX;
		if(verticalDist > threshold || forceSnapTo) {
			// This is strict and applies even when forceSnapTo is set. A point exactly at
			// mid-width gets false and the skater is not moved.
			if(horizontalDist > (this.tileWidth/2)) {
				skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist-threshold),
								skaterTransform.position.z);
				return true;
		}
	}
	
	return false;
}

public override bool CheckSlam(Transform collisionPoint) {
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	// With width 1, buffer 0.1 and slamBuffer 0.2, the point must be more than 0.8 down, compared
	// with 0.6 for a landing.
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer+ Tile.slamBuffer;
	
	var collX = collisionPoint.position.x;
	var horizontalDist = collX - tileX;
	if(verticalDist > threshold) {
		// The same right-half limit as CheckCollision keeps slams within the part of the tile that
		// can be landed on.
		if(horizontalDist > (this.tileWidth/2)) {
				return true;
			}
	}
	return false;
}



}
