using UnityEngine;

public class HideObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Hides this object; meant as a target for UI or animation events.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
