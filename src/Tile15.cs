/*
 * Tile 15 reports a slam for every collision point and has no snap-up or slope of its own.
 */
using UnityEngine;

public class Tile15 : Tile
{
	public Tile15()
	{
		
	}
	
	public override int GetTileID()
	{
		return 15;
	}
		
	public override bool CheckSlam(Transform collisionPoint)
	{
		return true;
	}
	
}
