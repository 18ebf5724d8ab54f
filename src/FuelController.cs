/*
 * Fuel pickup: when the player enters its trigger, it plays the collect sound and stops
 * consumption on the referenced FuelConsumption. It then adds FuelIncrement, restarts consumption
 * and destroys itself, so each pickup counts once.
 */
using UnityEngine;

public class FuelController : MonoBehaviour {
    public FuelConsumption fuel;
    [HideInInspector]
    public GamePlayController gpController;
    public float FuelIncrement = 20.00f;
     // Use this for initialization
    void Start() {
       gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));

    }

    // Update is called once per frame
    void Update() {

    }
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            gpController.sound.CollectibleAudioSource.Play();
            fuel.StopComsumption();
            fuel.Fuel += FuelIncrement;
            fuel.StartComsumption();
            Destroy(gameObject);
        }
    }
}
