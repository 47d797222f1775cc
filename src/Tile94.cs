/*
 * Inherits all of Tile1's behaviour, overriding only the reported tile ID, 94.
 */
using UnityEngine;

public class Tile94 : Tile1
{
	
	
	public override int GetTileID()
	{
		return 94;
	}
}
