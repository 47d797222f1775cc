/*
 * Inherits all of Tile48's behaviour, overriding only the reported tile ID, 98.
 */
using UnityEngine;

public class Tile98 : Tile48
{
	
	
	public override int		GetTileID() { return 98; }
}
