using UnityEngine;

/// <summary>
/// Grind rail rising left to right at a fixed 26 degrees to the tile top at the right edge:
/// Tile30's slope with Tile70's grind surface; the mirror of Tile72.
/// </summary>
public class Tile73 : Tile {
	
	public Tile73() : base() {}
	public override int GetTileID() {
		return 73;
	}
	public override bool IsGrind(Transform collisionPoint)
	{
		return true;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return -26;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{	
		float tileLeft = (tilePos.x - tileWidth/2);
		float tileTop = (tilePos.y + tileHeight/2);
		
		// Measured from the right edge, so the depth grows toward the left.
		float distanceFromRight = tileWidth-(collisionPoint.position.x - tileLeft);
		float transformDistanceFromTop = tileTop - collisionPoint.position.y;
		
		float offset = distanceFromRight/2 + Tile.grindDepth;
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
		
		float distanceFromRight = tileWidth-(collisionPoint.position.x - tileLeft);
		float transformDistanceFromTop = tileTop - collisionPoint.position.y;
		
		if(transformDistanceFromTop > distanceFromRight/2 + Tile.slamBuffer + Tile.collisionBuffer)
		{
			return true;
		}
		return false;
	}
}
