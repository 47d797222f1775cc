/*
 * Tile 28 reports a fixed slope of -26. Its surface depth below the top is half the distance from
 * the right edge plus half the tile height, and the snap adds the collision buffer.
 */
using UnityEngine;

public class Tile28 : Tile {
	
	public Tile28() : base() {}
	public override int GetTileID() {
		return 28;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{	
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		float distanceFromRight = tileWidth-(pointX - tileLeft);
		float transformDistanceFromTop = tileTop - pointY;
		
		// With width and height 1, the left edge gives a depth of 0.5+0.5 = 1 and the right edge
		// gives 0+0.5 = 0.5.
		float offset = distanceFromRight/2+tileHeight/2;
		float offsetBuffer = Tile.collisionBuffer;
		if(transformDistanceFromTop >= offset+offsetBuffer || forceSnapTo == true)		
		{
			// The skater moves by the gap between the point's depth and offset plus the buffer.
			// Under forceSnapTo this can be downward.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+offsetBuffer)), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
}
