using UnityEngine;

/// <summary>
/// Tile 46 keeps the Tile1 behaviour but reports Tile.flatTileAngle as its slope.
/// </summary>
public class Tile46 : Tile1 {
	public Tile46 () : base () {
	}
	
	public override int GetTileID () {
		return 46;
	}
	
	public override float GetSlopeAtCollisionPoint (Transform referencePoint) {
		return Tile.flatTileAngle;
	}
}
