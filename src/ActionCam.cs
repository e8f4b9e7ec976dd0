using UnityEngine;

public class ActionCam : MonoBehaviour {

	public void SetRotate(bool rotate) {
	}

	public void KillCam(GameObject style) {
	}
}
