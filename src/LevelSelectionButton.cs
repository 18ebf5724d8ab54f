/*
 * Locks or unlocks a level button: LockImage shows while the Button on the same object stops
 * taking presses.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionButton : MonoBehaviour
{
    public GameObject LockImage;

    public void LockButton()
    {
        LockImage.SetActive(true);
        GetComponent<Button>().interactable = false;
    }

    public void UnlockButton()
    {
        LockImage.SetActive(false);
        GetComponent<Button>().interactable = true;
    }
}
