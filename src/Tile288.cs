/*
 * Tile 288 takes all its behaviour from Tile15 and only returns its own ID.
 */
using UnityEngine;

public class Tile288 : Tile15 {

	public Tile288() : base() {}
	public override int GetTileID() {
		return 288;
	}
}
