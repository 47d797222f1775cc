/*
 * Tile 38 adds only a slam check that covers everything right of 40 percent of the width.
 */
using UnityEngine;

public class Tile38 : Tile {
	public Tile38 () : base () {
	}
	
	public override int GetTileID () {
		return 38;
	}

public override bool CheckSlam(Transform collisionPoint) {
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var collX = collisionPoint.position.x;
	var horizontalDist = collX-tileX;
	// With width 5, any point more than 2 right of the left edge counts, and height is never
	// looked at.
	if(horizontalDist > this.tileWidth/2.5) {
		return true;
	}
	return false;
}


}
