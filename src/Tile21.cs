/*
 * Tile 21 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile21 : Tile {
	
	public Tile21() : base() {}
	public override int GetTileID() {
		return 21;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;	
	}
}
