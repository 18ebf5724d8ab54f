using UnityEngine;

/// <summary>
/// Empty component, kept as a scene attachment point.
/// </summary>
public class LevelSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
