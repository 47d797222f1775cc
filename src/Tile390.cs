/*
 * Tile 390 treats every collision point as a slam, wherever the point is.
 */
using UnityEngine;

public class Tile390 : Tile {
	public Tile390 () : base () {
	}
	
	public override int GetTileID () {
		return 390;
	}

public override bool CheckSlam(Transform collisionPoint) {
	return true;
}


}
