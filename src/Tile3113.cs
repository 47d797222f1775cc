/*
 * Tile 3113 takes all its behaviour from Tile73 and only returns its own ID.
 */
using UnityEngine;

public class Tile3113 : Tile73 {

public Tile3113() : base() {}

	public override int GetTileID() {
		return 3113;
	}
}
