/*
 * Tile 13 snaps the skater up like a flat tile, but only while the point lies in the left half of
 * its width. The right half never collides, even when a snap is forced.
 */
using UnityEngine;

public class Tile13 : Tile
{
	
	public Tile13()
	{
		
	}
	
	public override int GetTileID()
	{
		return 13;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeft = tilePos.x - tileWidth / 2;
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterY = collisionPoint.position.y; 
		float heightDiffY = tileTop - skaterY;
		
		float skaterX = collisionPoint.position.x;
		float heightDiffX = skaterX - tileLeft;
		
		if(heightDiffY > (tileWidth / 2) + Tile.collisionBuffer || forceSnapTo)
		{
			// The test is strict, so with width 4 and the left edge at 0, x = 1.5 snaps while x =
			// 2 and x = 2.5 do not.
			if(heightDiffX < tileWidth / 2)
			{
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (heightDiffY - ((tileWidth / 2) + Tile.collisionBuffer)), skaterTransform.position.z);
				return true;
			}
		}
		
		return false;
	}
}
