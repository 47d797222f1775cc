/*
 * Tile 293 builds on Tile72 but overrides the slope with the flat angle. It snaps at
 * collisionBuffer plus grindDepth below the tile top, the same rule Tile 292 uses.
 */
using UnityEngine;

public class Tile293 : Tile72 {
		
	public Tile293() : base() {}
	public override int GetTileID() {
		return 293;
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
		
		float snapDepth =  0 + Tile.collisionBuffer + Tile.grindDepth;
		
		float tileLeft = (tilePos.x - tileWidth/2);
		  
		float distanceFromLeft = collisionPoint.position.x-tileLeft;	


		// Methods not overridden here come from Tile72.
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
}
