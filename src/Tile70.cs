using UnityEngine;

/// <summary>
/// Flat grind rail: Tile292's surface and slam, but the whole width grinds, as on Tile293.
/// </summary>
public class Tile70 : Tile292 {
	
	public Tile70() : base() {}
	public override int GetTileID() {
		return 70;
	}
	public override bool IsGrind(Transform collisionPoint)
	{
		return true;
	}
}
