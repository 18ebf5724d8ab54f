using UnityEngine;

public class NextCheckPoint : MonoBehaviour
{
    [HideInInspector]
    public GamePlayController gpController;

    void Awake()
    {
        gpController = FindObjectOfType<GamePlayController>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any collider tagged Player entering this trigger completes the level at once.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            gpController.GameComplete();
        }
    }
}
