/*
 * Tile 29 reports a fixed slope of 26. Its surface depth below the top is half the distance from
 * the left edge plus half the tile height, and the snap adds the collision buffer.
 */
using UnityEngine;

public class Tile29 : Tile {
	
	public Tile29() : base() {}
	public override int GetTileID() {
		return 29;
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
		
		// With width and height 1, the left edge gives a depth of 0.5 and the right edge a depth
		// of 1, so the surface drops half a tile across its width.
		float offset = distanceFromLeft/2+tileHeight/2;
		float offsetBuffer = Tile.collisionBuffer;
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
