/*
 * Handles tile 375 as a straight incline whose surface drops half a unit for each unit moved right
 * from the left edge. GetSlopeAtCollisionPoint returns a fixed 26 wherever the point is.
 * CheckCollision lifts the skater onto that line, and CheckSlam checks only the middle third of
 * the width.
 */
using UnityEngine;

public class Tile375 : Tile {
	public Tile375 () : base () {
	}
	
	public override int GetTileID () {
		return 375;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return 26;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var skaterToDiagonal = skaterX-tileX;
		var verticalDist = tileY - skaterY;
		// constraint is how far below the top the surface lies at this x. It is 0 at the left edge
		// and half the width at the right edge.
		var constraint = skaterToDiagonal / 2;
		var offsetFactor = Tile.collisionBuffer;

		// With buffer 0.1, a point 0.5 right of the left edge has a surface depth of 0.25. If the
		// point is 0.5 down, the skater is raised 0.15. With forceSnapTo and a shallower point,
		// the difference is negative and the skater moves down.
		if (verticalDist >= constraint + offsetFactor || forceSnapTo) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist - (constraint + offsetFactor)),
								skaterTransform.position.z);
			return true;
		}

		return false;
	}


	/// <summary>
	/// Height plays no part here. Only a point strictly inside the middle third of the width counts
	/// as a slam.
	/// </summary>
	public override bool CheckSlam(Transform collisionPoint) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var collX = collisionPoint.position.x;
		var horizontalDist = collX-tileX;

		if(horizontalDist > this.tileWidth/3 && horizontalDist < (this.tileWidth/3) * 2) {
			return true;
		}
		return false;
	}



}
