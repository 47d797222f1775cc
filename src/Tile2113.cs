/*
 * Tile 2113 takes all its behaviour from Tile72 and only returns its own ID.
 */
using UnityEngine;

public class Tile2113 : Tile72 {
	
	public Tile2113() : base() {}
	public override int GetTileID() {
		return 2113;
	}
}
