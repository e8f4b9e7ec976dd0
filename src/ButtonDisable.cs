/*
 * Shows ScoreDisable at start, then hides it on the first frame that TimerClass reports the
 * mission complete.
 */
using UnityEngine;

public class ButtonDisable : MonoBehaviour
{
    public GameObject ScoreDisable;

    private void Start()
    {
        ScoreDisable.SetActive(true);
    }

    private void Update()
    {
        if (TimerClass.MissionComplete_bool)
        {
            ScoreDisable.SetActive(false);
        }
    }
}
