/*
 * Records the object's start position and scale for ResetPosition, and fires a particle burst with
 * an optional sound when TriggerExplosion is called.
 */
using UnityEngine;

public class ShroomScript : MonoBehaviour
{
    public GameObject shroomSound;
    public ParticleEmitter shroomEmitter;
    private Vector3 startPos;

    private bool slidingUp = false;
    private float slidingUpSpeed = 25;
    private float slidingDownSpeed = 20;
    private float slidingRange = 3.5f;

    public bool isMoving = false;

    private Vector3 startScale;
    private bool triggeredExplosion = false;

    private void Start()
    {
        startPos = transform.position;
        startScale = transform.localScale;
    }

    public void ResetPosition()
    {
        transform.position = startPos;
        transform.localScale = startScale;
        slidingUp = false;
        // Clearing the flag allows the next TriggerExplosion to fire again.
        triggeredExplosion = false;
    }

    public void SetMoving(bool isMove)
    {
        // slidingUp is set only on a change from off to on, so repeated SetMoving(true) calls do
        // not set it again.
        if (!isMoving && isMove)
        {
            slidingUp = true;
        }
        isMoving = isMove;
    }

    public void TriggerExplosion()
    {
        // This guard makes the burst fire at most once until ResetPosition clears the flag.
        if (!triggeredExplosion)
        {
            triggeredExplosion = true;

            // The emitter is placed 10 units above this object, so an object at y 2 bursts at y
            // 12.
            shroomEmitter.transform.position = new Vector3(transform.position.x, transform.position.y + 10f, transform.position.z);
            shroomEmitter.Emit();

            // The sound plays only when the global sound setting is on, while the particles always
            // emit.
            if (GlobalSettings.soundEnabled)
            {
                shroomSound.GetComponent<AudioSource>().Play();
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
