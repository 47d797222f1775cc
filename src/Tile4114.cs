/*
 * Tile 4114 treats a point as a slam when it lies in the middle three fifths of the width and more
 * than a sixth of a height below the top.
 */
using UnityEngine;

public class Tile4114 : Tile {
	public Tile4114 () : base () {
	}
	
	public override int GetTileID () {
		return 4114;
	}

public override bool CheckSlam(Transform collisionPoint) {
var tileY = this.tilePos.y + this.tileHeight / 2;
var collY = collisionPoint.position.y;
var verticalDist = tileY-collY;
var floatBuffer = this.tileWidth/5;
var tileX = this.tilePos.x - this.tileWidth / 2;
var skaterX = collisionPoint.position.x;
var horizontalDist = skaterX-tileX;
// With height 6 and width 5, the point must be more than 1 down and strictly between 1 and 4 right
// of the left edge.
if (verticalDist > this.tileHeight / 6) {
	if (horizontalDist > this.tileWidth / 5 && horizontalDist  < (this.tileWidth / 5) * 4) {
		return true;
	}
	return false;
}
return false;
}


}
