/*
 * Tile 4092 treats any point strictly below tilePos.y as a slam, at any x.
 */
using UnityEngine;

public class Tile4092 : Tile {
	public Tile4092 () : base () {
	}
	
	public override int GetTileID () {
		return 4092;
	}

public override bool CheckSlam(Transform collisionPoint) {
// This overwrites the inherited tileX and tileY members, not locals, on each call.
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;
if (skaterY < tileY) {
	return true;
}
return false;
}


}
