/*
 * Tile 2115 builds on Tile1 and reports a slam whenever the point lies more than the collision
 * buffer below the tile centre, at any x.
 */
using UnityEngine;

public class Tile2115 : Tile1 {
	
	public Tile2115() : base() {}
	public override int GetTileID() {
		return 2115;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		if(pointY < tileY - Tile.collisionBuffer)
		{
			return true;
		}
		else
		{
			return false;	
		}
		
	}
}
