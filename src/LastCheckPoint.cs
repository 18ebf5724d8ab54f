using UnityEngine;

public class LastCheckPoint : MonoBehaviour {

    // Use this for initialization
    [HideInInspector]
    public GamePlayController gpController;
    void Start()
    {
        gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.GrayScaleEffect(true);
            // The collider is switched off at once so another pass does not queue a second completion.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            // Plays the transition after 0.5 s, then FinalCheckPoint follows 0.5 s later.
            Invoke("_GameOverEffect", 0.5f);
        }
    }

    public void FinalCheckPoint()
    {
        Invoke("GameComplete", 1.5f);
    }

    public void GameComplete()
    {
        // Completion 1.5 s after the checkpoint has been disabled.
        gpController.GameComplete();
    }

    public void _GameOverEffect()
    {
        gpController.GameOverEffect.SetActive(true);
        gpController.GameOverEffect.GetComponent<Animator>().SetTrigger("Transition");
        Invoke("FinalCheckPoint", 0.5f);
    }
}
