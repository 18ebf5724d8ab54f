/*
 * Unlocks levels for three groups that share one level numbering. Start turns the per-group counts
 * into cumulative end bounds, so 5, 5 and 5 become 5, 10 and 15. Total_M2_Levels must be converted
 * before Total_M3_Levels adds it. ShowLevelCompleteScreen raises only the first group whose
 * unlocked count equals the selected level plus one and stays below that group's bound.
 */
using UnityEngine;

public class GamePlayHandler : MonoBehaviour {

    // Use this for initialization
    public int Total_M1_Levels;
    public int Total_M2_Levels;
    public int Total_M3_Levels;
    int SelectedMode;
    void Start () {
        SelectedMode = PlayerPrefs.GetInt("SelectedMode");
        Total_M2_Levels = Total_M1_Levels + Total_M2_Levels;
        Total_M3_Levels = Total_M2_Levels + Total_M3_Levels;
    }
	
	public void ShowLevelCompleteScreen()
    {
        int Unlocked_M1_LevelsCount = PlayerPrefs.GetInt("UnlockedM1LevelsCount");
        int Unlocked_M2_LevelsCount = PlayerPrefs.GetInt("UnlockedM2LevelsCount");
        int Unlocked_M3_LevelsCount = PlayerPrefs.GetInt("UnlockedM3LevelsCount");
        int SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
       
        Debug.Log("Selected level" + SelectedLevel);
        // Example: level 6 with unlocked counts 3 and 7 and bounds 5 and 10 fails the first test
        // and raises the second count to 8.
        if (((SelectedLevel + 1) == Unlocked_M1_LevelsCount) && ((SelectedLevel + 1) < Total_M1_Levels))
        {
            PlayerPrefs.SetInt("UnlockedM1LevelsCount",(Unlocked_M1_LevelsCount + 1));
        }
        else if (((SelectedLevel + 1) == Unlocked_M2_LevelsCount) && ((SelectedLevel + 1) < Total_M2_Levels))
        {
            PlayerPrefs.SetInt("UnlockedM2LevelsCount", (Unlocked_M2_LevelsCount + 1));
        }
        else if (((SelectedLevel + 1) == Unlocked_M3_LevelsCount) && ((SelectedLevel + 1) < Total_M3_Levels))
        {
            PlayerPrefs.SetInt("UnlockedM3LevelsCount", (Unlocked_M3_LevelsCount + 1));
        }
    }
}
