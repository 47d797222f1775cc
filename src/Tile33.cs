/*
 * Tile 33 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile33 : Tile {
	
	public Tile33() : base() {}
	public override int GetTileID() {
		return 33;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;	
	}
}
