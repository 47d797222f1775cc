/*
 * Tile 389 treats every collision point as a slam, wherever the point is.
 */
using UnityEngine;

public class Tile389 : Tile {
	public Tile389 () : base () {
	}
	
	public override int GetTileID () {
		return 389;
	}

public override bool CheckSlam(Transform collisionPoint) {
	return true;
}


}
