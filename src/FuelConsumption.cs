using UnityEngine;
using UnityEngine.UI;

public class FuelConsumption : MonoBehaviour
{
    public float Fuel = 100f;
    // Fuel burnt per second of game time.
    public float ConsumptionRate = 1f;
    public Text FuelText;
    bool isConsuming;
    [HideInInspector]
    public GamePlayController gpController;

    // Use this for initialization
    void Start()
    {
        // Only looks up the controller, so a StartComsumption made before Start still holds.
        gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
    }

    // Update is called once per frame
    void Update()
    {
        if (isConsuming)
        {
            Fuel -= ConsumptionRate * Time.deltaTime;
            if (Fuel <= 0)
            {
                Fuel = 0;
                StopComsumption();
                gpController.OutOfFuel();
            }
            FuelText.text = ((int)Fuel).ToString();
        }
    }

    public void StartComsumption()
    {
        isConsuming = true;
    }

    public void StopComsumption()
    {
        isConsuming = false;
    }
}
