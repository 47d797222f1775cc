/*
 * Tile 10 snaps the skater up to its top like a flat tile. It reports a slam when the point lies
 * in the middle half of the tile's width, below a quarter of its height above the centre.
 */
using UnityEngine;

public class Tile10 : Tile
{
	
	public Tile10()
	{
		
	}
	
	public override int GetTileID()
	{
		return 10;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterY = collisionPoint.position.y; 
		float heightDiff = tileTop - skaterY;
		
		// Here the buffer is already included in the snap depth, so the snap below subtracts it
		// only once.
		float snapDepth = (tileWidth / 2) + Tile.collisionBuffer;
		if(heightDiff > (snapDepth) || forceSnapTo)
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
		
		// The slam band spans tileX plus or minus a quarter width. For example, width 4 centred at
		// x = 10 gives 9 < x < 11.
		if(skaterX > tileX - (tileWidth / 4))
		{
			if(skaterX < tileX + (tileWidth / 4))
			{
				if(skaterY < tileY + (tileHeight / 4))
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
}
