/*
 * Treats tile 43 as flat, using Tile.flatTileAngle. Its landing surface sits only collisionBuffer
 * below the top edge and spans the whole width.
 */
using UnityEngine;

public class Tile43 : Tile {
	public Tile43 () : base () {
	}
	
	public override int GetTileID () {
		return 43;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		// Because the threshold is zero, the depth is set by collisionBuffer alone. With buffer
		// 0.1, a point 0.3 below the top lifts the skater 0.2.
		var threshold = 0f;
		
		if(verticalDist > threshold + Tile.collisionBuffer || forceSnapTo) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist-(threshold+Tile.collisionBuffer)),
							 	skaterTransform.position.z);
			return true;
		}

		return false;
	}
}
