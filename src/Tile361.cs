/*
 * Tile 361 collides only in the left third of the tile, using the flat snap at half the width plus
 * the buffer. It reports a slam anywhere right of that third, at any depth, so collision and slam
 * cover opposite sides of the one-third mark.
 */
using UnityEngine;

public class Tile361 : Tile {

	public Tile361() : base() {}
	public override int GetTileID() {
		return 361;
	}
		public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float halfWidth =  tileWidth/2;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		float slamDepth = tileHeight/2 + Tile.collisionBuffer + Tile.slamBuffer;
		
		// Points in the right two thirds return false even when forceSnapTo is set.
		if(distanceFromLeft < tileWidth/3)
		{
			if(offset > halfWidth+Tile.collisionBuffer || forceSnapTo == true)
			{
				// Example with width 1 and buffer 0.1: a point 0.7 deep gives a snap line at 0.6,
				// so the skater rises 0.1.
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-(halfWidth+Tile.collisionBuffer)), skaterTransform.position.z);
				return true;
			}
			return false;
			
		}
		else
		{
			 
			return false;
		}
		
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float halfWidth =  tileWidth/2;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		float slamDepth = tileHeight/2 + Tile.collisionBuffer + Tile.slamBuffer;
		
		
		// At exactly one third, neither this test nor the collision test passes.
		if(distanceFromLeft > tileWidth/3)
		{	
			return true;	
		}
		else
		{
			return false;	
		}
		
	}
}
