/*
 * Tile 12 has no collision or slope of its own and reports a slam only in the rightmost sixth of
 * its width, far below its top.
 */
using UnityEngine;

public class Tile12 : Tile
{
	
	public Tile12()
	{
		
	}
	
	public override int GetTileID()
	{
		return 12;
	}
		
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeft = tilePos.x - tileWidth / 2;
		float tileTop = tilePos.y + tileWidth / 2;
		
		float skaterX = collisionPoint.position.x; 
		
		float heightDiffX = skaterX - tileLeft;
		
		float skaterY = collisionPoint.position.y; 
		
		float heightDiffY = tileTop - skaterY;
		
		// For example, width 6 gives a slam depth of 1 + 0.7 + 2.7 = 4.4, and x must be more than
		// 5 from the left edge.
		float slamDepth = (tileWidth / 6) + Tile.collisionBuffer + Tile.slamBuffer;
		if(heightDiffX > (tileWidth - (tileWidth / 6))
		&& heightDiffY > slamDepth)
		{
			return true;
		}

		return false;
	}
	
}
