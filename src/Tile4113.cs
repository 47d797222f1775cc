using UnityEngine;

/// <summary>
/// Crashes in the middle half of the width below a quarter height under the centre.
/// </summary>
public class Tile4113 : Tile {
	public Tile4113 () : base () {
	}
	
	public override int GetTileID () {
		return 4113;
	}

public override bool CheckSlam(Transform collisionPoint) {
	// tileX is the left edge here, so the tileWidth/4 offsets mark out the middle half.
	tileX = tilePos.x - tileWidth/2;
	tileY = tilePos.y;
	var skaterX = collisionPoint.position.x;
	var skaterY = collisionPoint.position.y;
	if (skaterX > tileX + (tileWidth/4) && skaterX < tileX + ((tileWidth/4) * 3) && skaterY < tileY - (tileHeight/4)) {
		return true;
	}
	return false;
}


}
