/*
 * Treats tile 377 as flat ground. The slope is taken from Tile.flatTileAngle. The landing surface
 * lies half a width plus collisionBuffer below the top across the full width. CheckSlam requires
 * the point to be in the middle third horizontally and less than two thirds of a width below the
 * top.
 */
using UnityEngine;

public class Tile377 : Tile {
	public Tile377 () : base () {
	}
	
	public override int GetTileID () {
		return 377;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = this.tileWidth / 2;
		
		// Width 1 and buffer 0.1 put the surface 0.6 below the top. A point 0.9 down lifts the
		// skater by 0.3. Every x position is accepted.
		if(verticalDist > threshold + Tile.collisionBuffer || forceSnapTo) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist-(threshold+Tile.collisionBuffer)),
								skaterTransform.position.z);
			return true;
		}

		return false;
	}

/// <summary>
/// Runs separately from CheckCollision and changes no state. It only reports whether the point lies
/// in the slam zone.
/// </summary>
public override bool CheckSlam(Transform collisionPoint) {
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var skaterX = collisionPoint.position.x;
	var horizontalDist = skaterX-tileX;
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var skaterY = collisionPoint.position.y;
	var verticalDist = tileY-skaterY;
	var threshold = this.tileWidth / 2;
	
	// The depth limit is measured in widths, not heights. With width 3, a point must be less than
	// 2 below the top and between 1 and 2 right of the left edge.
	if(verticalDist < (this.tileWidth/3) * 2) {
		if(horizontalDist > this.tileWidth/3 && horizontalDist < (this.tileWidth/3) * 2) {
			return true;
		}
		return false;
	}
	return false;
}


}
