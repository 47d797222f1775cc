/*
 * Tile 3112 takes all its behaviour from Tile3 and only returns its own ID.
 */
using UnityEngine;

public class Tile3112 : Tile3 {
	
	public Tile3112() : base() {}
	public override int GetTileID() {
		return 3112;
	}
}
