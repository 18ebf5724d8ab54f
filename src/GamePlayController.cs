/*
 * Runs one gameplay session. Start reads the chosen vehicle, level and mode from PlayerPrefs,
 * picks that mode's level array and enables only the selected level's objects. It spawns the car
 * at the level's start pose, points the RCC camera at it, and after one second shows the objective
 * with time nearly frozen until Ok_ObjectiveClick. A crash or reset spends one chance and respawns
 * the car through a chain of timed Invoke calls; with none left, the screens handler takes over.
 * Completion pays the prize into PlayerPrefs and unlocks the next level of the current mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour
{

    [HideInInspector]
    public GameObject CurrentVehicle;
    [HideInInspector]
    public GameObject PreviousVehicle;
    public GameObject[] Vehicles;

    /// <summary>
    /// Career levels, used for mode 0 and any unknown mode; the saved level number indexes this
    /// array directly, so it must be below its length.
    /// </summary>
    public LevelInfo[] Levels;

    /// <summary>
    /// Level sets for modes 1, 2 and 3, chosen by initMode under the same indexing rule.
    /// </summary>
    public LevelInfo[] TimeModeLevels;
    public LevelInfo[] FuelModeLevels;
    public LevelInfo[] NightModeLevels;
    public LevelInfo SelectedLevelInfo;

    public GameObject WaterColour;
    /// <summary>
    /// Water materials, one picked at random by ChangeColour each time the scene starts.
    /// </summary>
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;

    public int SelectedLevel;

    [HideInInspector]
    public int SelectedVehicle;

    [HideInInspector]
    public int SelectedMode;

    public GameObject BlackOut;
    public GameObject GameOverEffect;
    public GameplayScreensHandler gpScreensHandler;

    public GameObject RccMainCamera;

    /// <summary>
    /// Read from PlayerPrefs by the init methods and overwritten with 20 in NextLevelButtonPressed.
    /// </summary>
    int TotalLevels;
    /// <summary>
    /// Set true by a reset and back to false only when the respawned car stops blinking.
    /// </summary>
    public bool isGameOver;

    /// <summary>
    /// Tracks whether the orbit drag component on the camera is enabled.
    /// </summary>
    public bool isOrbitCam;

    public GameObject TimesUpScreen;
    public GameObject OutOfFuelScreen;
    public GameObject Warning;
    public GameObject ObjectiveController;
    public Text ObjectiveText;
    public GameObject GameOverController;
    public GameObject HeadLightsButton;
    public EffectsController effects;
    public SoundController sound;
    public Text GemsCount;
    public Text NoOfChances;
    public GameObject Parking;
    public Text PrizeMoneyText;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // These keys are written by the menus; an unset key reads as 0, giving the first vehicle,
        // the first level and mode 0.
        SelectedVehicle = PlayerPrefs.GetInt("SelectedVehicleNum");
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        SelectedMode = PlayerPrefs.GetInt("Mode");
        GemsCount.text = PlayerPrefs.GetInt("TotalGems").ToString();
        // initMode must run before anything reads SelectedLevelInfo, since it is assigned there.
        initMode();
        ChangeColour();
        Invoke("ObjectiveDisplay", 1f);
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ObjectiveDisplay()
    {
        // Time is slowed nearly to a stop rather than set to zero; Ok_ObjectiveClick restores
        // normal speed and hides the panel.
        Time.timeScale = 0.000001f;
        ObjectiveController.SetActive(true);
        ObjectiveText.text = SelectedLevelInfo.LevelObjectiveText.ToString();
    }

    public void Ok_ObjectiveClick()
    {
        Time.timeScale = 1f;
        ObjectiveController.SetActive(false);
    }

    void initMode()
    {
        // Modes 0 to 3 map to the career, time, fuel and night level sets, and any other value
        // falls back to career levels. InitVehicle runs after the switch because it needs
        // SelectedLevelInfo.
        switch (SelectedMode)
        {
            case 0:
                InitLevels();
                break;
            case 1:
                InitTimeModeLevels();
                break;
            case 2:
                InitFuelModeLevels();
                break;
            case 3:
                InitNightModeLevels();
                break;
            default:
                InitLevels();
                break;
        }
        InitVehicle();
    }

    void InitVehicle()
    {
        // Spawned with no parent at the level's start pose; both camera target fields then receive
        // its transform.
        CurrentVehicle = (GameObject)Instantiate(Vehicles[SelectedVehicle], null);
        CurrentVehicle.transform.position = SelectedLevelInfo.StartingPosition.position;
        CurrentVehicle.transform.rotation = SelectedLevelInfo.StartingPosition.rotation;
        PreviousVehicle = CurrentVehicle;

        // Shows the level's chances before any are spent.
        NoOfChances.text = SelectedLevelInfo.NoOfChances.ToString();

        RccMainCamera.GetComponent<RCC_Camera>().playerCar = CurrentVehicle.transform;
        RccMainCamera.GetComponent<RCC_Camera>()._playerCar = CurrentVehicle.transform;
    }

    void InitLevels()
    {
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        TotalLevels = PlayerPrefs.GetInt("TotalCareerModeLevels");
        // Exactly one level's objects stay active: for example, level 2 of 20 enables index 2 and
        // disables the other 19.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == SelectedLevel)
            {
                Levels[i].LevelObjects.SetActive(true);
            }
            else
            {
                Levels[i].LevelObjects.SetActive(false);
            }
        }
        SelectedLevelInfo = Levels[SelectedLevel];
    }

    /// <summary>
    /// Same pattern as InitLevels, using the fuel mode array and its total key.
    /// </summary>
    void InitFuelModeLevels()
    {
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        TotalLevels = PlayerPrefs.GetInt("TotalFuelModeLevels");
        for (int i = 0; i < FuelModeLevels.Length; i++)
        {
            if (i == SelectedLevel)
            {
                FuelModeLevels[i].LevelObjects.SetActive(true);
            }
            else
            {
                FuelModeLevels[i].LevelObjects.SetActive(false);
            }
        }
        SelectedLevelInfo = FuelModeLevels[SelectedLevel];
    }

    /// <summary>
    /// Same pattern as InitLevels, using the time mode array and its total key.
    /// </summary>
    void InitTimeModeLevels()
    {
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        TotalLevels = PlayerPrefs.GetInt("TotalTimeModeLevels");
        for (int i = 0; i < TimeModeLevels.Length; i++)
        {
            if (i == SelectedLevel)
            {
                TimeModeLevels[i].LevelObjects.SetActive(true);
            }
            else
            {
                TimeModeLevels[i].LevelObjects.SetActive(false);
            }
        }
        SelectedLevelInfo = TimeModeLevels[SelectedLevel];
    }

    /// <summary>
    /// Same pattern as InitLevels, using the night mode array and its total key.
    /// </summary>
    void InitNightModeLevels()
    {
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        TotalLevels = PlayerPrefs.GetInt("TotalNightModeLevels");
        for (int i = 0; i < NightModeLevels.Length; i++)
        {
            if (i == SelectedLevel)
            {
                NightModeLevels[i].LevelObjects.SetActive(true);
            }
            else
            {
                NightModeLevels[i].LevelObjects.SetActive(false);
            }
        }
        SelectedLevelInfo = NightModeLevels[SelectedLevel];
    }

    public void GrayScaleEffect(bool value)
    {
        // Grayscale and blur are switched together; both components must sit on the camera object
        // or its children.
        RccMainCamera.GetComponentInChildren<UnityStandardAssets.ImageEffects.Grayscale>().enabled = value;
        RccMainCamera.GetComponentInChildren<UnityStandardAssets.ImageEffects.Blur>().enabled = value;
    }

    void Check_NoOfChancesLeft()
    {
        // LevelInfo is a class, so the decrement changes the array entry itself and lasts for the
        // session. Example: starting at 2, the first two crashes drop it to 1 then 0 and respawn,
        // and the third fails the level.
        if (SelectedLevelInfo.NoOfChances <= 0)
        {
            LevelFailed();
        }
        else {
            SelectedLevelInfo.NoOfChances--;
            NoOfChances.text = SelectedLevelInfo.NoOfChances.ToString();
            GrayScaleEffect(true);
            // After 0.5s the transition plays, and after another 0.5s RestartGamePlay respawns the
            // car.
            Invoke("_GameOverEffect", 0.5f);
        }
    }

    public void GameOver()
    {
        // GameOver only routes to the chance check; isGameOver is set by callers such as
        // ResetButtonPressed.
        Check_NoOfChancesLeft();
    }

    public void _GameOverEffect()
    {
        GameOverEffect.SetActive(true);
        GameOverEffect.GetComponent<Animator>().SetTrigger("Transition");
        Invoke("RestartGamePlay", 0.5f);
    }

    /// <summary>
    /// The old car is destroyed first and the same SelectedLevelInfo start pose is reused. The new
    /// car blinks for three seconds before NormalStateOfVehicle clears isGameOver.
    /// </summary>
    public void RestartGamePlay()
    {
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        GameOverEffect.SetActive(false);
        GrayScaleEffect(false);
        Destroy(PreviousVehicle);
        CurrentVehicle = (GameObject)Instantiate(Vehicles[SelectedVehicle], null);
        CurrentVehicle.transform.position = SelectedLevelInfo.StartingPosition.position;
        CurrentVehicle.transform.rotation = SelectedLevelInfo.StartingPosition.rotation;
        RccMainCamera.GetComponent<RCC_Camera>().playerCar = CurrentVehicle.transform;
        RccMainCamera.GetComponent<RCC_Camera>()._playerCar = CurrentVehicle.transform;
        CurrentVehicle.GetComponent<VehicleEffect>().StartBlinking();
        Invoke("NormalStateOfVehicle", 3f);
        PreviousVehicle = CurrentVehicle;
    }

    public void NormalStateOfVehicle()
    {
        isGameOver = false;
        CurrentVehicle.GetComponent<VehicleEffect>().StopBlinking();
    }

    public void ResetButtonPressed()
    {
        isGameOver = true;
        GameOver();
    }

    public void GameComplete()
    {
        // The prize text is set on every call, but the coin award and unlock run only while the
        // screen is inactive; the ad call runs each time.
        PrizeMoneyText.text = SelectedLevelInfo.PrizeMoney.ToString();
        // The screen being active marks completion as handled, so the prize and unlocking run once
        // per showing.
        if ((gpScreensHandler.GCScreen.activeSelf == false))
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + SelectedLevelInfo.PrizeMoney);
            // Mode is read again from PlayerPrefs here rather than from SelectedMode; values
            // outside 0 to 3 award coins but unlock nothing.
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                CareerModeLevelComplete();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                TimeModeLevelComplete();
            }
            else if (PlayerPrefs.GetInt("Mode") == 2)
            {
                FuelModeLevelComplete();
            }
            else if (PlayerPrefs.GetInt("Mode") == 3)
            {
                NightModeLevelComplete();
            }
            gpScreensHandler.GCScreen.SetActive(true);
        }
        AdInitializer.ShowGameCompleteScreenAdd();
    }

    /// <summary>
    /// Unlocks the next career level only when the finished level is the newest unlocked one and
    /// not the last. Example: with 3 unlocked, finishing level 2 gives 3 == 3 and 3 &lt; 20, so the
    /// count becomes 4. Replaying level 1 changes nothing, and finishing level 19 fails the test 20
    /// &lt; 20.
    /// </summary>
    void CareerModeLevelComplete()
    {
        int Unlocked_CM_LevelsCount = PlayerPrefs.GetInt("UnlockedCMLevelsCount");
        int Selected_CM_Level = PlayerPrefs.GetInt("SelectedLevel");
        int Total_CM_Levels = PlayerPrefs.GetInt("TotalCareerModeLevels");
        if (((Selected_CM_Level + 1) == Unlocked_CM_LevelsCount) && ((Selected_CM_Level + 1) < Total_CM_Levels))
        {
            PlayerPrefs.SetInt("UnlockedCMLevelsCount", Unlocked_CM_LevelsCount + 1);
        }
    }

    /// <summary>
    /// Same rule as CareerModeLevelComplete, using the time mode keys.
    /// </summary>
    void TimeModeLevelComplete()
    {
        int Unlocked_TM_LevelsCount = PlayerPrefs.GetInt("UnlockedTMLevelsCount");
        int Selected_TM_Level = PlayerPrefs.GetInt("SelectedLevel");
        int Total_TM_Levels = PlayerPrefs.GetInt("TotalTimeModeLevels");
        if (((Selected_TM_Level + 1) == Unlocked_TM_LevelsCount) && ((Selected_TM_Level + 1) < Total_TM_Levels))
        {
            PlayerPrefs.SetInt("UnlockedTMLevelsCount", Unlocked_TM_LevelsCount + 1);
        }
    }

    /// <summary>
    /// Same rule as CareerModeLevelComplete, using the fuel mode keys.
    /// </summary>
    void FuelModeLevelComplete()
    {
        int Unlocked_FM_LevelsCount = PlayerPrefs.GetInt("UnlockedFMLevelsCount");
        int Selected_FM_Level = PlayerPrefs.GetInt("SelectedLevel");
        int Total_FM_Levels = PlayerPrefs.GetInt("TotalFuelModeLevels");
        if (((Selected_FM_Level + 1) == Unlocked_FM_LevelsCount) && ((Selected_FM_Level + 1) < Total_FM_Levels))
        {
            PlayerPrefs.SetInt("UnlockedFMLevelsCount", Unlocked_FM_LevelsCount + 1);
        }
    }

    /// <summary>
    /// Same rule as CareerModeLevelComplete, using the night mode keys.
    /// </summary>
    void NightModeLevelComplete()
    {
        int Unlocked_NM_LevelsCount = PlayerPrefs.GetInt("UnlockedNMLevelsCount");
        int Selected_NM_Level = PlayerPrefs.GetInt("SelectedLevel");
        int Total_NM_Levels = PlayerPrefs.GetInt("TotalNightModeLevels");
        if (((Selected_NM_Level + 1) == Unlocked_NM_LevelsCount) && ((Selected_NM_Level + 1) < Total_NM_Levels))
        {
            PlayerPrefs.SetInt("UnlockedNMLevelsCount", Unlocked_NM_LevelsCount + 1);
        }
    }


    public void LevelFailed()
    {
        gpScreensHandler.LevelDidFailedNonStatic();
    }


    public void LowBeamHeadlightsOn()
    {
        // Each press flips the low beams on the current car's controller.
        CurrentVehicle.GetComponent<RCC_CarControllerV3>().lowBeamHeadLightsOn = !CurrentVehicle.GetComponent<RCC_CarControllerV3>().lowBeamHeadLightsOn;
    }

    /// <summary>
    /// The button's second child is set from the negated current high beam state just before that
    /// same negation is written to the car, so the child mirrors the new state.
    /// </summary>
    public void HightBeamHeadLights()
    {
        //HightBeam Button changes
        HeadLightsButton.gameObject.transform.GetChild(1).gameObject.SetActive(!CurrentVehicle.GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn);

        //HeadLight states changes
        CurrentVehicle.GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn = !CurrentVehicle.GetComponent<RCC_CarControllerV3>().highBeamHeadLightsOn;
    }

    public void TimesUp()
    {
        // A timeout shows the warning for 1.5 seconds, then slows time and shows the times up
        // screen.
        Warning.SetActive(true);
        Invoke("GameFailedOnTimesUp", 1.5f);
    }

    public void GameFailedOnTimesUp()
    {
        Time.timeScale = 0.0001f;
        TimesUpScreen.SetActive(true);
    }

    public void OutOfFuel()
    {
        // Running out of fuel waits 1.5 seconds with no warning, then slows time and shows its
        // screen.
        Invoke("GameFailedOnFuelEnd",1.5f);
    }

    public void GameFailedOnFuelEnd()
    {
        Time.timeScale = 0.0001f;
        OutOfFuelScreen.SetActive(true);
    }

    public void PauseButtonPressed()
    {
        // Each button handler plays the click sound, then the screens handler does the work.
        sound.ButtonAudioSource.Play();
        gpScreensHandler.PauseButtonPressed();
    }

    public void ResumeButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        gpScreensHandler.ResumeButtonPressed();
    }

    public void RestartButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        gpScreensHandler.RestartButtonPressed();
    }

    public void HomeButtonPressed()
    {
        sound.ButtonAudioSource.Play();
        gpScreensHandler.HomeButtonPressed();
    }

    public void NextLevelButtonPressed()
    {
        // This local hides the field. With the cap fixed at 20, index 19 is last: pressing next
        // there keeps 19 and takes the restart path.
        int SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        TotalLevels = 20;
        if (SelectedLevel < (TotalLevels - 1))
        {
            PlayerPrefs.SetInt("SelectedLevel", SelectedLevel + 1);
        }
        RestartButtonPressed();
    }

    public void ChangeCamToOrbit()
    {
        // Each call flips the orbit component and the flag together.
        if (isOrbitCam == false)
        {
            RccMainCamera.GetComponent<DragMouseOrbitDefault>().enabled = true;
            isOrbitCam = true;
        }
        else
        {
            RccMainCamera.GetComponent<DragMouseOrbitDefault>().enabled = false;
            isOrbitCam = false;
        }
    }

    public void ChangeColour()
    {
        int x = Random.Range(0, 4); // 0 to 3
        // Each value assigns one of the four materials to the water script and logs which one.
        if (x == 0)
        {
            WaterColour.gameObject.GetComponent<LPWAsset.LowPolyWaterScript>().material = mat1;
            Debug.Log("Its Mat1");
        }
        if (x == 1)
        {
            WaterColour.gameObject.GetComponent<LPWAsset.LowPolyWaterScript>().material = mat2;
            Debug.Log("Its Mat2");
        }
        if (x == 2)
        {
            WaterColour.gameObject.GetComponent<LPWAsset.LowPolyWaterScript>().material = mat3;
            Debug.Log("Its Mat3");
        }
        if (x == 3)
        {
            WaterColour.gameObject.GetComponent<LPWAsset.LowPolyWaterScript>().material = mat4;
            Debug.Log("Its Mat4");
        }
    }

}
