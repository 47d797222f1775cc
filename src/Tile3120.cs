/*
 * Tile 3120 collides only on its left half, using a flat snap at half the width plus the buffer
 * below the top. It reports a slam if either of two position tests passes.
 */
using UnityEngine;

public class Tile3120 : Tile {
	
	public Tile3120() : base() {}
	public override int GetTileID() {
		return 3120;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{	
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float xTransform = collisionPoint.position.x;
		
		float offset = (tileTop-pointY);
		
		float snapDepth =  tileWidth/2 + Tile.collisionBuffer;
		
		if(offset > snapDepth || forceSnapTo == true)
		{
			// A point at or right of the tile centre is never snapped and returns false, even when
			// forceSnapTo is set.
			if(xTransform < tilePos.x)
			{
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
				return true;
			}
		}	
		
		return false;
		
		
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float slamDepth =   tileHeight/2+Tile.collisionBuffer+Tile.slamBuffer;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		// The first slam test passes for any x in the middle third, regardless of depth.
		if(distanceFromLeft > tileWidth/3 && distanceFromLeft < tileWidth/3*2)
		{	
				return true;
		}
		
		// The second slam test needs a depth strictly between one and two thirds of the width,
		// with x in the left two thirds. For example, width 3 with depth 1.5 and x 0.5 slams.
		if(offset > tileWidth/3 && offset < tileWidth/3*2 && distanceFromLeft < tileWidth/3*2)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
}
