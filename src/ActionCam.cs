using UnityEngine;

/// <summary>
/// The camera that rides on the bullet-time bullet: it turns around the stopped bullet, then
/// releases it, and at the end hands the view back to the player's camera.
/// </summary>
public class ActionCam : MonoBehaviour {

	public float rotateSpeed = 180f;
	public float rotateAngle = 90f;

	private bool rotate;
	private float turned;

	void Start () {
	}

	void Update () {
		if (rotate) {
			float step = rotateSpeed * Time.deltaTime;
			transform.RotateAround(transform.root.position, Vector3.up, step);
			turned += step;
			//Turned far enough: let the bullet go on to the target
			if (turned >= rotateAngle) {
				rotate = false;
				transform.root.GetComponent<ActionCamBullet>().AddForceAgain();
			}
		}
	}

	public void SetRotate(bool rotate) {
		this.rotate = rotate;
		turned = 0;
	}

	public void KillCam(GameObject style) {
		//Back to normal speed
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
		//Remove the style camera and the bullet, so the player camera shows again
		Destroy(style);
		Destroy(transform.root.gameObject);
	}
}
