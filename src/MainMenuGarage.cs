/*
 * Drives a menu garage that shows one vehicle at a time from Vehicles, pages through them with
 * Next and Prev, and lets the player buy locked ones or go on to level selection. Each vehicle
 * carries a LockController whose islocked flag decides whether Select or the lock icon is shown,
 * and whose Purchase spends coins from PlayerPrefs. The chosen index is saved as
 * "SelectedVehicleNum" on Play and read back in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuGarage : MonoBehaviour
{
    public GameObject MainMenu;
    public GameObject VehicleSelection;
    public GameObject LevelSelection;

    public GameObject BlackOut;

    public Text TotalCoins;
    /// <summary>
    /// Cached balance used for the affordability check; it is refreshed from PlayerPrefs only in
    /// Start and after a purchase.
    /// </summary>
    int totalCoinsCount;

    public int VehicleIndex;
    public Transform VehicleTransform;
    public GameObject[] Vehicles;
    public GameObject SelectBtn;
    public GameObject LockIcon;
    public GameObject NextBtn;
    public GameObject PrevBtn;

    public GameObject PurchaseDialog;
    public GameObject NotCoinsDialog;

    // Use this for initialization
    void Start ()
    {
        VehicleIndex = PlayerPrefs.GetInt("SelectedVehicleNum");
        totalCoinsCount = PlayerPrefs.GetInt("TotalCoins");
        TotalCoins.text = totalCoinsCount.ToString();
        // Next and Prev follow the saved vehicle, as after a step.
        NextBtn.SetActive(VehicleIndex < (Vehicles.Length - 1));
        PrevBtn.SetActive(VehicleIndex > 0);
        VehicleDisplay();


    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    //button click - next btn
    public void Nextclick()
    {
        // With three vehicles and index 1, the index becomes 2, Next is hidden and Prev shown; at
        // the last index it stays put.
        if(VehicleIndex < (Vehicles.Length - 1))
        {
            VehicleIndex += 1;
        }
        if(VehicleIndex == (Vehicles.Length - 1))
        {
            NextBtn.SetActive(false);
        }
        if(VehicleIndex > 0)
        {
            PrevBtn.SetActive(true);
        }
        VehicleDisplay();
    }

    //button click - previous btn
    public void PrevClick()
    {
        // Mirrors Nextclick: stepping down to 0 hides Prev, and any index below the last shows
        // Next.
        if(VehicleIndex > 0)
        {
            VehicleIndex -= 1;
        }
        if(VehicleIndex == 0)
        {
            PrevBtn.SetActive(false);
        }
        if(VehicleIndex < (Vehicles.Length - 1))
        {
            NextBtn.SetActive(true);
        }
        VehicleDisplay();
    }

    public void VehicleDisplay()
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            if (i == VehicleIndex)
            {
                // Activating the vehicle runs its LockController.OnEnable first, so islocked is
                // fresh when VehicleLockController reads it below.
                Vehicles[i].SetActive(true);
                Vehicles[i].transform.position = VehicleTransform.position;
                VehicleLockController(i);
            }
            else
            {
                Vehicles[i].SetActive(false);
            }
        }
    }

    public void VehicleLockController(int i)
    {
        if (Vehicles[i].GetComponent<LockController>().islocked)
        {
            SelectBtn.SetActive(false);
            LockIcon.SetActive(true);
        }
        else
        {
            SelectBtn.SetActive(true);
            LockIcon.SetActive(false);
        }
    }

    public void PurchaseHandler()
    {
        // With 400 coins, a price of 350 opens the confirmation, while a price of 500 opens the
        // not-enough-coins dialog.
        if (totalCoinsCount >= Vehicles[VehicleIndex].GetComponent<LockController>().price)
        {
            PurchaseDialog.SetActive(true);
            // The prompt text is found by position: the dialog's first child, then that child's
            // second child.
            PurchaseDialog.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "Are  you  sure  you  want  to  buy  this  for  " + Vehicles[VehicleIndex].GetComponent<LockController>().price + "?";
        }
        else
        {
            NotCoinsDialog.SetActive(true);
        }
    }

    public void YesClick()
    {
        PurchaseDialog.SetActive(false);
        Vehicles[VehicleIndex].GetComponent<LockController>().Purchase();
        VehicleDisplay();
        // Purchase has written the new balance to PlayerPrefs, so it is read back to keep the
        // cache and label in step.
        totalCoinsCount = PlayerPrefs.GetInt("TotalCoins");
        TotalCoins.text = totalCoinsCount.ToString();
    }

    public void NoClick()
    {
        PurchaseDialog.SetActive(false);
    }

    public void OkClick()
    {
        NotCoinsDialog.SetActive(false);
    }

    public void BackToVehicleSelection()
    {
        BlackOut.SetActive(true);
        VehicleSelection.SetActive(true);
        LevelSelection.SetActive(false);
        VehicleDisplay();
    }

    public void PurchaseClick()
    {
        // Owned vehicles ignore the purchase button.
        if (Vehicles[VehicleIndex].GetComponent<LockController>().islocked)
        {
            PurchaseHandler();
        }
    }

    public void PlayClick()
    {
        PlayerPrefs.SetInt("SelectedVehicleNum", VehicleIndex);
        BlackOut.SetActive(true);
        LevelSelection.SetActive(true);
        VehicleSelection.SetActive(false);
    }
}
