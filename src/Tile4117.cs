using UnityEngine;

/// <summary>
/// Tile 4117 uses Tile51 landing but never reports a slam, wherever the point is.
/// </summary>
public class Tile4117 : Tile51 {
	public Tile4117 () : base () {
	}
	
	public override int GetTileID () {
		return 4117;
	}

public override bool CheckSlam(Transform collisionPoint) {
	return false;
}


}
