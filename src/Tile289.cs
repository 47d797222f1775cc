/*
 * Tile 289 takes all its behaviour from Tile15 and only returns its own ID.
 */
using UnityEngine;

public class Tile289 : Tile15 {
	
	public Tile289() : base() {}
	public override int GetTileID() {
		return 289;
	}
}
