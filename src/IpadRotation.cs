/*
 * Persists across scene loads and calls AdjustOrientation whenever the device orientation differs
 * from the stored value.
 */
using UnityEngine;

public class IpadRotation : MonoBehaviour {
	private DeviceOrientation orientation;
	
	void Start () {
		DontDestroyOnLoad(this);
		AdjustOrientation();
	}
	
	void Update () {
		if(orientation != Input.deviceOrientation) {
			AdjustOrientation();
		}
	}

	private void AdjustOrientation() {
		
	}
}
