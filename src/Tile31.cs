/*
 * Tile 31 reports a fixed slope of 26. Its surface depth is half the distance from the left edge
 * with no height term, and the snap adds the collision buffer.
 */
using UnityEngine;

public class Tile31 : Tile {
	
	public Tile31() : base() {}
	public override int GetTileID() {
		return 31;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return 26;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{	
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		float distanceFromLeft = (pointX - tileLeft);
		float transformDistanceFromTop = tileTop - pointY;
		
		// With width 1, the depth is 0 at the left edge and 0.5 at the right edge.
		float offset = distanceFromLeft/2;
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
