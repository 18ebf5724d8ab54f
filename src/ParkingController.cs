/*
 * Ends the level two seconds after a Player-tagged collider enters this trigger, turning on
 * Particles at entry and then calling GamePlayController.GameComplete.
 */
using UnityEngine;

public class ParkingController : MonoBehaviour
{
    public GameObject P;
    float value;
    float maxValue = 1.0f;
    bool TimeStarted;
    float TimeValue;

    [HideInInspector]
    public GamePlayController gpController;

    public GameObject Particles;

	// Use this for initialization
	void Start ()
    {
	    gpController = FindObjectOfType<GamePlayController>();
        // The game controller's Parking object and the particles stay hidden until the trigger is
        // reached.
        gpController.Parking.SetActive(false);
        Particles.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
	  
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Particles.SetActive(true);
            // Each entry schedules a separate LevelDone call two seconds later.
            Invoke("LevelDone", 2f);
        }
    }

    public void LevelDone()
    {
        gpController.GameComplete();
        Debug.Log("Level is Complete");
    }
}
