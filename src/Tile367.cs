/*
 * Tile 367 is flat and collides only in its left two thirds, snapping at half the width plus the
 * buffer below the top. It does not override the slam check.
 */
using UnityEngine;

public class Tile367 : Tile {
	
	public Tile367() : base() {}
	public override int GetTileID() {
		return 367;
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
				// Points in the right third return false, even when forceSnapTo is set.
				if(distanceFromLeft < tileWidth/3*2)
				{
					skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
					return true;
				}
			}
		
			return false;
		
	}
}
