/*
 * Tile 4042 limits slams to the right half, below a quarter height above tilePos.
 */
using UnityEngine;

public class Tile4042 : Tile {
	public Tile4042 () : base () {
	}
	
	public override int GetTileID () {
		return 4042;
	}



public override bool CheckSlam(Transform collisionPoint) {
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;

// Both comparisons are strict. A point exactly at tilePos.x is not a slam.
if ((skaterX > (tileX)) && (skaterY < tileY + (tileHeight/4))) {

	return true;
}

return false;
}


}
