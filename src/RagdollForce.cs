/*
 * Gives every Rigidbody on this object or its children startingVelocity once in Start, so the
 * value must be set before Start runs.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour
{
    public Vector3 startingVelocity = Vector3.zero;

    private void Start()
    {
        foreach (Rigidbody body in gameObject.GetComponentsInChildren<Rigidbody>())
        {
            body.velocity = startingVelocity;
        }
    }

    private void Update()
    {
    }
}
