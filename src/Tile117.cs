/*
 * Tile 117 keeps Tile31's other behaviour and reports a slam only in the left quarter of its
 * width, below a fifth of its height above the centre.
 */
using UnityEngine;

public class Tile117 : Tile31
{
	public Tile117()
	{
		
	}
	
	public override int GetTileID()
	{
		return 117;
	}
	
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		
		float tileLeft = tilePos.x - tileWidth / 2;
		
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y; 
		
		if(skaterX < tileLeft + (tileWidth / 4))
		{
			if(skaterY < tileY + (tileHeight / 5))
			{
				return true;
			}
		}
		
		return false;
	}
}
