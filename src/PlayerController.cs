/*
 * Controls the player. Update reads the three horizontal inputs, picks one movement value, handles
 * jumps, and sets the animator flags and facing. FixedUpdate then turns the stored movement into
 * horizontal velocity. Touching an Enemy-tagged trigger plays the hit sound and destroys the
 * player, and PlayerSpawner then makes a new one.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;
    public float jump;
    public LayerMask groundLayer;
    public Animator anim;
    private Rigidbody2D rb;
    private float move;
    public Transform feet;
    private PauseController pc;
    private GameObject AM;
    private PauseCursorController pcc;

    // Start is called before the first frame update
    void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        rb = GetComponent<Rigidbody2D>();
        pc = FindObjectOfType<PauseController>();
        pcc = FindObjectOfType<PauseCursorController>();
    }

    // Update is called once per frame
    void Update()
    {
        float moveKeyboard = Input.GetAxisRaw("Horizontal");
        float moveStick = Input.GetAxisRaw("HorizontalStick");
        float movePad = Input.GetAxisRaw("HorizontalPad");
        // The keyboard axis wins. The stick is used only when the keyboard reads zero, and the pad
        // only when the stick reads zero too.
        if(moveKeyboard != 0)
        {
            move = moveKeyboard;
        }
        else if (moveStick != 0)
        {
            move = moveStick;
        }
        else
        {
            move = movePad;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
        {
            // A jump needs ground under the feet and no pause. It is also blocked while resumed is
            // set, so the press that closed the pause menu does not jump.
            if (isGrounded() && !pc.pause && !pcc.resumed)
            {
                AM.GetComponent<AudioManager>().playJump();
                rb.velocity = new Vector2(rb.velocity.x, jump);
            }
        }

        // Running is shown when any source is past the 0.05 deadzone, even if a different source
        // supplied the movement.
        if (Mathf.Abs(moveKeyboard) > 0.05 || Mathf.Abs(moveStick) > 0.05 || Mathf.Abs(movePad) > 0.05)
        {
            anim.SetBool("isRunning", true);
        }
        else
        {
            anim.SetBool("isRunning", false);
        }

        anim.SetBool("isGrounded", isGrounded());

        if (!pc.pause)
        {
            // Positive input is checked first, so conflicting inputs face right. When all inputs
            // are zero, the last facing is kept.
            if (moveKeyboard > 0 || moveStick > 0 || movePad > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (moveKeyboard < 0 || moveStick < 0 || movePad < 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

    private void FixedUpdate()
    {   
        // Only the x velocity is replaced, so gravity and jump velocity stay on y. A move of 0.5
        // with speed 8 gives an x velocity of 4.
        rb.velocity = new Vector2(move * speed, rb.velocity.y);
    }

    public bool isGrounded()
    {
        // The check is a circle of radius 0.3 around the feet transform, tested against
        // groundLayer.
        if (Physics2D.OverlapCircle(feet.position, 0.3f, groundLayer) != null)
        {
            return true;
        }
        return false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            AM.GetComponent<AudioManager>().playHit();
            Destroy(gameObject);
        }
    }

}
