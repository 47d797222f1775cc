/*
 * Tile with ID 100 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile100 : Tile {

	public Tile100()
	{
		
	}
	
	public override int GetTileID()
	{
		return 100;	
	}
}
