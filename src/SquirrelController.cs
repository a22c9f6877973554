using UnityEngine;

public class SquirrelController : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rb;
    public LayerMask groundLayers;
    public Transform groundCheck;
    public bool isFacingRight;
    RaycastHit2D ray;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A ray is cast 1 unit down from groundCheck to look for ground ahead.
        ray = Physics2D.Raycast(groundCheck.position, -transform.up, 1f, groundLayers);
    }

    private void FixedUpdate()
    {
        if (ray.collider)
        {
            if (isFacingRight)
            {
                rb.velocity = new Vector2(speed, rb.velocity.y);
            }
            else
            {
                rb.velocity = new Vector2(-speed, rb.velocity.y);
            }
        }
        else
        {
            // With no ground ahead the squirrel turns around. Velocity is not set on that step,
            // and the flip forces the y scale to 1. The ray is cast again from the new side, so a
            // second step before the next Update does not turn it back.
            isFacingRight = !isFacingRight;
            transform.localScale = new Vector3(-transform.localScale.x, 1, 1);
            ray = Physics2D.Raycast(groundCheck.position, -transform.up, 1f, groundLayers);
        }
    }
}
