/*
 * Tile 290 takes all its behaviour from Tile15 and only returns its own ID.
 */
using UnityEngine;

public class Tile290 : Tile15 {
	
	public Tile290() : base() {}
	public override int GetTileID() {
		return 290;
	}
}
