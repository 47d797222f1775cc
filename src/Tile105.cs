/*
 * Tile with ID 105 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile105 : Tile
{
	public Tile105()
	{
		
	}
	
	public override int GetTileID()
	{
		return 105;
	}
}
