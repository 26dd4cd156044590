using UnityEngine;

/// <summary>
/// The level's clock: counts the time left down on game time, so it stands still while the game is paused, and
/// ends the level with "Time'sUp" when it runs out.
/// </summary>
public class TimerPerLevel : MonoBehaviour
{

    // seconds left in the level; GameOver reads it for the time bonus
    public static float time;
    // the level's time limit, in seconds
    public float timeLimit;

    void Start()
    {
        time = timeLimit;
    }

    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 0;
                PlayerPrefs.SetString("GameOver", "Time'sUp");
                Application.LoadLevel("GameOverScene");
            }
        }
    }
}
