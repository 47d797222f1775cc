using UnityEngine;

/// <summary>
/// Tile1 behaviour, except that slams happen only right of the tile centre.
/// </summary>
public class Tile2114 : Tile1 {

	public Tile2114() : base() {}
	public override int GetTileID() {
		return 2114;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		tileX = tilePos.x;
		tileY = tilePos.y;
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		// Slam needs the point right of the tile centre and below it by more than the collision
		// buffer.
		if(pointX > tileX && pointY < tileY - Tile.collisionBuffer)
		{
			return true;
		}
		else
		{
			return false;	
		}
		
	}
}
