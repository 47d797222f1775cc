/*
 * Tile 18 reports a slam for every collision point and has no snap-up or slope of its own.
 */
using UnityEngine;

public class Tile18 : Tile
{
	public Tile18()
	{
		
	}
	
	public override int GetTileID()
	{
		return 18;
	}
		
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
}
