/*
 * Tile 102 reuses Tile1's flat snap-up collision and slope, changing only its ID.
 */
using UnityEngine;

public class Tile102 : Tile1 {
	public Tile102()
	{
		
	}
	
	public override int GetTileID()
	{
		return 102;
	}
}
