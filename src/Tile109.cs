/*
 * Tile with ID 109 that keeps every base default behaviour.
 */
using UnityEngine;

public class Tile109 : Tile
{
	public Tile109()
	{
		
	}
	
	public override int GetTileID()
	{
		return 109;
	}
}
