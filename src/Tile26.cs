/*
 * Tile 26 is flat and reports slope Tile.flatTileAngle. A point deeper than half the tile width
 * plus the collision buffer, or any point under forceSnapTo, moves the skater so the point rests
 * at that depth.
 */
using UnityEngine;

public class Tile26 : Tile {

	public Tile26() : base() {}
	public override int GetTileID() {
		return 26;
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
		
		if(offset > snapDepth || forceSnapTo == true)
		{
			// Example with tileWidth 1 and buffer 0.1: a point 0.8 below the top gives snapDepth
			// 0.6, so the skater rises 0.2.
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-snapDepth), skaterTransform.position.z);
			return true;
		}
		else
		{
			return false;
		}
		
	}
}
