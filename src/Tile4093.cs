/*
 * Tile 4093 limits slams to the quarter left of and below tilePos.
 */
using UnityEngine;

public class Tile4093 : Tile {
	public Tile4093 () : base () {
	}
	
	public override int GetTileID () {
		return 4093;
	}



public override bool CheckSlam(Transform collisionPoint) {
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;

// Both tests are strict. A point exactly at tilePos.x or tilePos.y is not a slam.
if (skaterX < tileX && skaterY < tileY) {
	return true;
}

return false;
}


}
