/*
 * Tile 3115 takes all its behaviour from Tile71 and only returns its own ID.
 */
using UnityEngine;

public class Tile3115 : Tile71 {
	
	public Tile3115() : base() {}
	public override int GetTileID() {
		return 3115;
	}
}
