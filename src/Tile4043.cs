/*
 * Tile 4043 treats everything right of tilePos as a slam. On the left side, the point must also be
 * low enough.
 */
using UnityEngine;

public class Tile4043 : Tile {
	public Tile4043 () : base () {
	}
	
	public override int GetTileID () {
		return 4043;
	}



public override bool CheckSlam(Transform collisionPoint) {
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;

// Left of centre, the point must be below tilePos.y plus a quarter height.
if (skaterX < tileX ) {
	if (skaterY < (tileY + (tileHeight/4))) {

		return true;
	}
}
else if(skaterX > tileX)
{
	// Right of centre, height is ignored. A point exactly at tilePos.x falls through both branches
	// and returns false.
	return true;
}

return false;
}


}
