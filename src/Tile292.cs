/*
 * Tile 292 is a flat grind surface near the tile top. A point counts as grinding past the first
 * seventh of the tile. It collides once deeper than collisionBuffer plus grindDepth, and slams
 * once deeper than slamBuffer plus collisionBuffer.
 */
using UnityEngine;

public class Tile292 : Tile {
	
	public Tile292() : base() {}
	public override int GetTileID() {
		return 292;
	}
	public override bool IsGrind(Transform collisionPoint)
	{
		float tileLeft = (tilePos.x - tileWidth/2);		
		float distanceFromLeft = collisionPoint.position.x-tileLeft;
	

		// With tileWidth 7, the grind cutoff is 1 from the left edge. Points at or before it
		// return false.
		if(distanceFromLeft > tileWidth/7)
		{
			return true;
		}
		return false;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
	
		
		
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		// The snap depth has no width term, unlike the flat tiles that use half the width. The
		// surface therefore sits only the two buffers below the tile top.
		float snapDepth =  0 + Tile.collisionBuffer + Tile.grindDepth;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;


		if(offset > snapDepth || forceSnapTo == true)
		{
			// Under forceSnapTo, a point above snapDepth gives a negative shift and lowers the
			// skater.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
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
		
		float depthOffset = 0;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;

		float slamDepth =  0 + Tile.slamBuffer+Tile.collisionBuffer;
		
		// The slam test looks only at depth, so x does not affect it.
		if(offset > slamDepth)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
	
}
