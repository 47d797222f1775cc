/*
 * Tile 118 has a flat top that snaps the skater up once it sinks past half the width plus the
 * buffer. It reports a slam past the first quarter of its width, below a quarter of its height
 * above the centre.
 */
using UnityEngine;

public class Tile118 : Tile
{
	public Tile118()
	{
		
	}
	
	public override int GetTileID()
	{
		return 118;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterY = collisionPoint.position.y; 
		float heightDiff = tileTop - skaterY;
		
		float snapDepth = (tileWidth / 2) + Tile.collisionBuffer;
		
		if(heightDiff > snapDepth || forceSnapTo)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (heightDiff - snapDepth), skaterTransform.position.z);
			return true;
		}
		return false;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		
		float tileLeft = tilePos.x - tileWidth / 2;
		
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y; 
		
		// For example, width 8 with the left edge at 0 makes any x > 2 count, with no right bound.
		if(skaterX > tileLeft + (tileWidth / 4))
		{
			if(skaterY < tileY + (tileHeight / 4))
			{	
				return true;
			}
		}
		return false;
		
	}
	
}
