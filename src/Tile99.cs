/*
 * Keeps the base Tile's behaviour, overriding only the reported tile ID, 99.
 */
using UnityEngine;

public class Tile99 : Tile
{
	
	public override int		GetTileID() { return 99; }
}
