using UnityEngine;

/// <summary>
/// While enabled, sends the guard's NavMeshAgent to the player every frame.
/// </summary>
public class NevMesh : MonoBehaviour {
	private NavMeshAgent agent;

	void Start () {
		agent = GetComponent<NavMeshAgent>();
	}

	void Update () {
		GameObject player = GameObject.FindWithTag("Player");
		if (player) {
			agent.SetDestination(player.transform.position);
		}
	}
}
