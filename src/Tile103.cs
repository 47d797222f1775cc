/*
 * Tile 103 reuses Tile1's flat snap-up collision and slope, changing only its ID.
 */
using UnityEngine;

public class Tile103 : Tile1 
{
	public Tile103()
	{
		
	}
	
	public override int GetTileID()
	{
		return 103;
	}
}
