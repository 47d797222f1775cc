/*
 * Tile 2111 takes all its behaviour from Tile48 and only returns its own ID.
 */
using UnityEngine;

public class Tile2111 : Tile48 {
	
	public Tile2111() : base() {}
	public override int GetTileID() {
		return 2111;
	}
}
