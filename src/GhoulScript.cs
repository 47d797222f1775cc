/*
 * Swings the object around a point 10 units to its left, about the z axis, while isMoving is true.
 * ResetPosition restores the position and rotation saved in Start.
 */
using UnityEngine;

public class GhoulScript : MonoBehaviour 
{
	float 		slidingUpSpeed = 25.0f;
	float 		slidingDownSpeed = 20.0f;
	float		slidingRange = 6.0f;
	
	Vector3		rotationCenter;
	Quaternion	startRotation;
	Vector3 	startPos;
	
	bool 		slidingUp = true;
	
	bool		isMoving = true;
	
	// Use this for initialization
	void Start ()
	{
		startPos = transform.position;
		startRotation = transform.rotation;
		rotationCenter = new Vector3(transform.position.x - 10.0f, transform.position.y, transform.position.z);
	}
	
	public void ResetPosition()
	{
		transform.position = startPos;
		transform.rotation = startRotation;
	}
	
	public void SetMoving(bool isMove)
	{
		isMoving = isMove;
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(isMoving) 
		{
			// Turns 200 degrees per second, a full circle in about 1.8 seconds.
			transform.RotateAround(rotationCenter, Vector3.forward, (200.0f * Time.deltaTime));
		}
	}
}
