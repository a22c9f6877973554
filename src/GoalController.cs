/*
 * Runs the end of a level. Touching the goal freezes the on-screen timer, stops the player, and
 * removes player control and pausing. After that, FixedUpdate fades the fade sprite in over a
 * fixed number of physics steps. It then loads the good ending only when every nut was collected,
 * and the neutral ending otherwise.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoalController : MonoBehaviour
{
    public UIManager nuts;
    public TextMeshProUGUI timer;
    public SpriteRenderer fade;
    private int nutCount, totalNuts, steps, stall;
    private bool end;
    // Start is called before the first frame update
    void Start()
    {
        // UIManager counts the nuts in Awake, and every Awake runs before any Start, so the total
        // is already known here.
        totalNuts = nuts.getTotalNuts();
        end = false;
        // The stall is counted in physics steps, as the fade is: 240 steps pass between touching
        // the goal and loading an ending.
        stall = 240;
    }

    private void FixedUpdate()
    {
        if (end)
        {
            steps++;
            if (steps >= stall)
            {
                nutCount = nuts.getNutCount();
                // The collected count is read only at the end. A level with no nuts has a total of
                // 0, so it always gets the best ending.
                if (nutCount < totalNuts)
                {
                    Debug.Log("Neutral Ending");
                    SceneManager.LoadScene("NeutralEndScreen");
                }
                else
                {
                    Debug.Log("Best Ending");
                    SceneManager.LoadScene("GoodEndScreen");
                }
            }
            if(steps < stall)
            {
                // The divisor uses integer division: stall / 2 is 120, so the alpha rises by 1/120
                // each step. Starting from 0, the sprite is fully opaque after 120 of the 240
                // steps.
                fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, fade.color.a + 1f/(stall / 2));
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            timer.color = new Color(0, 255, 0);
            timer.GetComponent<TimeController>().end();
            end = true;
            steps = 0;
            collision.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            // Removing the PlayerController component leaves the player object in place, so
            // PlayerSpawner does not respawn it. It also stops the input from setting velocity
            // again.
            Destroy(collision.GetComponent<PlayerController>());
            Destroy(FindObjectOfType<PauseController>());
        }
    }
}
