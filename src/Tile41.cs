/*
 * Gives tile 41 a flat landing surface half a width plus collisionBuffer below the top. CheckSlam
 * only counts the left half of the width. There, the point must lie deeper than half a height plus
 * collisionBuffer plus slamBuffer below the top. The two checks read the same tile values and keep
 * no state between calls.
 */
using UnityEngine;

public class Tile41 : Tile {
	public Tile41 () : base () {
	}
	
	public override int GetTileID () {
		return 41;
	}

public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

	// With width 1 and buffer 0.1, a point 0.8 down lifts the skater 0.2. A forced snap from a
	// shallower point moves the skater down.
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
var tileY = this.tilePos.y + this.tileHeight / 2;
var collY = collisionPoint.position.y;
var verticalDist = tileY-collY;
var threshold = (this.tileWidth / 2);

var tileX = this.tilePos.x - this.tileWidth / 2;
var skaterX = collisionPoint.position.x;
var horizontalDist = skaterX-tileX;
// The slam depth uses the height, whereas the landing depth uses the width. With height 1, buffer
// 0.1 and slamBuffer 0.2, the point must be more than 0.8 down.
var slamLength = (this.tileHeight / 2) + Tile.collisionBuffer + Tile.slamBuffer;
// This is strict, so a point exactly at mid-width is not a slam.
if(horizontalDist < this.tileWidth / 2) {
	if (verticalDist > slamLength) {
		return true;
	}
}


return false;
}


}
