/*
 * Tile 4091 limits slams to the quarter right of and below tilePos.
 */
using UnityEngine;

public class Tile4091 : Tile {
	public Tile4091 () : base () {
	}
	
	public override int GetTileID () {
		return 4091;
	}



public override bool CheckSlam(Transform collisionPoint) {
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;

// Both comparisons are strict, so points exactly on either line through tilePos do not count.
if ((skaterX > tileX) && (skaterY < tileY)) {

	return true;
}

return false;
}


}
