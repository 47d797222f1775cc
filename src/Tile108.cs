/*
 * Tile with ID 108 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile108 : Tile
{
	public Tile108()
	{
		
	}
	
	public override int GetTileID()
	{
		return 108;
	}
}
