/*
 * Tile 35 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile35 : Tile {

	public Tile35() : base() {}
	public override int GetTileID() {
		return 35;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;	
	}
}
