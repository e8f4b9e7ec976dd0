/*
 * Turns off this object's audio listener at start when the saved music or sound setting is the
 * string False.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{

	void Start()
	{
		if (PlayerPrefs.GetString ("MusicOn")== "False" || PlayerPrefs.GetString ("SoundOn")== "False")
		{
			gameObject.GetComponent<AudioListener>().enabled = false;
		}
	}




	void Update () {

	}
}
