using UnityEngine;

/// <summary>
/// Flat grind rail: the whole width grinds, on a surface the grind depth below the tile top, as on
/// Tile293; deeper than the slam and collision buffers slams, as on Tile292.
/// </summary>
public class Tile70 : Tile {
	
	public Tile70() : base() {}
	public override int GetTileID() {
		return 70;
	}
	public override bool IsGrind(Transform collisionPoint)
	{
		return true;
	}
	
	public override float GetSlopeAtCollisionPoint(Transform referencePoint)
	{
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		float originaltileTop = tilePos.y + tileHeight/2;
		float yTransformTop = collisionPoint.position.y;
		float offset = (originaltileTop-yTransformTop);
		
		float halfWidth =  0 + Tile.collisionBuffer + Tile.grindDepth;
		
		if(offset > halfWidth || forceSnapTo == true)
		{
			skaterTransform.position = new Vector3(skaterTransform.position.x, skaterTransform.position.y+( offset-halfWidth), skaterTransform.position.z);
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
		float originaltileTop = tilePos.y + tileHeight/2;
		float yTransformTop = collisionPoint.position.y;
		float offset = (originaltileTop-yTransformTop);
		
		float halfWidth =  0 + Tile.slamBuffer+Tile.collisionBuffer;
		
		if(offset > halfWidth)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
}
