/*
 * Tile 101 reports a boost for any skater and keeps the base answers for everything else.
 */
using UnityEngine;

public class Tile101 : Tile
{
	public Tile101()
	{
		
	}
	
	public override int GetTileID()
	{
		return 101;	
	}
	
	public override bool CheckBoost(Transform theTrans)
	{
		return true;
	}
}
