using UnityEngine;

/// <summary>
/// Walks a guard from waypoint to waypoint in turn, facing where it goes.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 2.0f;
	private int current;

	void Start () {
		current = 0;
	}

	void Update () {
		Vector3 target = waypoints[current].position;
		// Matching the waypoint height keeps the turn and movement level.
		target.y = transform.position.y;
		if (Vector3.Distance(transform.position, target) < 0.1f) {
			current = (current + 1) % waypoints.Length;
			return;
		}
		Quaternion lookRotation = Quaternion.LookRotation((target - transform.position).normalized);
		transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5f);
		transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
	}
}
