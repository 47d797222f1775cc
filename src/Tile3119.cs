/*
 * Tile 3119 reports a slam when two conditions hold. The point must be more than a third of the
 * tile width plus the buffer below the top, and it must lie strictly inside the middle three
 * fifths horizontally.
 */
using UnityEngine;

public class Tile3119 : Tile {
	
	public Tile3119() : base() {}
	public override int GetTileID() {
		return 3119;
	}
	
		public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float depthOffset = tileWidth/3;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		float slamDepth =  depthOffset+Tile.collisionBuffer;
		if(offset > slamDepth)
		{
			// With tileWidth 5, x must be strictly between 1 and 4 from the left edge.
			if(distanceFromLeft > tileWidth/5 && distanceFromLeft < tileWidth/5*4)
			{	
					return true;
			}
				return false;
			
				
		}
		else
		{
			return false;	
		}
	}
}
