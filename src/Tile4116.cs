using UnityEngine;

/// <summary>
/// Tile 4116 uses Tile52 landing but never reports a slam, wherever the point is.
/// </summary>
public class Tile4116 : Tile52 {
	public Tile4116 () : base () {
	}
	
	public override int GetTileID () {
		return 4116;
	}

public override bool CheckSlam(Transform collisionPoint) {
	return false;
}


}
