// The tile rules through the real Tile classes: a tile centred at the origin (GlobalSettings' 10.4 x 10.4 tiles: top
// at y 5.2, left edge at x -5.2) and the rider as a plain object, its own collision point as MidPoint is in the game.
using System;
using UnityEngine;
using Xunit;

public class TileTests
{
	static Tile Make(int id) => (Tile)Activator.CreateInstance(typeof(Tile).Assembly.GetType("Tile" + id));

	static Transform Rider(float x, float y) => new GameObject("theSkater") { transform = { position = new Vector3(x, y, 0) } }.transform;

	// Snapping: a point under the surface is lifted onto it (the surface lies collisionBuffer 0.7 above the
	// point); a point above it is left alone unless the snap is forced, as a rolling rider's always is.
	[Theory]
	[InlineData(1, 0, -2, false, true, -0.7f)]       // flat: half a tile below the top
	[InlineData(1, 0, 1, false, false, 1)]           // above the floor: no contact
	[InlineData(1, 0, 1, true, true, -0.7f)]         // forced: pulled down onto it
	[InlineData(2, -5.2f, -1, false, true, -0.7f)]   // arc rising to the right: level with the floor at its left
	[InlineData(3, -4.7f, 0, false, true, 4.7f)]     // quarter pipe: below the top within its first unit
	[InlineData(3, 0, 0, false, true, 5.2f)]         // ... then at the top
	[InlineData(4, 0, -3, false, true, -2.2003f)]    // curve from -45 to flat
	[InlineData(5, 0, -3, false, true, -2.0342f)]    // curve from flat to 45
	[InlineData(6, 0, 0, false, true, 5.2f)]         // kicker: the top, then down one for one past its lip
	[InlineData(6, 5, 0, false, true, 4.7f)]
	[InlineData(11, -4.7f, 3, false, false, 3)]       // lip over its left quarter: no contact above it
	[InlineData(11, -4.7f, 0, false, true, 0)]        // ... contact a quarter tile below its top, not moved
	public void CollisionSnapsTheRiderOntoTheSurface(int id, float x, float y, bool force, bool collides, float snappedY)
	{
		Tile tile = Make(id);
		Transform rider = Rider(x, y);
		Assert.Equal(collides, tile.CheckCollision(rider, rider, force));
		Assert.Equal(snappedY, rider.position.y, 3);
		Assert.Equal(x, rider.position.x);
	}

	// The slope under the collision point of the tiles whose slope changes across them, in degrees: negative
	// rises to the right, positive falls.
	[Theory]
	[InlineData(2, 0, -22.5f)]
	[InlineData(4, 0, -22.5f)]
	[InlineData(5, 2.6f, 33.75f)]
	public void SlopeAtTheCollisionPoint(int id, float x, float slope)
	{
		Assert.Equal(slope, Make(id).GetSlopeAtCollisionPoint(Rider(x, 0)), 4);
	}

	// Tile10 slams in its middle: within a quarter tile of its centre across and below a quarter tile above it;
	// Tile4113 in the same middle half, below a quarter tile under its centre.
	[Theory]
	[InlineData(10, 0, 0, true)]
	[InlineData(10, 3, 0, false)]
	[InlineData(10, 0, 3, false)]
	[InlineData(4113, -1, -3, true)]
	[InlineData(4113, 4, -3, false)]
	public void SlamTileSlamsInItsMiddle(int id, float x, float y, bool slams)
	{
		Assert.Equal(slams, Make(id).CheckSlam(Rider(x, y)));
	}

	// Tile292, a rail: it grinds past its first seventh; the rider rides Tile.grindDepth (set by the grind
	// trick) plus the buffer below its top; deeper than the slam and collision buffers (3.4) slams.
	[Theory]
	[InlineData(0.45f, 0, 2, true, true, 4.05f, false)]     // normal grind depth
	[InlineData(0.45f, -4.7f, 2, false, true, 4.05f, false)] // its first seventh: contact, no grind
	[InlineData(0.45f, 0, 4.5f, true, false, 4.5f, false)]  // above the rail
	[InlineData(0.45f, 0, 0, true, true, 4.05f, true)]      // far below its top
	public void GrindTileHoldsTheRiderAtTheGrindDepth(float depth, float x, float y, bool grinds, bool collides, float snappedY, bool slams)
	{
		Tile.grindDepth = depth;
		Tile rail = Make(292);
		Transform rider = Rider(x, y);
		Assert.Equal(grinds, rail.IsGrind(rider));
		Assert.Equal(slams, rail.CheckSlam(rider));
		Assert.Equal(collides, rail.CheckCollision(rider, rider, false));
		Assert.Equal(snappedY, rider.position.y, 3);
	}
}
