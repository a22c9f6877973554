/*
 * Moves a platform back and forth along one axis, by speed units per physics step. It writes the
 * transform position directly, within bounds on either side of its start. It also carries the
 * player by parenting the player to the platform while the player stands on it. Platforms tagged
 * Enemy move the same way but never carry the player.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour
{
    public float speed;
    public float bounds;
    public bool isHorizontal;
    private Vector3 start;
    private float min, max;
    private bool forward;
    private PlayerController pc;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        start = transform.position;
        forward = true;
        if (isHorizontal)
        {
            // Only one axis is limited. For a horizontal platform at x = 3 with bounds 2, min is 1
            // and max is 5.
            min = transform.position.x - bounds;
            max = transform.position.x + bounds;
        }
        else
        {
            min = transform.position.y - bounds;
            max = transform.position.y + bounds;
        }
        rb = GetComponent<Rigidbody2D>();

    }
    private void FixedUpdate()
    {
        if (isHorizontal)
        {
            if (forward)
            {
                // The platform turns only after it has passed a limit, stepping back once and
                // reversing. With max 2 and speed 0.5, it moves from 2 to 2.5, then back to 2, and
                // then heads the other way.
                if (transform.position.x <= max)
                {
                    transform.position += speed * Vector3.right;
                }
                else
                {
                    transform.position += speed * Vector3.left;
                    forward = !forward;
                }
            }
            else
            {
                if (transform.position.x >= min)
                {
                    transform.position += speed * Vector3.left;
                }
                else
                {
                    transform.position += speed * Vector3.right;
                    forward = !forward;
                }
            }
        }
        else
        {
            if (forward)
            {
                if (transform.position.y <= max)
                {
                    transform.position += speed * Vector3.up;
                }
                else
                {
                    transform.position += speed * Vector3.down;
                    forward = !forward;
                }
            }
            else
            {
                if (transform.position.y >= min)
                {
                    transform.position += speed * Vector3.down;
                }
                else
                {
                    transform.position += speed * Vector3.up;
                    forward = !forward;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            bool onTop = collision.GetComponent<PlayerController>().isGrounded();
            // isGrounded checks the player's feet against any collider on the ground layer. The
            // player counts as grounded if touching any ground at the moment of entry.
            if((tag != "Enemy") & onTop)
            {
                pc = collision.GetComponent<PlayerController>();
                pc.transform.parent = transform;
            }
        }
    }

    /// <summary>
    /// Leaving the trigger always unparents the player, so the player stops following the platform.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player" && tag != "Enemy")
        {
            pc = collision.GetComponent<PlayerController>();
            pc.transform.parent = null;
        }
    }
}
