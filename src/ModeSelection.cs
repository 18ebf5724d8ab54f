/*
 * Sets up the gameplay objects for each mode. Start first hides the timer, fuel meter, both
 * collectible sets and the headlight button. It then enables only those for the mode stored under
 * Mode: the timer and its collectibles for 1, fuel consumption and its collectibles for 2, the
 * headlight button for 3. Mode 0 and unknown values leave everything hidden.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

    public Timer timer;
    public FuelConsumption Fuel;
    public GameObject TimerCollectibles;
    public GameObject FuelCollectibles;
    public GameObject HeadLightsButton;
	void Start () {
        HeadLightsButton.SetActive(false);
        timer.gameObject.SetActive(false);
        Fuel.gameObject.SetActive(false);
        TimerCollectibles.SetActive(false);
        FuelCollectibles.SetActive(false);
        SelectedMode();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void SelectedMode()
    {
        int mode = PlayerPrefs.GetInt("Mode");
        if (mode == 0)
        {
            FreeMode();
        }
        else if(mode == 1)
        {
            TimeMode();
        }
        else if(mode == 2)
        {
            FuelMode();
        }
        else if(mode == 3)
        {
            NightMode();
        }
    }
    public void FreeMode()
    {
        
    }

    public void TimeMode()
    {
        timer.gameObject.SetActive(true);
        // Starts the timer with a fixed value of 3590.
        timer.StartTimer(3590);
        TimerCollectibles.SetActive(true);
    }

    public void FuelMode()
    {
        Fuel.gameObject.SetActive(true);
        Fuel.StartComsumption();
        FuelCollectibles.SetActive(true);
    }

    public void NightMode()
    {
        HeadLightsButton.SetActive(true);
    }
}
