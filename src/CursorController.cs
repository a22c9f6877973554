/*
 * Runs the title menu with keyboard, stick and pad. It keeps an index into buttons and moves the
 * cursor to the selected button's height, at the fixed x of the first button. A confirm press
 * calls the matching MenuManager action. The MenuManager is looked up once in Start, so one must
 * exist in the scene.
 */
using UnityEngine;

public class CursorController : MonoBehaviour
{
    private MenuManager mm;
    public GameObject[] buttons;
    private float x;
    private int current;
    private bool down;
    // Start is called before the first frame update
    void Start()
    {
        mm = FindObjectOfType<MenuManager>();
        x = buttons[0].transform.position.x;
        transform.position = new Vector2(x, buttons[0].transform.position.y);
        current = 0;
        down = false;
    }

    // Update is called once per frame
    void Update()
    {
        // On the stick, up reads as a negative value and on the pad as a positive one. An axis
        // held past the deadzone stays true every frame, so the down latch allows one move per
        // push until every input returns to rest.
        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxisRaw("VerticalStick") < -0.05 ||Input.GetAxisRaw("VerticalPad") > 0.05)
        {
            if(!down)
            {
                if(current > 0)
                {
                    current -= 1;
                }
                else
                {
                    // Moving up from the first entry wraps to the last.
                    current = buttons.Length-1;
                }
                down = true;
                transform.position = new Vector2(x, buttons[current].transform.position.y);
            }
        }
        else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxisRaw("VerticalStick") > 0.05 || Input.GetAxisRaw("VerticalPad") < -0.05)
        {
            if (!down)
            {
                // Moving down wraps to the start. With 4 buttons, index 3 becomes (3 + 1) % 4 = 0.
                current = (current + 1) % buttons.Length;
                down = true;
                transform.position = new Vector2(x, buttons[current].transform.position.y);
            }
        }
        else
        {
            down = false;
        }
        if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
        {
            // Indexes 0, 1 and 2 start the game, show the controls and show the credits. Any other
            // index quits.
            if(current == 0)
            {
                mm.startPressed();
            }
            else if(current == 1)
            {
                mm.controlsPressed();
            }
            else if (current == 2)
            {
                mm.creditsPressed();
            }
            else
            {
                mm.quitPressed();
            }
        }
    }
}
