using UnityEngine;

/// <summary>
/// Tile 57 keeps the Tile6 45 slope and landing. It adds a slam check that covers only the left
/// half of the width.
/// </summary>
public class Tile57 : Tile6 {
	public Tile57 () : base () {
	}
	
	public override int GetTileID () {
		return 57;
	}

public override bool CheckSlam(Transform collisionPoint) {
	var tileY = this.tilePos.y + this.tileHeight / 2;
	var collY = collisionPoint.position.y;
	var verticalDist = tileY-collY;
	var threshold = this.tileWidth / 2;

	var tileX = this.tilePos.x - this.tileWidth / 2;
	var skaterX = collisionPoint.position.x;
	var horizontalDist = skaterX-tileX;
	// Height is ignored. With width 2, any point less than 1 right of the left edge is a slam.
	if(horizontalDist < this.tileWidth/2) {
		return true;
	}


return false;
}


}
