/*
 * Tile 14 is the mirror of Tile 13. It snaps the skater up only in the right half of its width. It
 * reports a slam there once the point is a further slamBuffer below the snap depth.
 */
using UnityEngine;

public class Tile14 : Tile
{
	
	public Tile14()
	{
		
	}
	
	public override int GetTileID()
	{
		return 14;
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
			// The test is strict, so a point exactly at mid-width neither snaps here nor in Tile
			// 13.
			if(heightDiffX > tileWidth / 2)
			{
				skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (heightDiffY - ((tileWidth / 2) + Tile.collisionBuffer)), skaterTransform.position.z);
				return true;
			}
		}
		
		return false;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		float tileLeft = tilePos.x - tileWidth / 2;
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterY = collisionPoint.position.y; 
		float heightDiffY = tileTop - skaterY;
		
		float skaterX = collisionPoint.position.x;
		float heightDiffX = skaterX - tileLeft;
		
		// With width 4 the snap depth is 2 + 0.7 = 2.7 and the slam depth 2.7 + 2.7 = 5.4. A point
		// 3 below the top in the right half therefore snaps without a slam.
		if(heightDiffY > (tileWidth / 2) + Tile.collisionBuffer + Tile.slamBuffer)
		{
			if(heightDiffX > tileWidth / 2)
			{
				return true;
			}
		}
		
		return false;
	}
}
