using UnityEngine;

/// <summary>
/// Tile 50 keeps the Tile1 behaviour but reports Tile.flatTileAngle as its slope.
/// </summary>
public class Tile50 : Tile1 {
	public Tile50 () : base () {
	}
	
	public override int GetTileID () {
		return 50;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
}
