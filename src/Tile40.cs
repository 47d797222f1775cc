/*
 * Handles tile 40, which reports a fixed 26 slope. CheckCollision returns true on every call and
 * ignores forceSnapTo. The point is moved flush to the top until it is within twice
 * collisionBuffer of the right edge. From there the surface drops half a unit for each unit moved
 * right.
 */
using UnityEngine;

public class Tile40 : Tile {
	public Tile40 () : base () {
	}
	
	public override int GetTileID () {
		return 40;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return 26;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var upperSideX = tileX + tileWidth;
		// jumpStartX marks where the drop begins. With width 1 and buffer 0.1, it is 0.8 right of
		// the left edge.
		var jumpStartX = upperSideX - Tile.collisionBuffer * 2;
		var newLandingX = (skaterX-jumpStartX)/2;
		var verticalDist = tileY - skaterY;
		// Left of jumpStartX the skater moves by the full verticalDist. This puts the collision
		// point exactly on the top, up or down.
		if (collisionPoint.position.x < jumpStartX) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist),
								skaterTransform.position.z);
			return true;
		}
		else {
			// At 0.9 right of the left edge, newLandingX is 0.05, so the point ends 0.05 below the
			// top.
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist - newLandingX),
								skaterTransform.position.z);
			return true;
		}
	}
}
