using UnityEngine;

/// <summary>
/// The level clock: counts TimerVal down while Stop is false, and fails the level when it runs out.
/// Stop starts true, so the clock runs from the player's OK on the objective.
/// </summary>
public class TimeScript : MonoBehaviour
{
    public float TimerVal;
    public bool Stop = true;

    void Update()
    {
        if (!Stop)
        {
            TimerVal -= Time.deltaTime;
            if (TimerVal <= 0)
            {
                TimerVal = 0;
                Stop = true;
                GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
            }
        }
    }
}
