/*
 * Holds the actions that menus trigger, each one loading a scene, quitting the application, or
 * resuming play through the PauseController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public void startPressed()
    {
        SceneManager.LoadScene("IntroScreen");
    }

    public void controlsPressed()
    {
        SceneManager.LoadScene("ControlsScreen");
    }

    public void creditsPressed()
    {
        SceneManager.LoadScene("CreditsScreen");
    }

    public void quitPressed()
    {
        Application.Quit();
    }

    public void backPressed()
    {
        // Pausing sets the global time scale to 0, and that value carries into the next scene. So
        // it is reset before leaving, here and in restartPressed.
        Time.timeScale = 1f;
        SceneManager.LoadScene("TitleScreen");
    }

    public void resumePressed()
    {
        FindObjectOfType<PauseController>().unpauseGame();
    }

    public void restartPressed()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("IntroScreen");
    }
}
