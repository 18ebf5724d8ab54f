/*
 * Runs the settings panel: sub-screens for help, sound and controls, a global sound mute, and a
 * choice of steering input for RCC. The chosen scheme is stored as "Controls" in PlayerPrefs (0
 * from UIControls, 1 from SteeringController, 2 from TiltController). It is shown by tinting one
 * of three images with the highlight colour while the others go black. Every button first plays
 * the click from the shared SoundController, whose ButtonAudioSource exists only once its Start
 * has run with a clip assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{
    public SoundController sound;

    public GameObject HelpScreen;
    public GameObject SoundScreen;
    public GameObject ControlsScreen;

    public GameObject SoundOnImage;
    public GameObject SoundOFFImage;

    public Image UI_Image;
    public Image Steering_Image;
    public Image Tilt_Image;

    // Use this for initialization
    void Start()
    {
        // The highlight colour is (231, 3, 93) on a 0–255 scale. It is divided by 255 because
        // Color takes components from 0 to 1.
        // The volume is global and outlives the scene, so the highlight follows it.
        SoundOnImage.GetComponent<Image>().color = AudioListener.volume > 0 ? new Color(231f/255f, 3f/255f, 93f/255f, 255f/255f) : Color.black;
        SoundOFFImage.GetComponent<Image>().color = AudioListener.volume > 0 ? Color.black : new Color(231f/255f, 3f/255f, 93f/255f, 255f/255f);
        CheckControls();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Resets all three images to black, then highlights the one matching the stored value. An
    /// unset key reads 0, so UI controls are highlighted by default, and any value other than 0, 1
    /// or 2 leaves none highlighted.
    /// </summary>
    void CheckControls()
    {
        UI_Image.color = Color.black;
        Steering_Image.color = Color.black;
        Tilt_Image.color = Color.black;

        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            UI_Image.color = new Color(231f/255f, 3f/255f, 93f/255f, 255f/255f);
        }
        else if (PlayerPrefs.GetInt("Controls") == 1)
        {
            Steering_Image.color = new Color(231f / 255f, 3f / 255f, 93f / 255f, 255f / 255f);
        }
        else if (PlayerPrefs.GetInt("Controls") == 2)
        {
            Tilt_Image.color = new Color(231f / 255f, 3f / 255f, 93f / 255f, 255f / 255f);
        }
    }

    public void TiltController()
    {
        sound.ButtonAudioSource.Play();
        // The RCC flags and the stored number are set together, so the highlight drawn by
        // CheckControls matches the active input.
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        ControlsScreen.SetActive(false);
        PlayerPrefs.SetInt("Controls", 2);
        CheckControls();
    }
    public void SteeringController()
    {
        sound.ButtonAudioSource.Play();
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        ControlsScreen.SetActive(false);
        PlayerPrefs.SetInt("Controls", 1);
        CheckControls();
    }
    public void UIControls()
    {
        sound.ButtonAudioSource.Play();
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        // Both flags off selects neither wheel nor tilt steering.
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        ControlsScreen.SetActive(false);
        PlayerPrefs.SetInt("Controls", 0);
        CheckControls();
    }

    public void SoundSettingsButtonClick()
    {
        sound.ButtonAudioSource.Play();
        SoundScreen.SetActive(true);
    }

    public void ControlsSettingsButtonClick()
    {
        sound.ButtonAudioSource.Play();
        ControlsScreen.SetActive(true);
    }

    public void HelpButtonClick()
    {
        sound.ButtonAudioSource.Play();
        HelpScreen.SetActive(true);
    }

    public void CloseControlsSettings()
    {
        sound.ButtonAudioSource.Play();
        ControlsScreen.SetActive(false);
    }

    public void CloseSoundSettings()
    {
        sound.ButtonAudioSource.Play();
        SoundScreen.SetActive(false);
    }


    public void CloseHelpDialog()
    {
        sound.ButtonAudioSource.Play();
        HelpScreen.SetActive(false);
    }


    public void SoundOn()
    {
        sound.ButtonAudioSource.Play();
        // AudioListener.volume is global, so this unmutes every source in the scene, including the
        // click just started.
        AudioListener.volume = 1;
        SoundScreen.SetActive(false);
        // Unlike Start, these tints are set directly rather than read back from the volume.
        SoundOnImage.GetComponent<Image>().color = new Color(231f/255f, 3f/255f, 93f/255f, 255f/255f);
        SoundOFFImage.GetComponent<Image>().color = Color.black;
    }

    public void SoundOff()
    {
        sound.ButtonAudioSource.Play();
        // Zeroing the global volume also silences the click started just above.
        AudioListener.volume = 0;
        SoundScreen.SetActive(false);
        SoundOFFImage.GetComponent<Image>().color = new Color(231f/255f, 3f/255f, 93f/255f, 255f/255f);
        SoundOnImage.GetComponent<Image>().color = Color.black;
    }

    /// <summary>
    /// ShowHelp and CloseHelp do the same as HelpButtonClick and CloseHelpDialog.
    /// </summary>
    public void ShowHelp()
    {
        sound.ButtonAudioSource.Play();
        HelpScreen.SetActive(true);
    }

    public void CloseHelp()
    {
        sound.ButtonAudioSource.Play();
        HelpScreen.SetActive(false);
    }

    public void closeSettings()
    {
        sound.ButtonAudioSource.Play();
        this.gameObject.SetActive(false);
    }
}
