/*
 * Plays a random clip and spawns a short-lived hit effect whenever this object collides, with
 * pitch tracking the time scale.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
    public AudioClip[] Sounds;

    private AudioSource audiosource;

    public GameObject ParticleHit;

    private void Start()
    {
        AudioSource source = GetComponent<AudioSource>();
        // audiosource stays null unless there is a source and at least one clip, and that null
        // turns off all the sound code below.
        if (source != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource = source;
        }
    }

    private void Update()
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            // Pitch follows the time scale so slow motion sounds slower; at a time scale of 0.2
            // the pitch is clamped up to 0.5.
            audiosource.pitch = Time.timeScale;
            if (audiosource.pitch < 0.5f)
            {
                audiosource.pitch = 0.5f;
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (audiosource != null && Sounds != null && Sounds.Length > 0)
        {
            audiosource.PlayOneShot(Sounds[Random.Range(0, Sounds.Length)]);
        }
        if (ParticleHit)
        {
            GameObject particle = (GameObject)Instantiate(ParticleHit, transform.position, transform.rotation);
            // Each effect is destroyed three seconds after it is spawned, so repeated hits do not
            // pile up.
            Destroy(particle, 3f);
        }
    }
}
