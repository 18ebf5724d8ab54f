using UnityEngine;

public class GameplayScreensHandler : MonoBehaviour
{
    public GameObject GCScreen;
    public GameObject LevelFailedScreen;
    public GameObject PauseScreen;

    public void LevelDidFailedNonStatic()
    {
        // Near-zero scale freezes play while the failure screen is up, as on the other fail screens.
        Time.timeScale = 0.0001f;
        LevelFailedScreen.SetActive(true);
    }

    public void PauseButtonPressed()
    {
        Time.timeScale = 0f;
        PauseScreen.SetActive(true);
    }

    public void ResumeButtonPressed()
    {
        Time.timeScale = 1f;
        PauseScreen.SetActive(false);
    }

    public void RestartButtonPressed()
    {
        MASHApplication.LoadLevel("Gameplay");
    }

    public void HomeButtonPressed()
    {
        Time.timeScale = 1f;
        MASHApplication.LoadLevel("MainMenu");
    }
}
