/*
 * Tile 22 keeps the base Tile behaviour and only returns its own ID of 22.
 */
using UnityEngine;

public class Tile22 : Tile {

	public Tile22() : base() {}
	public override int GetTileID() {
		return 22;
	}
}
