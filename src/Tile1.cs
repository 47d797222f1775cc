/*
 * Flat-topped tile that reports a near-zero slope and lifts the skater back onto its top once sunk
 * too deep.
 */
using UnityEngine;

public class Tile1 : Tile
{
	
	public Tile1()
	{
		
	}
	
	public override int GetTileID()
	{
		return 1;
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

		float halfTileWidth = (tileWidth / 2);
		// The limit is half the tile width plus the buffer below the top, and the skater rises by
		// the excess. For example, an excess of 0.3 lifts it by 0.3. A forced snap with no excess
		// moves the skater down instead.
		if(heightDiff > (halfTileWidth + Tile.collisionBuffer) || forceSnapTo)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (heightDiff - (halfTileWidth + Tile.collisionBuffer)), skaterTransform.position.z);
			return true;
		}
		
		return false;
	}
}
