/*
 * Tile 291 takes all its behaviour from Tile73 and only returns its own ID.
 */
using UnityEngine;

public class Tile291 : Tile73 {
	
	public Tile291() : base() {}
	public override int GetTileID() {
		return 291;
	}
}
