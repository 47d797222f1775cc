/*
 * Treats tile 44 as flat, using Tile.flatTileAngle. Its landing surface lies half a width plus
 * collisionBuffer below the top. It only catches points in the left quarter of the width.
 */
using UnityEngine;

public class Tile44 : Tile {
	public Tile44 () : base () {
	}
	
	public override int GetTileID () {
		return 44;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;
	
		var collX = collisionPoint.position.x;
		var horizontalDist = collX - tileX;
		if(verticalDist > threshold || forceSnapTo) {
			// This applies even when forceSnapTo is set. A point 0.3 across a tile of width 1 is
			// outside the limit, so the method returns false and the skater is not moved.
			if(horizontalDist < (this.tileWidth/4)) {
			skaterTransform.position = 
						new Vector3(skaterTransform.position.x,
							skaterTransform.position.y + (verticalDist-threshold),
							skaterTransform.position.z);
			return true;
		}
		
	}

	return false;
	}
}
