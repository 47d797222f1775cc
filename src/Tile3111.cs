/*
 * Tile 3111 takes all its behaviour from Tile1 and only returns its own ID.
 */
using UnityEngine;

public class Tile3111 : Tile1 {

	public Tile3111() : base() {}
	public override int GetTileID() {
		return 3111;
	}
}
