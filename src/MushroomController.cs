/*
 * Makes a mushroom that launches whatever enters its trigger. Over several physics steps it
 * squashes down, sets the body's upward velocity to spring, stretches back over the same time, and
 * then plays the bounce sound. New triggers are ignored until the cycle ends, and no cycle steps
 * run while the game is paused.
 */
using UnityEngine;

public class MushroomController : MonoBehaviour
{
    public float spring;
    private GameObject AM;
    private PauseController pc;
    private Rigidbody2D rb;
    private bool bounce, jump;
    private float bounceStart, offset, timer, chunk, move;

    // Start is called before the first frame update
    void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        pc = FindObjectOfType<PauseController>();
        offset = 8f;
        // The squash phase lasts 8/60 of a second, and the stretch lasts the same time again. Each
        // step shrinks the scale by 1/16 of its height and lowers the sprite by 1/32 of its
        // height. Undoing this takes as many stretch steps as there were squash steps.
        timer = offset / 60;
        chunk = transform.localScale.y / (offset*2);
        move = GetComponent<SpriteRenderer>().size.y / (offset*4);
        bounce = false;
        jump = false;
    }
    private void FixedUpdate()
    {
        if (bounce && !pc.pause)
        {
            // The time since the bounce began, in whole physics steps, so float rounding cannot add
            // a squash step or drop a stretch step.
            float elapsed = (float)System.Math.Round((Time.fixedTime - bounceStart) * 60) / 60;
            if (elapsed < timer)
            {
                transform.localScale -= new Vector3(0, chunk);
                transform.position -= new Vector3(0, move);
            }
            else if (elapsed >= timer && !jump)
            {
                // The launch happens once, on the first step at or past the squash time. The jump
                // flag makes the next branch handle the stretch.
                rb.velocity = new Vector2(rb.velocity.x, spring);
                jump = true;
            }
            else if (elapsed > timer && elapsed <= timer * 2)
            {
                transform.localScale += new Vector3(0, chunk);
                transform.position += new Vector3(0, move);
            }
            else
            {
                AM.GetComponent<AudioManager>().playBounce();
                bounce = false;
                jump = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The body that entered is stored for the launch. If more bodies enter during a bounce,
        // only the first one is launched.
        if (!bounce)
        {
            rb = collision.GetComponent<Rigidbody2D>();
            bounce = true;
            bounceStart = Time.fixedTime;
        }
    }
}
