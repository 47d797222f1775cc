/*
 * Tile 19 reports a slam for every collision point and has no snap-up or slope of its own.
 */
using UnityEngine;

public class Tile19 : Tile
{
	public Tile19()
	{
		
	}
	
	public override int GetTileID()
	{
		return 19;
	}
		
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
