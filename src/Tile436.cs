/*
 * Tile 436 counts a slam only for a point in the middle third that lies more than half a width
 * plus collisionBuffer below the top.
 */
using UnityEngine;

public class Tile436 : Tile {
	public Tile436 () : base () {
	}
	
	public override int GetTileID () {
		return 436;
	}

public override bool CheckSlam(Transform collisionPoint) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = this.tileWidth / 2;
	
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var skaterX = collisionPoint.position.x;
	var horizontalDist = skaterX-tileX;
	
	// With width 3 and buffer 0.1, the point must be over 1.6 down and strictly between 1 and 2
	// across.
	if(verticalDist > threshold + Tile.collisionBuffer) {
		if(horizontalDist > this.tileWidth/3 && horizontalDist < (this.tileWidth/3) * 2) {
			return true;
		}
		return false;
	}
	return false;
}


}
