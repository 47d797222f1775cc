/*
 * Tile with ID 106 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile106 : Tile
{
	public Tile106()
	{
		
	}
	
	public override int GetTileID()
	{
		return 106;
	}
}
