using UnityEngine;

/// <summary>
/// Tile 47 keeps the Tile1 behaviour but reports Tile.flatTileAngle as its slope.
/// </summary>
public class Tile47 : Tile1 {
	public Tile47 () : base () {
	}
	
	public override int GetTileID () {
		return 47;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
}
