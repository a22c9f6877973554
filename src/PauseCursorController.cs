/*
 * Drives the pause menu's selection by recoloring button labels instead of moving a cursor. The
 * selected label is highlighted and the others are set back to white. While the game is not
 * paused, the selection is reset to the first entry and hidden at zero alpha, so the menu always
 * reopens on Resume. The resumed flag blocks a jump: Space and XBoxA both confirm Resume and make
 * the player jump. PlayerController checks the flag, and it stays true until that key is released.
 */
using TMPro;
using UnityEngine;

public class PauseCursorController : MonoBehaviour
{
    private MenuManager mm;
    private PauseController pc;
    public GameObject[] buttons;
    private float x;
    private int current;
    private bool down;
    public bool resumed;
    // Start is called before the first frame update
    void Start()
    {
        mm = FindObjectOfType<MenuManager>();
        pc = FindObjectOfType<PauseController>();
        x = buttons[0].transform.position.x;
        current = 0;
        // The first entry starts out highlighted but invisible. PauseController makes it visible
        // when the game pauses.
        buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(1f, 0.8f, 0f, 0f);
        down = false;
        resumed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (pc.pause)
        {
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetAxisRaw("VerticalStick") < -0.05 || Input.GetAxisRaw("VerticalPad") > 0.05)
            {
                if (!down)
                {
                    buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(255, 255, 255);
                    if (current > 0)
                    {
                        current -= 1;
                    }
                    else
                    {
                        current = buttons.Length - 1;
                    }
                    down = true;
                    buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(1f, 0.8f, 0f);
                }
            }
            else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || Input.GetAxisRaw("VerticalStick") > 0.05 || Input.GetAxisRaw("VerticalPad") < -0.05)
            {
                if (!down)
                {
                    buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(255, 255, 255);
                    current = (current + 1) % buttons.Length;
                    down = true;
                    buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(1f, 0.8f, 0f);
                }
            }
            else
            {
                down = false;
            }
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
            {
                if (current == 0)
                {
                    // Return is left out because it is not a jump key, so resuming with it needs
                    // no block.
                    if(Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("XBoxA"))
                    {
                        resumed = true;
                    }
                    mm.resumePressed();
                }
                else if (current == 1)
                {
                    mm.restartPressed();
                }
                else if (current == 2)
                {
                    mm.backPressed();
                }
                else
                {
                    mm.quitPressed();
                }
            }
        }
        else
        {
            // This branch runs every frame while unpaused. It keeps the first entry selected and
            // every label hidden.
            buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(255, 255, 255, 0);
            current = 0;
            buttons[current].GetComponent<TextMeshProUGUI>().color = new Color(1f, 0.8f, 0f, 0f);

        }
        // The flag is cleared on release, paused or not, so the next press of Space or XBoxA can
        // jump again.
        if (Input.GetKeyUp(KeyCode.Space) || Input.GetButtonUp("XBoxA"))
        {
            resumed = false;
        }
    }
}
