using UnityEngine;

/// <summary>
/// Tile 48 keeps the Tile1 behaviour but reports Tile.flatTileAngle as its slope.
/// </summary>
public class Tile48 : Tile1 {
	public Tile48 () : base () {
	}
	
	public override int GetTileID () {
		return 48;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
}
