/*
 * Tile 27 uses the same flat snap as Tile 26, with a depth of half the tile width plus the buffer.
 * It also reports a slam for any point in the right half of the tile.
 */
using UnityEngine;

public class Tile27 : Tile {
	
	public Tile27() : base() {}
	public override int GetTileID() {
		return 27;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		
	
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float snapDepth =  tileWidth/2 + Tile.collisionBuffer;
		
		// The comparison is strict, so a point exactly at snapDepth does not snap unless
		// forceSnapTo is set.
		if(offset > snapDepth || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileWidth/2);

		float pointX = collisionPoint.position.x;
		float distanceFromLeft = (pointX - tileLeft);
		float pointY = collisionPoint.position.y;
		float transformDistanceFromTop = tileTop - pointY;
		
		// Only x is tested. With tileWidth 2, a point more than 1 from the left edge slams
		// whatever its height.
		if(distanceFromLeft > tileWidth/2)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
}
