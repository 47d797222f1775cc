/*
 * Tile 115 has a flat top that snaps the skater up once it sinks past half the width plus the
 * buffer. It reports a slam only in the middle third of its width, below height / 2.5 above the
 * centre.
 */
using UnityEngine;

public class Tile115 : Tile
{
	public Tile115()
	{
		
	}
	
	public override int GetTileID()
	{
		return 115;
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
		
		if(skaterX > tileLeft + (tileWidth / 3))
		{
			if(skaterX < tileLeft + (tileWidth / 3) * 2)
			{
				if(skaterY < tileY + (tileHeight / 2.5f))
				{	
					return true;
				}
			}
		}
		return false;
	}
	
	
}
