using UnityEngine;

public class Car : MonoBehaviour
{
    private Quaternion startRotation;
    private Vector3 startPos;

    public Transform lhsWheel;
    public Transform rhsWheel;

    // The wheel offsets that SkaterControl keeps for cars (carWheelLHSXoffset, carWheelRHSXoffset,
    // carWheelYOffset), a little nearer the camera than the body.
    private Vector3 lhsWheelOffset = new Vector3(-6.1f, 1.39f, -0.1f);
    private Vector3 rhsWheelOffset = new Vector3(5.30f, 1.39f, -0.1f);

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
