/*
 * When a Player-tagged collider enters this trigger, overwrites the mass and RCC engine settings
 * of gpController.CurrentVehicle with one of two fixed presets, chosen by isRampSettings.
 */
using UnityEngine;

public class VehicleMovementForRamp : MonoBehaviour {

    [HideInInspector]
    public GamePlayController gpController;

    public bool isRampSettings;

    float mass;
    float engineTorque;
    float minRPM;
    float maxRPM;
    float downForce;

	// Use this for initialization
	void Start ()
    {
        gpController = FindObjectOfType<GamePlayController>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // The values are written to the CurrentVehicle found through the game controller, not to
        // the object that entered.
        if (other.gameObject.CompareTag("Player"))
        {
            // isRampSettings picks which preset this trigger writes. Both branches set the same
            // five values, so either one fully replaces the other.
            if (isRampSettings)
            {
                // Placing triggers with each setting lets a level switch the vehicle into this
                // heavy, low-RPM, no-downforce preset and back out of it.
                gpController.CurrentVehicle.GetComponent<Rigidbody>().mass = 8000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().engineTorque = 2000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().minEngineRPM = 500;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 1000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().downForce = 0;
            }
            else
            {
                gpController.CurrentVehicle.GetComponent<Rigidbody>().mass = 1500;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().engineTorque = 5000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().minEngineRPM = 2000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 8000;
                gpController.CurrentVehicle.GetComponent<RCC_CarControllerV3>().downForce = 25;

            }

        }
    }
}
