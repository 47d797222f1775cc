using UnityEngine;

/// <summary>
/// Spins its object about z at 375 degrees per second, only while its renderer is visible.
/// </summary>
public class StarRotationScript : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		// GetComponent is called twice each frame. Skipping the spin when the object is not
		// visible saves work.
		if( transform.GetComponent<Renderer>() != null && transform.GetComponent<Renderer>().isVisible)
		{
			transform.Rotate( new Vector3( 0, 0, 375.0f * Time.deltaTime));
		}
	}
}
