using UnityEngine;

/// <summary>
/// Treats tile 49 as flat, using Tile.flatTileAngle. The landing surface lies half a width plus
/// collisionBuffer below the top, across the full width. CheckSlam reuses the same depth plus
/// slamBuffer, so a slam only registers deeper than a landing. Neither check looks at x.
/// </summary>
public class Tile49 : Tile {
	public Tile49 () : base () {
	}
	
	public override int GetTileID () {
		return 49;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

		var collX = collisionPoint.position.x;
		var horizontalDist = collX - tileX;
			// With width 1 and buffer 0.1, a point 0.75 down raises the skater 0.15. A forced snap
			// from a shallower point lowers the skater instead.
			if(verticalDist > threshold || forceSnapTo) {
				skaterTransform.position = 
						new Vector3(skaterTransform.position.x,
							skaterTransform.position.y + (verticalDist-threshold),
							skaterTransform.position.z);
				return true;
			}
		return false;
	}

public override bool CheckSlam(Transform collisionPoint) {
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	// With slamBuffer 0.2, the same tile needs the point more than 0.8 down. This is deeper than
	// the 0.6 landing depth.
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer+ Tile.slamBuffer;
	
	var collX = collisionPoint.position.x;
	var horizontalDist = collX - tileX;
	if(verticalDist > threshold) {
				return true;
	}
	return false;
}



}
