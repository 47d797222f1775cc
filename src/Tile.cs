/*
 * Base class for level tiles, with default answers that subclasses override: no collision, slam,
 * grind or boost, zero slope, and an ID of -1. Each tile copies the tile and skater sizes from
 * GlobalSettings when it is constructed. Subclass collision and slam checks measure against
 * tilePos, taking it as the tile's centre.
 */
using UnityEngine;

public class Tile {
	protected float tileX;
	protected float tileY;
	protected float tileWidth;
	protected float tileHeight;
	
	protected float skaterWidth;
	protected float skaterHeight;
	
	/// <summary>
	/// These are result codes for TestCollision, and the base version returns COLLISION_NONE.
	/// </summary>
	public static int COLLISION_NONE = 0;
	public static int COLLISION_ROLL = 1;
	public static int COLLISION_GRIND = 2;
	public static int COLLISION_SLAM = 3;
	
	/// <summary>
	/// These are shared distances in world units, and because they are static and writable, a
	/// change here affects every tile at once.
	/// </summary>
	public static float collisionBuffer = 0.7f;
	public static float grindDepth = 0.45f;
	public static float normalGrindDepth = 0.45f;
	public static float smithGrindDepth = 2.0f;
	public static float ledgeGrindDepth = 0.9f;
	public static float ledgeSmithGrindDepth = 2.3f;
	public static float slamBuffer = 2.7f;
	public static float flatTileAngle = 0.0001f;
	
	public Vector3 tilePos;
	
	/// <summary>
	/// Holds -1 until SetTileIndex is called.
	/// </summary>
	protected int mTileIndex = -1;
	
	public Tile ()
	{
		tileWidth = GlobalSettings.tileWidth;
		tileHeight = GlobalSettings.tileHeight;
		skaterWidth = GlobalSettings.skaterWidth;
		skaterHeight = GlobalSettings.skaterHeight;
		
		tileX = 0;
		tileY = 0;	
	}
	
	
	public void SlerpToPos(Transform target, Vector3 newPos)
	{
		// Vector3.Slerp clamps t to 1, so any frame longer than about 1/150 s puts the target
		// exactly on newPos.
		target.position = Vector3.Slerp(target.position, newPos,  150 * Time.deltaTime);
	}
	
	public virtual bool IsGrind(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool ApplyRotation(Transform skaterTransform)
	{
		return true;
	}
	
	public virtual bool IsLedge(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool IsJumpTile()
	{
		return false;
	}
	
	public virtual bool CheckSlam(Transform collisionPoint)
	{
		return false;
	}
	
	public virtual bool CheckBoost(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool IsRolling()
	{	
		return false;
	}
	
	public virtual int GetTileID()
	{
		return -1;
	}

	public virtual float GetSlope()
	{
		return 0;
	}
	
	public virtual float GetSlopeAtCollisionPoint(Transform theSkater)
	{
		return 0;
	}

	public virtual bool IsCurvedTile()
	{
		return false;
	}
	
	public virtual bool IsVehicle(Transform skaterTransform)
	{
		return false;
	}
	
	public int GetTileIndex()
	{
		return mTileIndex;
	}

	public void SetTileIndex(int tIndex)
	{
		mTileIndex = tIndex;
	}
	
	public virtual int TestCollision(Transform skaterTransform)
	{	
		return COLLISION_NONE;
	}
	
	
	public virtual bool CheckCollision(Transform skaterTransform)
	{
		return false;
	}
	
	public virtual bool CheckCollision(Transform skaterTransform, Transform collisionPoint, bool forceSnapTo)
	{
		return false;
	}
	
	public virtual float GetTargetRotation()
	{
		return 0;
	}
	
	public float GetSkaterRotationXAdjustment(Transform skaterTransform)
	{
			// Converts the skater's z rotation to a fraction of a turn, so 90 degrees gives 0.25,
			// and because eulerAngles lies in 0 to 360 the result lies in [0, 1).
			float skaterRot = skaterTransform.rotation.eulerAngles.z;
			
			return skaterRot / 360;
	}
}
