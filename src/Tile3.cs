/*
 * Tile 3 reports a fixed slope of -45. It returns true on every call, so the skater is snapped
 * whatever the point's depth.
 */
using UnityEngine;

public class Tile3 : Tile {
	
	public Tile3() : base() {}
	
	public override int GetTileID() {
		return 3;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -45;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{

		//this is a lot of repetitive code but its okay
		//quarter pipe ramp: mofuggin complicated
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		float distanceFromLeft = (pointX - tileLeft);
		float transformDistanceFromTop = tileTop - pointY;
		
		// yPadding is collisionBuffer plus 0.3. It also serves as the width of a band at the
		// tile's left edge.
		float yPadding = Tile.collisionBuffer+0.3f;
		
		float offset = yPadding-(pointX-tileLeft);
		
		if(collisionPoint.position.x > tileLeft+yPadding)
		{
			// Beyond that band, the skater moves so that the point lands exactly on the tile top.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y + transformDistanceFromTop, skaterTransform.position.z);
		
			return true;
		}
		else
		{
			// Inside the band, the point ends offset below the top. This depth tapers from
			// yPadding at the left edge to 0 at the band's end. For example, with buffer 0.1 and x
			// 0.1 from the left, it is 0.3.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset)), skaterTransform.position.z);
		return true;
		}
	
	}
}
