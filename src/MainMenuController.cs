/*
 * Switches the main menu panels; each handler plays the click sound, then shows one panel and
 * hides another. Play also requests an ad, and the settings button toggles its panel. SelectMode
 * stores the choice in PlayerPrefs, and two buttons open store pages in the browser.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
    
    public GameObject MainMenu; 
    public GameObject LevelSelection;
    public GameObject VehicleSelection;
    public GameObject SettingsScreen;
    public SoundController sound;
    // Use this for initialization
    void Start () {
        // The level panel starts hidden whatever its state in the scene.
        LevelSelection.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		}

    public void GarageButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        MainMenu.SetActive(false);
        VehicleSelection.SetActive(true);
    }

    /// <summary>
    /// Hides both the level and vehicle panels, so it serves as the back action from either.
    /// </summary>
    public void BackToMainMenu()
    {
        sound.ButtonAudioSource.Play();
        MainMenu.SetActive(true);
        LevelSelection.SetActive(false);
        sound.ButtonAudioSource.Play();
        MainMenu.SetActive(true);
        VehicleSelection.SetActive(false);
    }

    public void PlayButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        MainMenu.SetActive(false);
        LevelSelection.SetActive(true);
        AdInitializer.ShowStartButtonPressAdd();
    }

    public void BackToMainMenuButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        MainMenu.SetActive(true);
        VehicleSelection.SetActive(false);
    }

    public void SettingsButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        // Toggles, so a second press closes settings; CloseSettings only ever closes.
        if (SettingsScreen.activeSelf)
        {
            SettingsScreen.SetActive(false);
        }
        else
        {
            SettingsScreen.SetActive(true);
        }
    }

    public void CloseSettings()
    {
        sound.ButtonAudioSource.Play();
        SettingsScreen.SetActive(false);
    }

    public void SelectMode(int mode)
    {
        sound.ButtonAudioSource.Play();
        // Stored under the SelectedMode key.
        PlayerPrefs.SetInt("SelectedMode", mode);
    }

    public void MoreAppsButtonPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void RateUsButtonPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carrace");
    }
}
