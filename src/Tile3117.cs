/*
 * Tile 3117 keeps the base Tile behaviour and only returns its own ID of 3117.
 */
using UnityEngine;

public class Tile3117 : Tile {
	
	public Tile3117() : base() {}
	public override int GetTileID() {
		return 3117;
	}
}
