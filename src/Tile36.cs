/*
 * Tile 36 reports a slam when the point is more than a fifth of the width plus the buffer below
 * the top, and lies inside the middle three fifths horizontally.
 */
using UnityEngine;

public class Tile36 : Tile {
	
	public Tile36() : base() {}
	public override int GetTileID() {
		return 36;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float depthOffset = tileWidth/5;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		float slamDepth =  depthOffset+Tile.collisionBuffer;
		if(offset > slamDepth)
		{
			// Both bounds are strict. With width 5, an x of exactly 1 or 4 from the left does not
			// slam.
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
