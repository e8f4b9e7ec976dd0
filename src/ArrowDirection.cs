/*
 * Turns this object each frame toward the target entry picked by the saved "Objectives" value,
 * easing in at rotationSpeed.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
    public Transform[] target;

    public float rotationSpeed;

    private void Start()
    {
    }

    private void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target[PlayerPrefs.GetInt("Objectives")].position - transform.position), rotationSpeed * Time.deltaTime);
    }
}
