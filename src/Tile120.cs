/*
 * Tile 120 has a flat top that snaps the skater up once it sinks past half the width plus the
 * buffer. It reports a slam left of three quarters across, below a sixth of its height above the
 * centre.
 */
using UnityEngine;

public class Tile120 : Tile
{
	public Tile120()
	{
		
	}
	
	public override int GetTileID()
	{
		return 120;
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
		
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y; 
		
		float tileLeft = tilePos.x - tileWidth / 2;
		
		// For example, width 8 with the left edge at 0 makes any x < 6 count, including points
		// left of the tile.
		if(skaterX < tileLeft + (tileWidth / 4) * 3)
		{
			if(skaterY < tileY + (tileHeight / 6))
			{
				return true;
			}
		}
		return false;
	}
}
