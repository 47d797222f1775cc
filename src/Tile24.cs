/*
 * Tile 24 mirrors the Tile 2 curve: its slope rises from 0 at the left edge to 45 at the right.
 * Its snap depth is tileWidth minus the Tile 2 curve depth.
 */
using UnityEngine;

public class Tile24 : Tile {
	
	public Tile24() : base() {}
	public override int GetTileID() {
		return 24;
	}
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		float tileLeft = (tilePos.x - tileWidth/2);		
		float distanceFromLeft = referencePoint.position.x - tileLeft;
		float difference = distanceFromLeft/tileWidth;

		return difference*45;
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
		float offset = Mathf.Sqrt(modR*modR-distanceFromLeft*distanceFromLeft)-tileWidth;
		// With tileWidth 1, the left edge gives a Tile 2 depth of 0.5, so offset here is 0.5. The
		// right edge gives 0.05, so offset is 0.95.
		offset = tileWidth-offset;
		
		// The test uses offset minus the buffer, while the snap places the point at offset plus
		// the buffer. A point slightly above the snap line therefore still counts as a collision
		// and is moved down onto that line.
		if(transformDistanceFromTop >= offset-Tile.collisionBuffer || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+Tile.collisionBuffer)), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
}
