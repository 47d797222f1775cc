using UnityEngine;

public class Tile11 : Tile
{
	
	public Tile11()
	{
		
	}
	
	public override int GetTileID()
	{
		return 11;
	}
	
	
	public override float GetSlopeAtCollisionPoint(Transform collisionPoint)
	{	
		float tileLeft = tilePos.x - tileWidth / 2;
		
		float skaterX = collisionPoint.position.x;
		float heightDiffX = skaterX - tileLeft;
		
		// The left quarter of the tile slopes at -45 degrees and the rest is flat.
		if(heightDiffX < tileWidth / 4)
		{
			return -45.0f;
		}
		return Tile.flatTileAngle;
	}
	
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeft = tilePos.x - tileWidth / 2;
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterY = collisionPoint.position.y; 
		float heightDiffY = tileTop - skaterY;
		
		float snapDepth = (tileWidth / 2) + Tile.collisionBuffer;
		
		float skaterX = collisionPoint.position.x;
		float heightDiffX = skaterX - tileLeft;
		
		// Reports a hit in the left quarter, once the point is a quarter tile below the top, but
		// never moves the skater.
		if(heightDiffY > tileWidth / 4 || forceSnapTo)
		{
			if(heightDiffX < tileWidth / 4)
			{
				return true;
			}
		}
				
		return false;
	}

}
