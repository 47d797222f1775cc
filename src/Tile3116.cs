/*
 * Tile 3116 takes all its behaviour from Tile72 and only returns its own ID.
 */
using UnityEngine;

public class Tile3116 : Tile72 {
	
	public Tile3116() : base() {}
	public override int GetTileID() {
		return 3116;
	}
}
