/*
 * Tile 368 is flat with a full-width snap at half the width plus the buffer. It slams for low
 * points in the central half horizontally; like Tile 32, but the height limit is lowered by three
 * collision buffers.
 */
using UnityEngine;

public class Tile368 : Tile {
	
	public Tile368() : base() {}
	public override int GetTileID() {
		return 368;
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
		
		float snapDepth =  tileWidth/2 + Tile.collisionBuffer;
		
		// The comparison is strict, so a point exactly at snapDepth only snaps when forceSnapTo is
		// set.
		if(offset > snapDepth || forceSnapTo == true)
		{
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
		tileX = tilePos.x;
		tileY = tilePos.y;
		float pointX = collisionPoint.position.x;
		float pointY = collisionPoint.position.y;
		
		// With width and height 4 centred at 0 and buffer 0.1, x must be strictly between -1 and 1
		// and y must be below 0.7.
		if(pointX > tileX-tileWidth/4 && pointX < tileX+tileWidth/4 && pointY < tileY+tileHeight/4-Tile.collisionBuffer*3)
		{
			return true;
		}
		else
		{
			return false;	
		}
		
		
	}
}
