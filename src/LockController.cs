/*
 * Tracks whether one buyable item is locked. Ownership is saved in PlayerPrefs under prefix + id,
 * and coins under "TotalCoins". OnEnable reloads that state on each activation, and Purchase pays
 * and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour
{
    public int price;
    public Text priceText;
    int totalCoins;
    public GameObject lockImage;
    public bool islocked;

    public string prefix;
    public int id;

    void OnEnable()
    {
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
        // An item priced zero or below is saved as owned, so it never shows the lock.
        if (price <= 0)
        {
            PlayerPrefs.SetInt(prefix + id, 1);
        }
        priceText.text = price.ToString();

        int val = PlayerPrefs.GetInt(prefix + id);
        // A stored 0 means not owned; Unlock(true) locks, since its argument becomes islocked.
        if(val == 0)
        {
            Unlock(true);
        }
        else
        {
            Unlock(false);
        }

    }

    public void Purchase()
    {
        totalCoins = PlayerPrefs.GetInt("TotalCoins");
        totalCoins -= price;
        // Clamped at zero, so 300 coins minus a price of 500 saves 0; affordability is checked by
        // the caller.
        if(totalCoins <= 0)
        {
            totalCoins = 0;
        }
        PlayerPrefs.SetInt("TotalCoins", totalCoins);
        Debug.Log("prefix " + prefix + " id " + id);
        PlayerPrefs.SetInt(prefix + id, 1);
        Unlock(false);
    }

    void Unlock(bool u)
    {
        islocked = u;
        lockImage.SetActive(u);
    }


}
