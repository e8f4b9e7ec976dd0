using UnityEngine;

public class ActionCamBullet : MonoBehaviour {
	private float targetDistance;
	private float distanceCovered;
	
	private float bulletFirstDist;

	private Vector3 currentPos;
	private Vector3 prevPos;

	private Vector3 lerpCurrentPos;
	private Vector3 lerpPrevPos;

	public GameObject styleCam;
	public GameObject bulletSpark;
	public GameObject hitEffect;
	public GameObject hitSpark;

	public AudioClip bulletTimeFX;
	public AudioClip bulletHitFX;

	private GameObject style;
	private RaycastHit target;

	private bool stopBulletEff;
	private bool addforce;
	private bool NlerpTime;
	private bool enableLerping;
	private bool newCam;
	private bool dead;

    // Use this for initialization
	void Start () {
		// Slows time to a fifteenth of its current value and scales the physics step with it, so
		// fixed updates keep the same real-time rate. From a scale of 1 this gives about 0.067 and
		// a step of about 0.0013.
		Time.timeScale /= 15f;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		distanceCovered = 0;
		bulletFirstDist = 5f;

		currentPos = this.transform.position;
		prevPos = this.transform.position;
		lerpCurrentPos = Vector3.zero;
		lerpPrevPos = Vector3.zero;

		newCam = false;
		stopBulletEff = false;
		addforce = false;
		NlerpTime = false;
		enableLerping = false;
		dead = false;

		//Play the bullet FX and generate the bullet spark
		this.transform.FindChild ("Player Bullet M24 Gun").audio.PlayOneShot (bulletTimeFX);
		// The spark is offset 2.5 units along world z, not along the bullet's forward axis.
		GameObject sparkBullet = Instantiate (bulletSpark, 
								new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z-2.5f), 
		                        this.transform.rotation) as GameObject;
		Destroy (sparkBullet, 2f);
	}

	void StopBullet(){
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}

	void ReleaseBullet(){
		rigidbody.constraints = RigidbodyConstraints.None;
	}

	//Method to Lerp time between 1 and the slowest time
	void NegativeTimeLerp(float distanceToTarget){
		lerpCurrentPos = this.transform.position;

		float t;
		float calculatedDistance = Vector3.Distance (lerpPrevPos, lerpCurrentPos);
		
		if(calculatedDistance >= distanceToTarget){
			calculatedDistance = 0;				
		}
		t = (distanceToTarget-calculatedDistance)/distanceToTarget;

		Time.timeScale = (Time.timeScale-0.33f) * t + 0.33f;
		Time.fixedDeltaTime = 0.02f*Time.timeScale;

		lerpPrevPos = this.transform.position;
	}

	// Update is called once per frame
	void Update () {
		//--------- Bullet Time Stuff -----------//
		currentPos = this.transform.position;
		distanceCovered = distanceCovered + Vector3.Distance (currentPos, prevPos);

		//Lerp Time to the slowest speed after the first 5 meters
		if (distanceCovered >= bulletFirstDist && !(enableLerping) && !(stopBulletEff)) {
			// Multiplies the 1/15 slow-down by 20, so from a start scale of 1 this is about 1.33,
			// where the lerp down to 0.33 begins.
			Time.timeScale = Time.timeScale * 20f;
			Time.fixedDeltaTime = 0.02f*Time.timeScale;
			enableLerping = true;
			NlerpTime= true;
		}

		//Events to do just after to reach the desired position
		if (distanceCovered >= (targetDistance - 2.5f) && !(stopBulletEff)) {
			//Stop the bullet and rotate the action cam
			StopBullet ();
			// Freezing 2.5 m short of the target also ends the time lerp. The bullet covers no
			// more distance until AddForceAgain releases it.
			stopBulletEff = true;
			NlerpTime = false;
			this.gameObject.GetComponentInChildren<ActionCam> ().SetRotate (true);
		}

		//Cut to the shot cam 
		if (distanceCovered >= (targetDistance - 6f) && !(newCam)) {
			// The style camera is made 6 m short, before the 2.5 m stop. If one frame crosses
			// both, the stop still runs first in that frame.
			NewCam ();
			newCam = true;
		}

		//Events just after to complete the target distance
		if (distanceCovered >= targetDistance && !(dead)) {

			//Play the hit sfx
			this.transform.FindChild ("Player Bullet M24 Gun").audio.PlayOneShot (bulletHitFX);

			//Release and kill the enemy
			ReleaseAndKillEnemy ();

			//Instantiate the hit effects
			GameObject effect = Instantiate (hitEffect, 
	             new Vector3 (target.point.x, target.point.y-0.5f, target.point.z),
	                        this.transform.rotation) as GameObject;

			GameObject spark = Instantiate (hitSpark, 
								new Vector3 (target.point.x, target.point.y-0.5f, target.point.z),
								this.transform.rotation) as GameObject;
			Destroy (effect, 2.0f);
			Destroy (spark, 2f);

			dead = true;

			//Zoom out and go back with the playe camera
			style.GetComponent<CameraShake> ().Shake ();
			// Invoke and the Destroy delays count scaled time, so at a scale near 0.33 this second
			// lasts about three real seconds.
			Invoke ("CallKillCam", 1f);
		//Update the prev pos when not arrive
		} else {
			prevPos = this.transform.position;
		}
		
		if (NlerpTime) {
			// Passes the distance left to the 2.5 m stop point.
			NegativeTimeLerp(targetDistance-distanceCovered-2.5f);
			if(Time.timeScale <= 0.33f){
				NlerpTime = false;
			}
		}
		
		//Apply the force to the bullet
		if (addforce){
			// Force is added every frame until CallKillCam disables this component.
			rigidbody.AddForce(this.transform.forward * 1000);
		}
	}

	/// <summary>
	/// Call this before the first Update, because while targetDistance is 0 every threshold is
	/// already met. The hit collider needs a Rigidbody and an Animation.
	/// </summary>
	public void SetDistance(RaycastHit hit){
		targetDistance = hit.distance;

		//Store the target in private variable
		target = hit;

		//Desactivate all enemy scripts and AI
		StopEnemy ();
	}

	void CallKillCam(){
		this.gameObject.GetComponentInChildren<ActionCam>().KillCam(style);
		// Disabling stops Update, which ends the per-frame force and the distance checks.
		this.enabled = false;
	}

	public void AddForceAgain(){
		ReleaseBullet ();
		addforce = true;
		StyleCamActive ();
	}

	/// <summary>
	/// style is null until NewCam has run.
	/// </summary>
	public void StyleCamActive(){
		style.camera.enabled = true;
	}

	/// <summary>
	/// Setting speed to 0 only on playing states holds the enemy's current pose.
	/// </summary>
	void StopEnemy(){
		//Stop the internal scripts (PatrolBehavior)
		if (target.transform.GetComponent<PatrolBehavior> ()) {
			target.transform.GetComponent<PatrolBehavior>().enabled = false;
		}
		
		if (target.transform.GetComponent<NevMesh> ()) {
			target.transform.GetComponent<NevMesh>().enabled = false;
		}
		if (target.transform.GetComponent<activation_nev> ()) {
			target.transform.GetComponent<activation_nev>().enabled = false;
		}
		
		if (target.transform.GetComponent<activation_nevIdle> ()) {
			target.transform.GetComponent<activation_nevIdle>().enabled = false;
		}
		
		if (target.transform.GetComponent<UnityEngine.NavMeshAgent> ()) {
			target.transform.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
		}
		if (target.transform.GetComponent<NevMeshInstan> ()) {
			target.transform.GetComponent<NevMeshInstan>().enabled = false;
		}

		if (target.transform.GetComponent<activation_nevInstan> ()) {
			target.transform.GetComponent<activation_nevInstan> ().enabled = false;
		}

		if (target.transform.GetComponent<Enemy> ()) {
			target.transform.GetComponent<Enemy> ().enabled = false;
		}
		//Add the constraint to the rigidbody of the enemy
		target.rigidbody.constraints = RigidbodyConstraints.FreezeAll;

		//Stop the animation
		foreach(AnimationState state in target.transform.animation){
			if (state.enabled) {
				state.speed = 0;
			}
		}
	}

	/// <summary>
	/// The NavMeshAgent disabled in StopEnemy stays disabled.
	/// </summary>
	void ReleaseAndKillEnemy(){
		//Stop the internal scripts (PatrolBehavior)
		if (target.transform.GetComponent<PatrolBehavior> ()) {
			target.transform.GetComponent<PatrolBehavior>().enabled = false;
		}
		
		if (target.transform.GetComponent<NevMesh> ()) {
			target.transform.GetComponent<NevMesh>().enabled = false;
		}
		if (target.transform.GetComponent<activation_nev> ()) {
			target.transform.GetComponent<activation_nev>().enabled = false;
		}
		
		if (target.transform.GetComponent<activation_nevIdle> ()) {
			target.transform.GetComponent<activation_nevIdle>().enabled = false;
		}
		
		if (target.transform.GetComponent<NevMeshInstan> ()) {
			target.transform.GetComponent<NevMeshInstan> ().enabled = false;
		}

		if (target.transform.GetComponent<activation_nevInstan> ()) {
			target.transform.GetComponent<activation_nevInstan> ().enabled = false;
		}

		//Release the constraint to the rigidbody of the enemy
		target.rigidbody.constraints = RigidbodyConstraints.None;
		
		//Start the animation
		foreach(AnimationState state in target.transform.animation){
			// A speed of 1 undoes the freeze; death then plays at triple speed.
			state.speed = 1;
			if (state.name == "death"){
				state.speed = 3;
			}
		}
		
		//Play the Death animation
		target.transform.animation.Play("death", PlayMode.StopAll);
		
		//Change the tag of the enemy to deadbody
		target.transform.gameObject.tag = "deadbody";
		
		//Destroy the enemy
		Destroy (target.transform.gameObject, 3.0f);

	}

	/// <summary>
	/// Places the camera at the tagged camera's local offset from this bullet, then replaces its
	/// rotation with that camera's world forward. It stays off until StyleCamActive.
	/// </summary>
	void NewCam(){
		//Generate the style camera
		style = Instantiate (styleCam, this.transform.TransformPoint(GameObject.FindWithTag("Player_Bullet_Camera").transform.localPosition), 
                          GameObject.FindWithTag("Player_Bullet_Camera").transform.localRotation) as GameObject;
		style.camera.enabled = false;
		//Change the forward of the new camera
		style.transform.forward = GameObject.FindWithTag("Player_Bullet_Camera").transform.forward;

	}
}
