/*
 * Tile 116 is a jump tile with a fixed slope of -26 degrees. Its snap line rises from left to
 * right, so the depth at which the skater is lifted shrinks as the point moves right.
 */
using UnityEngine;

public class Tile116 : Tile
{
	public Tile116()
	{
		
	}
	
	public override int GetTileID()
	{
		return 116;
	}
	
	public override bool IsGrind(Transform collisionPoint)
	{
		return false;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26.0f;
	}
	
	public override bool IsJumpTile()
	{
		return true;
		
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileLeft = tilePos.x - tileWidth / 2;
		float tileTop = tilePos.y + tileHeight / 2;
		
		float skaterX = collisionPoint.position.x;
		float skaterY = collisionPoint.position.y; 
		
		
		float heightDiffX = tileWidth - (skaterX - tileLeft);
		float heightDiffY = tileTop - skaterY;
		
		// The depth below the top falls from half the width at the left edge to zero at the right.
		// For example, width 4 with the point 1 from the left gives (4 - 1) / 2 = 1.5.
		float surfaceDepth = (heightDiffX) / 2;
		float localCollisionBuffer = Tile.collisionBuffer;
		
		// Unlike the flat tiles, this test uses >=, so a point lying exactly on the line also
		// snaps.
		if(heightDiffY >= (surfaceDepth + localCollisionBuffer) || forceSnapTo)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + (heightDiffY - (surfaceDepth + localCollisionBuffer)), skaterTransform.position.z);
			return true;
		}
		return false;
	}
}
