/*
 * Tile 110 takes all of its behaviour from Tile32, changing only its ID.
 */
using UnityEngine;

public class Tile110 : Tile32
{
	public Tile110()
	{
		
	}
	
	public override int GetTileID()
	{
		return 110;
	}
}
