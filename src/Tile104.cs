/*
 * Tile 104 reuses Tile1's flat snap-up collision and slope, changing only its ID.
 */
using UnityEngine;

public class Tile104 : Tile1 
{
	public Tile104()
	{
		
	}
	
	public override int GetTileID()
	{
		return 104;
	}
}
