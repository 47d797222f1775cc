/*
 * Tile 16 reports a slam for every collision point and has no snap-up or slope of its own.
 */
using UnityEngine;

public class Tile16 : Tile
{
	public Tile16()
	{
		
	}
	
	public override int GetTileID()
	{
		return 16;
	}
		
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
