/*
 * Tile 364 snaps across its whole width at half the width plus the buffer below the top. It slams
 * only for points in the middle third that are deeper than half the tile height plus both buffers.
 */
using UnityEngine;

public class Tile364 : Tile {
	
	public Tile364() : base() {}
	public override int GetTileID() {
		return 364;
	}
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float halfWidth =  tileWidth/2;
		
		// forceSnapTo snaps regardless of depth. If the point is above the snap line, the skater
		// moves down.
		if(offset > halfWidth+Tile.collisionBuffer || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-(halfWidth+Tile.collisionBuffer)), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
	}
	public override bool CheckSlam(Transform collisionPoint)
	{
		//possible slam
		
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float halfWidth =  tileWidth/2;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	
		
		float slamDepth = tileHeight/2 + Tile.collisionBuffer + Tile.slamBuffer;
		
		//make sure that shift is kosher
			if(distanceFromLeft > tileWidth/3 && distanceFromLeft < tileWidth/3*2 && offset > slamDepth)
			{	
				return true;	
			}
			else
			{
				return false;	
			}
	}
}
