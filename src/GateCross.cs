using UnityEngine;

public class GateCross : MonoBehaviour {
    public Animator GateAnim;
    public bool Enableflag;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Entering sets the gate animator on or off per Enableflag; leaving does not undo it.
            GateAnim.enabled=Enableflag;
        }
    }
}
