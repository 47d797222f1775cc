/*
 * Gives tile 42 a flat landing surface half a width plus collisionBuffer below the top, across the
 * full width. Its slam test covers everything right of 40 percent of the width, at any height.
 * Tile388 inherits both checks.
 */
using UnityEngine;

public class Tile42 : Tile {
	public Tile42 () : base () {
	}
	
	public override int GetTileID () {
		return 42;
	}

public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

	// With width 1 and buffer 0.1, a point 0.9 down raises the skater 0.3. With forceSnapTo and a
	// point only 0.2 down, the skater is lowered 0.4.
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
var slamLength = (this.tileHeight / 2) + Tile.collisionBuffer + Tile.slamBuffer;
// Only this horizontal test decides the result. With width 5, any point more than 2 right of the
// left edge is a slam.
if(horizontalDist > this.tileWidth / 2.5f) {

		return true;
}


return false;
}


}
