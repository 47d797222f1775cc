/*
 * Tile 3118 takes all its behaviour from Tile38 and only returns its own ID.
 */
using UnityEngine;

public class Tile3118 : Tile38 {
	
	public Tile3118() : base() {}
	public override int GetTileID() {
		return 3118;
	}
}
