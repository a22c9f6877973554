/*
 * Shows an intro or ending screen, then moves on. After waitTime seconds, or sooner when a confirm
 * button is pressed, it loads the title scene if isEnding is set and the main game otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransitionManager : MonoBehaviour
{
    public float waitTime = 10;
    public bool isEnding;
    private float counter;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(waitCounter());
    }

    IEnumerator waitCounter()
    {
        while(counter < waitTime)
        {
            // The coroutine waits the full waitTime, then loads the next scene.
            yield return new WaitForSeconds(waitTime);
            if (isEnding)
            {
                SceneManager.LoadScene("TitleScreen");
            }
            else
            {
                SceneManager.LoadScene("MainGame");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A confirm press skips the wait and loads the same scene the timer would.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("XBoxA"))
        {
            if (isEnding)
            {
                SceneManager.LoadScene("TitleScreen");
            }
            else
            {
                SceneManager.LoadScene("MainGame");
            }
        }
    }
}
