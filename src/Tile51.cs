using UnityEngine;

/// <summary>
/// Treats tile 51 as flat, using Tile.flatTileAngle. Its landing surface lies half a width plus
/// collisionBuffer below the top. It only catches points in the left 62.5 percent of the width.
/// Tile4117 inherits this landing and disables slams.
/// </summary>
public class Tile51 : Tile {
	public Tile51 () : base () {
	}
	
	public override int GetTileID () {
		return 51;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}

	public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
		var tileX = this.tilePos.x - this.tileWidth / 2;
		var tileY = this.tilePos.y + this.tileHeight / 2;
		var collY = collisionPoint.position.y;
		var verticalDist = tileY-collY;
		var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

		var collX = collisionPoint.position.x;
		var horizontalDist = collX - tileX;
		if(verticalDist > threshold || forceSnapTo) {
			// The limit applies even with forceSnapTo. With width 1.6, a point must be less than 1
			// right of the left edge, otherwise the method returns false without moving the
			// skater.
			if(horizontalDist < this.tileWidth/1.6f) {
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
