/*
 * Lock for a purchasable item, keyed in PlayerPrefs by prefix plus id, where 1 means unlocked. On
 * each enable, a price of zero or less marks it unlocked, the price is shown, and the lock image
 * follows the stored flag. Purchase deducts the price from the gem total and unlocks.
 */
using UnityEngine;
using UnityEngine.UI;
public class ModeLockController : MonoBehaviour {

    // Use this for initialization

    public int price;
    public Text priceText;
    int totalGems;
    public GameObject lockImage;
    public bool islocked;
    public string prefix;
    public int id;
    void OnEnable() {
        totalGems = PlayerPrefs.GetInt("TotalGems");
        Debug.Log("totalGems are " + totalGems);

        if (price <= 0) PlayerPrefs.SetInt(prefix + id, 1);

        priceText.text = price.ToString();

        int unlockValue = PlayerPrefs.GetInt(prefix + id);
        if (unlockValue == 0)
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
        totalGems = PlayerPrefs.GetInt("TotalGems");

        // Gems drop by the price, floored at 0: 50 gems and a price of 80 leave 0.
        totalGems = totalGems - price;

        if (totalGems <= 0)
        {
            totalGems = 0;
        }
        PlayerPrefs.SetInt("TotalGems", totalGems);

        Debug.Log("prefix " + prefix + " id " + id);
        PlayerPrefs.SetInt(prefix + id, 1);
        Unlock(false);
    }

    /// <summary>
    /// true shows the lock image and sets islocked; false hides it.
    /// </summary>
    void Unlock(bool u)
    {
        islocked = u;
        lockImage.SetActive(u);
    }
}
