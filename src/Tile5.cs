using UnityEngine;

/// <summary>
/// Models tile 5 as a curved surface that reports itself as curved. Its slope rises linearly from 0
/// at the left edge to 45 at the right edge. CheckCollision places the surface on a circular arc
/// with a slightly shrinking radius. It lifts the skater onto the arc when the point is deep enough
/// or when forceSnapTo is set.
/// </summary>
public class Tile5 : Tile {
	public Tile5 () : base () {
	}
	
	public override int GetTileID () {
		return 5;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var horiDistance = referencePoint.position.x - tileX;
		var tileFactor = horiDistance / this.tileWidth;
		// A point three quarters across gives 33.75. Points outside the tile extrapolate below 0
		// or above 45.
		return tileFactor*45;
	}
	
	/// <summary>
	/// This override returns true unconditionally.
	/// </summary>
	public override bool IsCurvedTile () {
		return true;
	}
	
	public override bool CheckCollision (Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var skaterX = collisionPoint.position.x;
		var skaterY = collisionPoint.position.y;
		var skaterToDiagonal = skaterX-tileX;
		var verticalDist = tileY - skaterY;
		var constraint = this.tileWidth-skaterToDiagonal;
		var skaterFactor = skaterToDiagonal / this.tileWidth;
		// Raising this 0.08 factor shrinks the radius more toward the right side of the tile.
		var offsetFactor = skaterFactor*.08f; //Adjust this value up-> down to decrease anticipation
		// The constraint value set two lines up is replaced here by the radius, which falls from
		// 1.5 widths at the left edge to 1.42 widths at the right edge.
		constraint = (1.5f- offsetFactor) * this.tileWidth;
		constraint = Mathf.Sqrt(constraint * constraint - skaterToDiagonal * skaterToDiagonal) - this.tileWidth;
		// Tracing width 1: at the left edge, sqrt(2.25) - 1 = 0.5, so the depth is 0.5. At the
		// right edge, sqrt(1.42² - 1) - 1 ≈ 0.008, so the depth is about 0.99.
		constraint = this.tileWidth - constraint;
		// The skater is raised by however far the point lies past the arc depth plus
		// collisionBuffer. A forced snap from a shallower point lowers the skater instead.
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
