/*
 * Handles tile 39 with a fixed slope of -26. CheckCollision returns true on every call and ignores
 * forceSnapTo. It always moves the skater, either up to the top edge or, near the left edge, to a
 * slightly shifted height.
 */
using UnityEngine;

public class Tile39 : Tile {
	public Tile39 () : base () {
	}
	
	public override int GetTileID () {
		return 39;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return -26;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var skaterToDiagonal = skaterX - tileX;
		var verticalDist = tileY - skaterY;
		var offsetFactor = Tile.collisionBuffer;
		// constraint starts at collisionBuffer at the left edge and shrinks by half of the
		// distance moved right. With buffer 0.1 and x 0.1, it is 0.05.
		var constraint = offsetFactor - (skaterX - tileX) / 2;
		// Beyond twice collisionBuffer from the left edge, the point is moved exactly to the top.
		// A point above the top pulls the skater down by the same amount.
		if (skaterX > tileX + offsetFactor * 2) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist),
								skaterTransform.position.z);
			return true;
		}
		else {
			// This covers the narrow left strip. The skater goes to constraint below the top, so
			// at the left edge it sits collisionBuffer down.
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist - constraint),
								skaterTransform.position.z);
			return true;
		}


	}
}
