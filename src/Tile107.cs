/*
 * Tile with ID 107 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile107 : Tile
{
	public Tile107()
	{
		
	}
	
	public override int GetTileID()
	{
		return 107;
	}
}
