using UnityEngine;

/// <summary>
/// Handles tile 6, which reports a fixed 45 slope. CheckCollision returns true on every call and
/// ignores forceSnapTo. It puts the point flush with the top until 0.7 units before the right edge.
/// From there the surface drops one unit for each unit moved right. Tile57 inherits this behaviour.
/// </summary>
public class Tile6 : Tile {
	public Tile6 () : base () {
	}
	
	public override int GetTileID () {
		return 6;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform skaterTransform) {
		return 45;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var skaterToDiagonal = skaterX-tileX;
		var verticalDist = tileY - skaterY;
		var upperSideX = tileX + tileWidth;
		var buffer = 0.7f;
		// The 0.7 offset is an absolute distance, not scaled by tileWidth. A narrow tile therefore
		// starts its drop proportionally earlier.
		var jumpStartX = upperSideX - buffer;
		var verticalFromJumpStart = skaterX - jumpStartX;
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
			// At 0.2 before the right edge, verticalFromJumpStart is 0.5, so the point ends 0.5
			// below the top.
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist - verticalFromJumpStart),
								skaterTransform.position.z);
			return true;
		}
	}
}
