/*
 * Makes the object wander with a run animation toward random points between -200 and 199 on x and
 * z, choosing a new point when a frame countdown runs out.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Transform Myself;

    public AudioClip[] footstepSound;

    public Vector3 targetPosition;

    public int timethink;

    public float Speed = 3.0f;

    private void Start()
    {
        Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);
    }

    private void Update()
    {
        Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);
        if (timethink <= 0)
        {
            targetPosition = new Vector3(Random.Range(-200, 200), 0f, Random.Range(-200, 200));
            // The countdown drops by one per frame, not per second, so its 100 to 499 frames last
            // longer at low frame rates.
            timethink = Random.Range(100, 500);
        }
        else
        {
            timethink--;
        }
        // Setting the target to the current height keeps both the turn and the move horizontal.
        targetPosition.y = transform.position.y;
        Quaternion lookRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5f);
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
    }
}
