/*
 * Shows ScoreDisable at start, then hides it on the first frame that TimerClass4 reports the
 * mission complete.
 */
using UnityEngine;

public class ButtonDisable4 : MonoBehaviour
{

    public GameObject ScoreDisable;

    private void Start()
    {
        ScoreDisable.SetActive(true);
    }

    private void Update()
    {
        if (TimerClass4.MissionComplete_bool)
        {
            ScoreDisable.SetActive(false);
        }
    }
}
