/*
 * Spins the object about its local Y axis at 125 degrees per second, only while its Renderer is
 * visible.
 */
using UnityEngine;

public class TokenRotationScript : MonoBehaviour {

	
	void Start () {
		
	}
	
	
	void Update () {
		if (transform.GetComponent<Renderer>() != null)
			if (transform.GetComponent<Renderer>().isVisible)
				transform.Rotate(new Vector3(0, 125f * Time.deltaTime, 0));
	}
}
