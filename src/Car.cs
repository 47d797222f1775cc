using UnityEngine;

public class Car : MonoBehaviour
{
    private Quaternion startRotation;
    private Vector3 startPos;

    public Transform lhsWheel;
    public Transform rhsWheel;

    // The wheels sit below the car's centre, front and back, a little nearer the camera than the body.
    private Vector3 lhsWheelOffset = new Vector3(-7.0f, -3.0f, -0.1f);
    private Vector3 rhsWheelOffset = new Vector3(7.0f, -3.0f, -0.1f);

    private void Start()
    {
        startPos = transform.position;
        startRotation = transform.rotation;
    }

    public void ResetPosition()
    {
        transform.position = startPos;
        transform.rotation = startRotation;
        // The wheels go back with the car.
        UpdateWheelPositions();
    }

    public void UpdateWheelPositions()
    {
        lhsWheel.position = transform.position + lhsWheelOffset;
        rhsWheel.position = transform.position + rhsWheelOffset;
    }
}
