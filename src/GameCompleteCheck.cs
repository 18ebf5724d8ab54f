/*
 * Level finish gate: the player entering the trigger hides the Hurdle object, and leaving it hides
 * every listed canvas. After 2.5 seconds the completion screen appears with game time slowed
 * almost to a standstill. It shows the stored coin total along with the fuel and timer values,
 * read through the ModeSelection found at Start, so that component must be in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteCheck : MonoBehaviour {
    [HideInInspector]
    public ModeSelection modes;
    public GameObject Hurdle;
    public GameObject GameCompleteScreen;
    public Text Gems, Fuel, TimeCount;
    [HideInInspector]
    public GamePlayController gpController;
    public GameObject[] Canvas;
	// Use this for initialization
	void Start () {
        modes = (ModeSelection)FindObjectOfType(typeof(ModeSelection));
        gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            Hurdle.SetActive(false);
        }

    }
    void OnTriggerExit(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            for (int i = 0; i < Canvas.Length; i++) {
                Canvas[i].SetActive(false);
            }
            Invoke("GameComplete", 2.5f);
        }
    }
    void GameComplete() {
        Time.timeScale = 0.00001f;
        GameCompleteScreen.SetActive(true);
        Gems.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        Fuel.text = modes.Fuel.Fuel.ToString();
        TimeCount.text = modes.timer.CurrentTime.ToString();
    }
}
