/*
 * Tile 34 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile34 : Tile {

	public Tile34() : base() {}
	public override int GetTileID() {
		return 34;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;	
	}
}
