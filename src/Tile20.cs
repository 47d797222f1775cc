/*
 * Tile 20 reports a slam for every collision point, wherever it lies.
 */
using UnityEngine;

public class Tile20 : Tile {
	
	public Tile20() : base() {}
	public override int GetTileID() {
		return 20;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;	
	}
}
