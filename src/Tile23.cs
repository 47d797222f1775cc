using UnityEngine;

/// <summary>
/// Tile that never lands the skater itself; hits on its right sixth slam.
/// </summary>
public class Tile23 : Tile {
	
	public Tile23() : base() {}
	public override int GetTileID() {
		return 23;
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileWidth/2);

		float moddedTileX = collisionPoint.position.x;
		float distanceFromLeft = (moddedTileX - tileLeft);
		float moddedTileY = collisionPoint.position.y;
		float transformDistanceFromTop = tileTop - moddedTileY;
	
		float shiftMark = tileWidth/6 + Tile.collisionBuffer + Tile.slamBuffer;		
		
		// Only x decides the slam: beyond five sixths of the width, e.g. beyond 5 on a width-6
		// tile.
		if(distanceFromLeft > tileWidth - tileWidth/6)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
}
