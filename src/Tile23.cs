/*
 * Tile 23 reports a slam only when the point lies in the rightmost sixth of the tile. Height plays
 * no part in the result.
 */
using UnityEngine;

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

		float pointX = collisionPoint.position.x;
		float distanceFromLeft = (pointX - tileLeft);
		float pointY = collisionPoint.position.y;
		float transformDistanceFromTop = tileTop - pointY;
	
		float slamDepth = tileWidth/6 + Tile.collisionBuffer + Tile.slamBuffer;		
		
		// With tileWidth 6 the threshold is 5, so a point more than 5 from the left edge slams.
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
