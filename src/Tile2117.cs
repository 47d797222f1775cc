/*
 * Tile 2117 keeps the base Tile behaviour and only returns its own ID of 2117.
 */
using UnityEngine;

public class Tile2117 : Tile {
	
	public Tile2117() : base() {}
	public override int GetTileID() {
		return 2117;
	}
}
