/*
 * Tile 392 treats every collision point as a slam, wherever the point is.
 */
using UnityEngine;

public class Tile392 : Tile {
	public Tile392 () : base () {
	}
	
	public override int GetTileID () {
		return 392;
	}

public override bool CheckSlam(Transform collisionPoint) {
	return true;
}


}
