/*
 * Records the object's starting position and rotation so that ResetPosition can put it back. The
 * isSlow flag is not read in this class.
 */
using UnityEngine;

public class Scooter : MonoBehaviour
{
    private Quaternion startRotation;
    private Vector3 startPos;

    public bool isSlow;

    private void Start()
    {
        startPos = transform.position;
        startRotation = transform.rotation;
    }

    public void ResetPosition()
    {
        transform.position = startPos;
        transform.rotation = startRotation;
    }
}
