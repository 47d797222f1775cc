/*
 * Tile 30 reports a fixed slope of -26. Its surface depth is half the distance from the right edge
 * with no height term, and the snap adds the collision buffer.
 */
using UnityEngine;

public class Tile30 : Tile {
	
	public Tile30() : base() {}
	public override int GetTileID() {
		return 30;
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
		
		// With width 1, the depth is 0.5 at the left edge and 0 at the right edge.
		float offset = distanceFromRight/2;
		float offsetBuffer = Tile.collisionBuffer;
		// forceSnapTo snaps even a point above the surface, which moves the skater down onto it.
		if(transformDistanceFromTop >= offset+offsetBuffer || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+offsetBuffer)), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
}
