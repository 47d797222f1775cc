/*
 * Tile 366 is flat and collides only in its right third, snapping at half the width plus the
 * buffer. It slams in the middle third when the point is deeper than half the width plus both
 * buffers.
 */
using UnityEngine;

public class Tile366 : Tile {
	
	public Tile366() : base() {}
	public override int GetTileID() {
		return 366;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
			float tileLeft = (tilePos.x - tileWidth/2);
			float tileTop = (tilePos.y + tileHeight/2);
		
			float pointY = collisionPoint.position.y;
			float offset = (tileTop-pointY);
		
			float snapDepth =  tileWidth/2 + Tile.collisionBuffer;
			
			float distanceFromLeft = collisionPoint.position.x-tileLeft;
			
			if(offset > snapDepth || forceSnapTo == true)
			{
				// A point in the left two thirds is not snapped and falls through to false, even
				// when forceSnapTo is set.
				if(distanceFromLeft > tileWidth/3*2)
				{
					skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
					return true;
				}
			}
		
			return false;
		
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeft = (tilePos.x - tileWidth/2);
			float tileTop = (tilePos.y + tileHeight/2);
		
			float pointY = collisionPoint.position.y;
			float offset = (tileTop-pointY);
		
			float slamDepth =  tileWidth/2 + Tile.collisionBuffer + Tile.slamBuffer;
			
			float distanceFromLeft = collisionPoint.position.x-tileLeft;
			
			// With width 3 and buffers 0.1 and 0.2, the depth must exceed 1.8 and x must lie
			// strictly between 1 and 2 from the left.
			if(offset > slamDepth && (distanceFromLeft > tileWidth/3 && distanceFromLeft < tileWidth/3*2))
			{
				return true;
			}
		
		return false;
		
	}
}
