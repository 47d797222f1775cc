/*
 * Decides landing and slam contact for tile 369 from the collision point's position against a box
 * whose left edge is half a width left of tilePos and whose top is half a height above it.
 * CheckCollision lifts the skater onto a ledge only over the right third. CheckSlam checks the
 * middle third and ignores height.
 */
using UnityEngine;

public class Tile369 : Tile {
	public Tile369 () : base () {
	}
	
	public override int GetTileID () {
		return 369;
	}
	
	/// <summary>
	/// Snaps only when both tests pass: the point lies more than half a width plus collisionBuffer
	/// below the top, or forceSnapTo is set, and the point is in the right third. With width 1 and
	/// buffer 0.1, a point 0.8 down at x 0.9 from the left edge is lifted 0.2. Outside the right
	/// third it returns false even when forced.
	/// </summary>
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;
	
		var collX = collisionPoint.position.x;
		var horizontalDist = collX - tileX;
		if(verticalDist > threshold || forceSnapTo) {
			if(horizontalDist > (this.tileWidth/3) * 2) {
			skaterTransform.position = 
						new Vector3(skaterTransform.position.x,
							skaterTransform.position.y + (verticalDist-threshold),
							skaterTransform.position.z);
			return true;
		}
		
	}

	return false;
	
}

public override bool CheckSlam(Transform collisionPoint) {
	var tileX = this.tilePos.x - this.tileWidth / 2;
	var collX = collisionPoint.position.x;
	var horizontalDist = collX - tileX;
	// Both ends are exclusive. With width 3, the point counts only when it lies strictly between 1
	// and 2 units from the left edge.
	if(horizontalDist > this.tileWidth/3 && horizontalDist < (this.tileWidth/3) * 2) {
		return true;
	}

	return false;
}


}
