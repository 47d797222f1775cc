/*
 * Tile 2112 takes all its behaviour from Tile70 and only returns its own ID.
 */
using UnityEngine;

public class Tile2112 : Tile70 {
	
	public Tile2112() : base() {}
	public override int GetTileID() {
		return 2112;
	}
}
