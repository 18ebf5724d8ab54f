using UnityEngine;

public class MoveablePathController : MonoBehaviour {


    public GamePlayController gpController;
	void Start () {
        gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Debug.Log("Inside trgger check");
            // The car is parented to the moving path so it rides along with it until it leaves.
            gpController.CurrentVehicle.transform.SetParent(this.gameObject.transform);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.CurrentVehicle.transform.SetParent(null);
        }
    }
}
