/*
 * Tile 2 reports a slope that goes from 0 at the left edge to -45 at the right edge. It snaps the
 * skater onto a curved surface whose depth below the tile top comes from a square-root formula
 * across the tile.
 */
using UnityEngine;

public class Tile2 : Tile {
	
	public Tile2() : base() {}
	public override int GetTileID() {
		return 2;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float tileLeft = (tilePos.x - tileWidth/2);		
		float distanceFromLeft = referencePoint.position.x - tileLeft;
		// The x distance is scaled to 0..1 across the tile, so a point at the centre gives 0.5 and
		// a slope of -22.5.
		float difference = distanceFromLeft/tileWidth;

		return difference*-45;
	}
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		float distanceFromLeft = (pointX - tileLeft);
		float transformDistanceFromTop = tileTop - pointY;
		
		float difference = distanceFromLeft/tileWidth;
		float modValue = difference*0.05f;
		float modR = (1.5f-modValue)*tileWidth;
		// offset is the surface depth below the top at this x. With tileWidth 1 at the left edge,
		// modR is 1.5 and offset is 1.5-1 = 0.5. At the right edge, modR is 1.45 and offset is
		// 1.05-1 = 0.05.
		float offset = Mathf.Sqrt(modR*modR-distanceFromLeft*distanceFromLeft)-tileWidth;
		
		if(transformDistanceFromTop >= offset+Tile.collisionBuffer || forceSnapTo == true)
		{
			// The point ends at depth offset+collisionBuffer. Under forceSnapTo a point above that
			// line gives a negative shift, which moves the skater down.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+Tile.collisionBuffer)), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
}
