/*
 * Tile 3109 reports a slam whenever the point's x falls in the middle third of the tile, at any
 * depth.
 */
using UnityEngine;

public class Tile3109 : Tile {
	
	public Tile3109() : base() {}
	public override int GetTileID() {
		return 3109;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float depthOffset = tileWidth/2;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;			
		
		float slamDepth = tileHeight/2+Tile.collisionBuffer+Tile.slamBuffer;
		// With tileWidth 3, x must lie strictly between 1 and 2 from the left edge. Points exactly
		// on those bounds do not slam.
		if(distanceFromLeft > tileWidth/3 && distanceFromLeft < tileWidth/3*2)
		{	
			return true;	
		}
			return false;
		
	}

}
