/*
 * Toggles pausing with Escape or the StartButton. Pausing shows the pause sprite, stops time and
 * the music, and makes the text and every Button in the scene visible and interactable. Unpausing
 * reverses each of these steps. The public pause flag is read by the player, the mushrooms and the
 * pause cursor. Update still runs at a time scale of 0, so the toggle key keeps working while
 * paused.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PauseController : MonoBehaviour
{
    public Sprite sprite;
    public GameObject text;
    public bool pause;
    private GameObject AM;
    // Start is called before the first frame update
    void Start()
    {
        AM = GameObject.FindGameObjectWithTag("AudioManager");
        pause = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The pause flag is set here before pauseGame runs, while unpauseGame clears the flag
        // itself. That lets MenuManager resume the game without this toggle.
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("StartButton"))
        {
            if(!pause)
            {
                pause = true;
                pauseGame();

            }
            else
            {
                unpauseGame();

            }
        }
    }

    private void pauseGame()
    {
        GetComponent<SpriteRenderer>().sprite = sprite;
        Time.timeScale = 0f;
        AM.GetComponent<AudioManager>().pauseBGM();
        Color temp = text.GetComponent<TextMeshProUGUI>().color;
        text.GetComponent<TextMeshProUGUI>().color = new Color(temp.r, temp.g, temp.b, 1f);
        // Each Button is expected to carry a TextMeshProUGUI on the same object. Only alpha is
        // changed, so each label keeps its own color.
        Button[] b = FindObjectsOfType<Button>();
        for(int i = 0; i < b.Length; i++)
        {
            Color t = b[i].GetComponent<TextMeshProUGUI>().color;
            b[i].GetComponent<TextMeshProUGUI>().color = new Color(t.r, t.g, t.b, 1f);
            b[i].interactable = true;
        }
    }

    /// <summary>
    /// This method is public so the menu's resume action can call it.
    /// </summary>
    public void unpauseGame()
    {
        Time.timeScale = 1f;
        GetComponent<SpriteRenderer>().sprite = null;
        pause = false;
        AM.GetComponent<AudioManager>().playBGM();
        Color temp = text.GetComponent<TextMeshProUGUI>().color;
        text.GetComponent<TextMeshProUGUI>().color = new Color(temp.r, temp.g, temp.b, 0);
        Button[] b = FindObjectsOfType<Button>();
        for (int i = 0; i < b.Length; i++)
        {
            Color t = b[i].GetComponent<TextMeshProUGUI>().color;
            b[i].GetComponent<TextMeshProUGUI>().color = new Color(t.r, t.g, t.b, 0);
            b[i].interactable = false;
        }
    }
}
