using UnityEngine;

public class Tile93 : Tile
{
	
	
	public override int GetTileID()
	{
		return 93;
	}
	
	
	public override float GetSlopeAtCollisionPoint( Transform referencePoint )
	{
		return flatTileAngle;
	}
	
	
	public override bool CheckCollision( Transform skaterTransform, Transform collisionPoint, bool forceSnapTo )
	{
		// Input data
		float tileLeft = tilePos.x - tileWidth / 2.0f;
		float tileTop = tilePos.y + tileHeight / 2.0f;
		
		float skaterY = collisionPoint.position.y;
		float skaterX = collisionPoint.position.x;
		
		
		// Step 1: finding vertex Y difference
		// (Applies to skater entirely)
		float yDiff = tileTop - skaterY;
		// The skater is left alone unless it sits more than half a tile width plus the buffer
		// below the top edge; forceSnapTo skips this check.
		float snapDepth = tileWidth / 2.0f + collisionBuffer;
		if ( ( yDiff <= snapDepth) && !forceSnapTo )
		{
			return false;
		}
		
		
		// Step 2: finding vertex X difference
		// (Applies to skaters whose vertical lands
		// them in the desired range)
		float xDiff = skaterX - tileLeft;
		// Skaters three quarters of a tile width or more right of the left edge are not snapped.
		float xCutoff = tileWidth*0.75f;
		
		if ( xDiff >= xCutoff )
		{
			return false;
		}
			// Moves the skater up by the excess depth, so it ends exactly half a width plus buffer
			// below the top.
			skaterTransform.position =
				new Vector3( skaterTransform.position.x, skaterTransform.position.y + ( yDiff - snapDepth ), skaterTransform.position.z );
			return true;
	}
	
	public override bool IsVehicle( Transform theSkater )
	{
		return true;
	}
}
