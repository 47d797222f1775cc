/*
 * Tile 3114 takes all its behaviour from Tile71 and only returns its own ID.
 */
using UnityEngine;

public class Tile3114 : Tile71 {

	public Tile3114() : base() {}
	public override int GetTileID() {
		return 3114;
	}
}
