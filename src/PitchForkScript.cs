/*
 * Moves the object up and down around its starting height while SetMoving has switched it on. It
 * rises quickly to a ceiling, then sinks more slowly to a floor, and repeats.
 */
using UnityEngine;

public class PitchForkScript : MonoBehaviour
{
    private Vector3 startPos;

    private bool isMoving = false;

    private float slidingUpSpeed = 35f;
    private float slidingDownSpeed = 12f;
    private float slidingRange = 5.5f;
    private bool slidingUp = true;

    private void Start()
    {
        // The start position is the centre of the motion, and ResetPosition returns the object
        // here.
        startPos = transform.position;
    }

    public void ResetPosition()
    {
        transform.position = startPos;
        // After a reset, the next movement starts upward again.
        slidingUp = true;
    }

    public void SetMoving(bool isMove)
    {
        isMoving = isMove;
    }

    // Update is called once per frame
    private void Update()
    {
        if (isMoving)
        {
            if (slidingUp)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + (slidingUpSpeed * Time.deltaTime), transform.position.z);

                // Clamping on overshoot makes the peak exactly startPos.y + 5.5; for example, a
                // start at y 0 peaks at 5.5 before turning down.
                if (transform.position.y > startPos.y + slidingRange)
                {
                    transform.position = new Vector3(transform.position.x, startPos.y + slidingRange, transform.position.z);
                    slidingUp = false;
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - (slidingDownSpeed * Time.deltaTime), transform.position.z);

                // The floor is 5.5 below the start, so a full swing spans 11 units, taking about
                // 0.31 s up at 35 per second and 0.92 s down at 12.
                if (transform.position.y < startPos.y - slidingRange)
                {
                    transform.position = new Vector3(transform.position.x, startPos.y - slidingRange, transform.position.z);
                    slidingUp = true;
                }
            }
        }
    }
}
