/*
 * Tile 25 reports a slope rising from -45 at the left edge to 0 at the right. Collisions are
 * resolved in two regions: the left 40% uses a 45-degree line for the surface depth, and the rest
 * uses a flat depth of half the tile width.
 */
using UnityEngine;

public class Tile25 : Tile {
	
	public Tile25() : base() {}
	public override int GetTileID() {
		return 25;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float tileLeft = (tilePos.x - tileWidth/2);		
		float distanceFromLeft = referencePoint.position.x - tileLeft;
		float difference = distanceFromLeft/tileWidth;

		return -45+difference*45;
	}
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		//this is a lot of repetitive code but its okay
		//quarter pipe ramp: mofuggin complicated
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		float distanceFromLeft = (pointX - tileLeft);
		float transformDistanceFromTop = tileTop - pointY;
		
		// With tileWidth 1, a point 0.2 from the left falls in the sloped part, where offset is
		// 0.8 below the top. From 0.4 onward the surface is flat at 0.5.
		if(distanceFromLeft < tileWidth*0.4f)
		{
			float offset = tileWidth - distanceFromLeft;
			
			float yOffset = Tile.collisionBuffer+0.3f;
			float difference = transformDistanceFromTop-(offset-yOffset);
		
			// In the sloped part the snap line is offset plus collisionBuffer plus 0.3. The skater
			// is raised to it, or lowered to it when forceSnapTo is set.
			if(transformDistanceFromTop >= offset+yOffset || forceSnapTo == true)
			{
	
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+yOffset)), skaterTransform.position.z);
				return true;
			}
			else
			{
				return false;
			}
			
		}
		else
		{
			// forceSnapTo is cleared in the flat region, so there only a point deeper than offset
			// plus the buffer snaps.
			forceSnapTo = false;
			float offset = tileWidth/2;
		
			if(transformDistanceFromTop > offset+Tile.collisionBuffer || forceSnapTo == true)
			{
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+Tile.collisionBuffer)), skaterTransform.position.z);
				return true;
			}
			else
			{
				return false;
			}
			
		}
	}
}
