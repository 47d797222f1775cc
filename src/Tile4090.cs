/*
 * Gives tile 4090 a flat landing surface half a width plus collisionBuffer below the top. Its slam
 * zone covers the left three quarters of the width, below tilePos.y plus height/2.5. CheckSlam
 * overwrites the inherited tileX and tileY members with tilePos each time it runs.
 */
using UnityEngine;

public class Tile4090 : Tile {
	public Tile4090 () : base () {
	}
	
	public override int GetTileID () {
		return 4090;
	}

public override bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = (this.tileWidth / 2) + Tile.collisionBuffer;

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

if (skaterX < (tileLeftEdge+(tileWidth / 4)*3)) {
	if (skaterY < (tileY + (tileHeight/2.5f))) {

		return true;
	}
}
return false;
}


}
