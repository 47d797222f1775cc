/*
 * Tile with ID 0 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile0 : Tile
{
	public Tile0()
	{
		
	}
	
	public override int GetTileID()
	{
		return 0;
	}
}
