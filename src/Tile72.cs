using UnityEngine;

/// <summary>
/// Grind rail falling left to right at a fixed 26 degrees: Tile31's slope with Tile70's grind
/// surface. Tile293 is its flat form.
/// </summary>
public class Tile72 : Tile {
	
	public Tile72() : base() {}
	public override int GetTileID() {
		return 72;
	}
	public override bool IsGrind(Transform collisionPoint)
	{
		return true;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return 26;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{	
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float distanceFromLeft = (collisionPoint.position.x - tileLeft);
		float transformDistanceFromTop = tileTop - collisionPoint.position.y;
		
		// At the tile top on the left edge, half a unit deeper per unit of x, plus the grind depth.
		float offset = distanceFromLeft/2 + Tile.grindDepth;
		float offsetBuffer = Tile.collisionBuffer;
		if(transformDistanceFromTop >= offset+offsetBuffer || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( transformDistanceFromTop - (offset+offsetBuffer)), skaterTransform.position.z);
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
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		float distanceFromLeft = (collisionPoint.position.x - tileLeft);
		float transformDistanceFromTop = tileTop - collisionPoint.position.y;
		
		// Slams deeper than the slam and collision buffers below the sloped line.
		if(transformDistanceFromTop > distanceFromLeft/2 + Tile.slamBuffer + Tile.collisionBuffer)
		{
			return true;
		}
		return false;
	}
}
