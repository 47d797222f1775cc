/*
 * Inherits all of Tile48's behaviour, overriding only the reported tile ID, 97.
 */
using UnityEngine;

public class Tile97 : Tile48
{
	
	
	public override int		GetTileID() { return 97; }
}
