/*
 * Tile 17 reports a slam for every collision point and has no snap-up or slope of its own.
 */
using UnityEngine;

public class Tile17 : Tile
{
	public Tile17()
	{
		
	}
	
	public override int GetTileID()
	{
		return 17;
	}
		
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
