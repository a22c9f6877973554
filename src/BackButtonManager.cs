/*
 * Returns to the title scene when Space, Return or the XBoxA button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonManager : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("XBoxA"))
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
