using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public int CurrentTime;
    public Text TimerText;
    bool isRunning;
    float elapsed;
    [HideInInspector]
    public GamePlayController gpController;

    // Use this for initialization
    void Start()
    {
        gpController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
    }

    // Update is called once per frame
    void Update()
    {
        if (isRunning)
        {
            // Counts down once a second of game time; at 0 the time is up, once.
            elapsed += Time.deltaTime;
            if (elapsed >= 1f)
            {
                elapsed -= 1f;
                CurrentTime--;
                TimerText.text = CurrentTime.ToString();
                if (CurrentTime <= 0)
                {
                    isRunning = false;
                    gpController.TimesUp();
                }
            }
        }
    }

    public void StartTimer(int time)
    {
        CurrentTime = time;
        TimerText.text = CurrentTime.ToString();
        elapsed = 0;
        isRunning = true;
    }
}
