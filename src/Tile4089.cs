/*
 * Gives tile 4089 a flat landing surface half a width plus collisionBuffer below the top. Its slam
 * test looks only at height, so the full width counts. CheckSlam overwrites the inherited tileX
 * and tileY members with tilePos each time it runs.
 */
using UnityEngine;

public class Tile4089 : Tile {
	public Tile4089 () : base () {
	}
	
	public override int GetTileID () {
		return 4089;
	}

public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

	// The skater is lifted by how far the point lies past the threshold. A forced snap from a
	// shallower point moves the skater down instead.
	if(verticalDist > threshold || forceSnapTo) {
		skaterTransform.position = 
						new Vector3(skaterTransform.position.x,
							skaterTransform.position.y + (verticalDist-threshold),
						 	skaterTransform.position.z);
		return true;
	}

	return false;
}

public override bool CheckSlam(Transform collisionPoint) {
tileX = tilePos.x;
tileY = tilePos.y;
var skaterX = collisionPoint.position.x;
var skaterY = collisionPoint.position.y;
var tileLeftEdge = tilePos.x - (tileWidth / 2);

// With height 1, any point below tilePos.y + 0.4 is a slam, at any x.
if (skaterY < (tileY + (tileHeight/2.5f))) {

	return true;
}
return false;
}


}
