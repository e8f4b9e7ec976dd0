/*
 * Jitters this object's position and rotation around the pose saved by Shake, shrinking the jitter
 * each frame until it reaches zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_intensity ;
	private float shake_decay;

	void Start () {
		
	}
	
	void Update () {
		if (shake_intensity > 0){
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			// From 0.01 falling by 0.0002 per frame, the shake lasts about 50 frames, so its
			// length in seconds depends on frame rate.
			shake_intensity -= shake_decay;
		}
	}

	public void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .01f;
		shake_decay = 0.0002f;
	}
}
