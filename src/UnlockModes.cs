/*
 * On Start, buys every locked mode whose price is covered by the "TotalGems" balance, by calling
 * each mode's ModeLockController.Purchase.
 */
using UnityEngine;

public class UnlockModes : MonoBehaviour
{
    public GameObject[] Modes;

    // Use this for initialization
    void Start()
    {
        UnlockModesAutomatically();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void UnlockModesAutomatically()
    {
        for(int i = 0; i < Modes.Length; i ++)
        {
            if (Modes[i].GetComponent<ModeLockController>().islocked)
            {
                // The balance is read again for each mode, so any change made by an earlier
                // purchase counts for later ones.
                if (PlayerPrefs.GetInt("TotalGems") >= Modes[i].GetComponent<ModeLockController>().price)
                {
                    Modes[i].GetComponent<ModeLockController>().Purchase();
                }
            }
        }
    }
}
