using UnityEngine;
using UnityEngine.UI;

public class GemsController : MonoBehaviour {

    public GameObject[] Gems;
    public int GemsCollected;
	// Use this for initialization
	void Start () {
        // The saved gem total decides how many scene gems start hidden.
        GemsCollected = PlayerPrefs.GetInt("TotalGems");
        _GemsController();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void _GemsController()
    {
        // A total at or above the number of gems hides them all.
        if (GemsCollected > 0)
        {
            for (int i = 0; i < GemsCollected && i < Gems.Length; i++)
            {
                Gems[i].SetActive(false);
            }
        }
    }
}
