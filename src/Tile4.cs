/*
 * Models tile 4 as a curved surface. Its reported slope rises linearly from -45 at the left edge
 * to 0 at the right edge. CheckCollision places the surface along a circular arc whose radius
 * widens slightly toward the right. It lifts the skater onto the arc when the point is deep enough
 * or when forceSnapTo is set.
 */
using UnityEngine;

public class Tile4 : Tile {
	public Tile4 () : base () {
	}
	
	public override int GetTileID () {
		return 4;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var horiDistance = referencePoint.position.x - tileX;
		var tileFactor = horiDistance / this.tileWidth;
		// Half way across the tile, tileFactor is 0.5 and the slope is -22.5. Points outside the
		// tile extrapolate past -45 or 0.
		return -45 + (tileFactor * 45);
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var skaterToDiagonal = skaterX-tileX;
		var verticalDist = tileY - skaterY;
		// This first constraint is the distance from the point to the right edge. The following
		// lines turn it into the depth of the arc below the top.
		var constraint = this.tileWidth-skaterToDiagonal;
		var skaterFactor = skaterToDiagonal / this.tileWidth;
		var offsetFactor = skaterFactor*.11f; //Adjust this value up-> down to decrease anticipation
		// With width 1, the radius grows from 1.39 at the left edge to 1.5 at the right edge.
		// Raising the 0.11 factor moves the right side of the arc.
		var radius = (1.39f + offsetFactor) * this.tileWidth;
		constraint = Mathf.Sqrt(radius * radius - constraint * constraint) - this.tileWidth;
		// Tracing width 1: at the left edge, sqrt(1.39² - 1) - 1 ≈ -0.035, so the depth is about
		// 1.035. At the right edge, sqrt(1.5²) - 1 = 0.5, so the depth is 0.5.
		constraint = this.tileWidth - constraint;
		// The skater is raised by however far the point lies past the arc depth plus
		// collisionBuffer. A forced snap from a shallower point moves the skater down instead.
		if (verticalDist >= constraint + Tile.collisionBuffer || forceSnapTo) {
			skaterTransform.position = 
							new Vector3(skaterTransform.position.x,
								skaterTransform.position.y + (verticalDist - (constraint + Tile.collisionBuffer)),
								skaterTransform.position.z);
			return true;
		}

		return false;
	}
}
