/*
 * Swaps the patrol script for the NevMesh script one second after FPSInputController.attack is
 * first seen, unless this object's StatusSniper reports it dead by then; the check runs only once.
 */
using UnityEngine;
using System;

public class activation_nev : MonoBehaviour {
	public NevMesh nmesh;
	public PatrolBehavior pbehavior;
	private Boolean enabledOnce=true;

	void Start () {
		nmesh.enabled = false;
		pbehavior.enabled = true;
	}

	void Update () {
		if (FPSInputController.attack && enabledOnce) {
			Invoke ("ActivateRunBehavior", 1);
			enabledOnce = false;
		}
	}
	void ActivateRunBehavior(){
		if (!gameObject.GetComponent<StatusSniper>().isDead) {
			Debug.Log ("I activated it");
			nmesh.enabled = true;
			pbehavior.enabled = false;
			enabledOnce = false;
		}
	}
}
