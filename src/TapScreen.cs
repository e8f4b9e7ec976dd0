/*
 * Draws one full-screen picture and loads the next scene by build index as soon as any key is
 * held.
 */
using UnityEngine;

public class TapScreen : MonoBehaviour {

	public Texture2D bgTex;

	void Start () {
	
	}

	void Update () {
	
		if (Input.anyKey)
		{
			Application.LoadLevel (Application.loadedLevel + 1);
		}

	}

	void OnGUI()
	{
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bgTex);

	}
}
