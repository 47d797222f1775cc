/*
 * Tile 2116 builds on Tile1 and reports a slam when the point is left of the tile's right edge and
 * more than the collision buffer below its centre.
 */
using UnityEngine;

public class Tile2116 : Tile1 {

	public Tile2116() : base() {}
	public override int GetTileID() {
		return 2116;
	}
		public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		if(pointX < tileX+tileWidth/2 && pointY < tileY - Tile.collisionBuffer)
		{
			return true;
		}
		else
		{
			return false;	
		}
		
	}
}
