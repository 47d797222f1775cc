/*
 * Tile 4026 treats a point as a slam when it is below a quarter height above tilePos.
 */
using UnityEngine;

public class Tile4026 : Tile {
	public Tile4026 () : base () {
	}
	
	public override int GetTileID () {
		return 4026;
	}

public override bool CheckSlam(Transform collisionPoint) {
// These are unqualified assignments, so they overwrite the inherited tileX and tileY members each
// time the check runs.
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;

if (skaterY < tileY + (tileHeight/4)) {
	return true;
}
return false;
}


}
