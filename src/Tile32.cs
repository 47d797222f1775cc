/*
 * Tile 32 uses the flat snap at half the width plus the buffer. It reports a slam for a point in
 * the central half horizontally that lies below a quarter of the tile height above the centre.
 */
using UnityEngine;

public class Tile32 : Tile {

	public Tile32() : base() {}
	public override int GetTileID() {
		return 32;
	}
	
		public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float tileTop = tilePos.y + tileHeight/2;
		float pointY = collisionPoint.position.y;
		float offset = (tileTop-pointY);
		
		float snapDepth =  tileWidth/2 + Tile.collisionBuffer;
		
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
		
		// With width and height 4 centred at 0, x must be strictly between -1 and 1 and y must be
		// below 1.
		if(pointX > tileX-tileWidth/4 && pointX < tileX+tileWidth/4 && pointY < tileY+tileHeight/4)
		{
			return true;
		}
		else
		{
			return false;	
		}
		
		
	}
}
