/*
 * Drives the level picker for four modes. Start stores the fixed level totals in PlayerPrefs,
 * where gameplay reads them. It then locks or unlocks each mode's buttons from that mode's saved
 * unlocked count. LevelDidSelected and ModeSelected record the choice, and NextButtonPressed saves
 * the level and loads the gameplay scene.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour
{
    /// <summary>
    /// The last level index picked through LevelDidSelected.
    /// </summary>
    int sLevelNo;
    public GameObject[] CMLevelButtons;
    public GameObject[] TMLevelButtons;
    public GameObject[] FMLevelButtons;
    public GameObject[] NMLevelButtons;
    int Unlocked_CM_LevelsCount, Unlocked_FM_LevelsCount, Unlocked_TM_LevelsCount, Unlocked_NM_LevelsCount;


    /// <summary>
    /// Each button array must hold at least this many entries, each with a LevelSelectionButton
    /// component.
    /// </summary>
    int TotalCareerModeLevels = 20;
    int TotalTimeModeLevels = 20;
    int TotalFuelModeLevels = 20;
    int TotalNightModeLevels = 20;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("TotalCareerModeLevels", TotalCareerModeLevels);
        PlayerPrefs.SetInt("TotalTimeModeLevels", TotalTimeModeLevels);
        PlayerPrefs.SetInt("TotalFuelModeLevels", TotalFuelModeLevels);
        PlayerPrefs.SetInt("TotalNightModeLevels", TotalNightModeLevels);
        CareerModeLevels();
        FuelModeLevels();
        TimeModeLevels();
        NightModeLevels();
    }

    public void CareerModeLevels()
    {
        Unlocked_CM_LevelsCount = PlayerPrefs.GetInt("UnlockedCMLevelsCount");
        Debug.Log("UnlockedCMLevelsCount is " + Unlocked_CM_LevelsCount);
        // A count of 0 means nothing was saved yet, so the first level is unlocked and stored,
        // keeping at least one level playable.
        if (Unlocked_CM_LevelsCount == 0)
        {
            //Unlocked first level
            int LevelsCount = 1;
            Unlocked_CM_LevelsCount = LevelsCount;
            PlayerPrefs.SetInt("UnlockedCMLevelsCount", LevelsCount);
        }
        // Buttons below the count unlock: a count of 3 unlocks buttons 0 to 2 and locks 3 to 19.
        for (int level = 0; level < TotalCareerModeLevels; level++)
        {
            LevelSelectionButton LevelSelectButton = CMLevelButtons[level].GetComponent<LevelSelectionButton>();
            if (level < Unlocked_CM_LevelsCount)
            {
                LevelSelectButton.UnlockButton();
            }
            else
            {
                LevelSelectButton.LockButton();
            }
        }
    }

    /// <summary>
    /// Same steps as CareerModeLevels, using the fuel mode key and buttons.
    /// </summary>
    public void FuelModeLevels()
    {
        Unlocked_FM_LevelsCount = PlayerPrefs.GetInt("UnlockedFMLevelsCount");
        if (Unlocked_FM_LevelsCount == 0)
        {
            //Unlocked first level
            int LevelsCount = 1;
            Unlocked_FM_LevelsCount = LevelsCount;
            PlayerPrefs.SetInt("UnlockedFMLevelsCount", LevelsCount);
        }
        for (int level = 0; level < TotalFuelModeLevels; level++)
        {
            LevelSelectionButton LevelSelectButton = FMLevelButtons[level].GetComponent<LevelSelectionButton>();
            if (level < Unlocked_FM_LevelsCount)
            {
                LevelSelectButton.UnlockButton();
            }
            else
            {
                LevelSelectButton.LockButton();
            }
        }
    }

    /// <summary>
    /// Same steps as CareerModeLevels, using the time mode key and buttons.
    /// </summary>
    public void TimeModeLevels()
    {
        Unlocked_TM_LevelsCount = PlayerPrefs.GetInt("UnlockedTMLevelsCount");
        if (Unlocked_TM_LevelsCount == 0)
        {
            //Unlocked first level
            int LevelsCount = 1;
            Unlocked_TM_LevelsCount = LevelsCount;
            PlayerPrefs.SetInt("UnlockedTMLevelsCount", LevelsCount);
        }
        for (int level = 0; level < TotalTimeModeLevels; level++)
        {
            LevelSelectionButton LevelSelectButton = TMLevelButtons[level].GetComponent<LevelSelectionButton>();
            if (level < Unlocked_TM_LevelsCount)
            {
                LevelSelectButton.UnlockButton();
            }
            else
            {
                LevelSelectButton.LockButton();
            }
        }
    }

    /// <summary>
    /// Same steps as CareerModeLevels, using the night mode key and buttons.
    /// </summary>
    public void NightModeLevels()
    {
        Unlocked_NM_LevelsCount = PlayerPrefs.GetInt("UnlockedNMLevelsCount");
        if (Unlocked_NM_LevelsCount == 0)
        {
            //Unlocked first level
            int LevelsCount = 1;
            Unlocked_NM_LevelsCount = LevelsCount;
            PlayerPrefs.SetInt("UnlockedNMLevelsCount", LevelsCount);
        }
        for (int level = 0; level < TotalNightModeLevels; level++)
        {
            LevelSelectionButton LevelSelectButton = NMLevelButtons[level].GetComponent<LevelSelectionButton>();
            if (level < Unlocked_NM_LevelsCount)
            {
                LevelSelectButton.UnlockButton();
            }
            else
            {
                LevelSelectButton.LockButton();
            }
        }
    }

    public void NextButtonPressed()
    {

        // sLevelNo stays 0 until a level is picked, so pressing next first starts level 0.
        PlayerPrefs.SetInt("SelectedLevel", sLevelNo);
        MASHApplication.LoadLevel("Gameplay");
    }

    public void LevelDidSelected(int no)
    {
        sLevelNo = no;
    }
    public void ModeSelected(int no)
    {
        // Written under Mode, the key gameplay reads to choose the level set.
        PlayerPrefs.SetInt("Mode", no);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
