using UnityEngine;

public class TileSlopeFill : Tile
{
	/* This tile sits between a slope and a flat tile. */
	
	// No level file names this tile, so it keeps the base Tile's -1 rather than Tile96's 96.
	public override int GetTileID() { return -1; }
	

	public override float GetTargetRotation()
	{
		return 26.0f;
	}
	
	
	public override bool ApplyRotation( Transform skaterTransform )
	{
		/* Input data */
		float x = tilePos.x - tileWidth / 2.0f;
		float y = tilePos.y + tileHeight / 2.0f;
		
		float skaterX = skaterTransform.position.x;
		// Measures from the skater's feet, half its height below its centre.
		float skaterY = skaterTransform.position.y - skaterHeight / 2.0f;
		
		/* Step 1: 'rise over run' */
		float runTravelled = skaterX - x;
		float riseTravelled = y - skaterY;
		
		/* Step 2: transplant skater position information */
		float halfTileHeight = tileHeight / 2.0f;
		// Required rise grows by half the horizontal distance from the left edge; with tileHeight
		// 2 and run 4, the skater's feet must be 3 below the top.
		float targetSkaterRise = runTravelled / 2.0f + tileHeight / 2;
		
		/* Step 3: rotate only once the skater has risen far enough */
		if (riseTravelled >= targetSkaterRise)
		{
			return true;
		}

		return false;
	}

}
