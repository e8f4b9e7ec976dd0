/*
 * Logs an analytics screen when its scene starts: scene 0 also opens a session, and other scenes
 * log their level number.
 */
using UnityEngine;

public class ReportResults : MonoBehaviour {

	
	void Start () {
if(Application.loadedLevel == 0)
{

			

			GoogleAnalyticsV3.instance.StartSession();
			GoogleAnalyticsV3.instance.LogScreen("Main Menu");
}
else
{
			GoogleAnalyticsV3.instance.LogScreen("Level "+Application.loadedLevel.ToString());

}

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
