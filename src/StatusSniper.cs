/*
 * Tracks hit points and turns damage into one of two deaths. The two-argument ApplyDamage plays a
 * hit animation and, at zero hp, swaps this object for a random dead-body prefab that takes its
 * bone poses and the last hit velocity. The three-argument overload instead runs
 * playDeathAnimation on the root, which disables movement components, updates the score and kill
 * counters, and destroys the root four seconds later. Both overloads ignore hits once hp is zero
 * or below.
 */
using UnityEngine;

public class StatusSniper : MonoBehaviour
{
    public int hp = 100;

    public GameObject[] deadbody;

    private AS_ActionCamera actioncam;

    public AudioClip[] hitsound;

    private Vector3 velocityDamage;

    public GameObject prefab;

    private bool produce = false;

    private AS_RagdollReplace ragdollReplace;

    public AnimationClip soldierHit;
    public bool playingHitAnim = false;
    [HideInInspector]
    public bool isDead;
    public int bodyShotCash;

    public int headShotCash;

    public bool hitAnimationExists = false;

    private void Start()
    {
        isDead = false;
    }

    private void playHitAnimation()
    {
        if (hitAnimationExists)
        {
            playingHitAnim = true;
            transform.root.gameObject.GetComponent<Animation>().Play("soldierHitRight", PlayMode.StopAll);
            // Invoke finds the method by its name string, so renaming stopPlayingHitAnim would
            // leave playingHitAnim stuck at true.
            Invoke("stopPlayingHitAnim", 0.5f);
        }
    }

    private void playDeathAnimation()
    {
        GameObject root = transform.root.gameObject;
        root.GetComponent<Animation>().Play("death");
        Debug.Log("Play Death Animation");
        // Only the first of these three components that is found gets disabled, because the
        // else-if chain skips the others.
        if (root.GetComponent<activation_nev>() != null)
        {
            root.GetComponent<activation_nev>().enabled = false;
        }
        else if (root.GetComponent<activation_nevIdle>() != null)
        {
            root.GetComponent<activation_nevIdle>().enabled = false;
        }
        else if (root.GetComponent<activation_nevInstan>() != null)
        {
            root.GetComponent<activation_nevInstan>().enabled = false;
        }
        if (root.GetComponent<NevMesh>() != null)
        {
            root.GetComponent<NevMesh>().enabled = false;
        }
        if (root.GetComponent<NavMeshAgent>() != null)
        {
            root.GetComponent<NavMeshAgent>().enabled = false;
        }
        if (root.GetComponent<NevMeshInstan>() != null)
        {
            root.GetComponent<NevMeshInstan>().enabled = false;
        }
        isDead = true;
        // Needs an object named GamePlayObject that has a GamePlayScript; if there is none, this
        // line throws.
        GameObject.Find("GamePlayObject").GetComponent<GamePlayScript>().currentDeerToKill--;
        Score.kills++;
        Status5.died++;
        Score.score += bodyShotCash;
        Destroy(root, 4f);
    }

    private void stopPlayingHitAnim()
    {
        playingHitAnim = false;
    }

    public void ApplyDamage(int damage, Vector3 velocity)
    {
        if (hp <= 0)
        {
            Debug.Log("The deer is dead!");
            return;
        }
        hp -= damage;
        velocityDamage = velocity;
        playHitAnimation();
        if (hp <= 0)
        {
            // Integer Random.Range leaves out its upper bound, so any valid index can come up; an
            // empty deadbody array gives 0, which Dead rejects.
            Dead(Random.Range(0, deadbody.Length));
        }
    }

    public void ApplyDamage(int damage, Vector3 velocity, int deadIndex)
    {
        if (hp <= 0)
        {
            return;
        }
        hp -= damage;
        // The death sequence runs once, on the hit that takes hp to zero.
        if (hp <= 0)
        {
            playDeathAnimation();
        }
    }

    public void Dead(int index)
    {
        // When the index is out of range, no body is spawned and this object is not destroyed.
        if (deadbody.Length > 0 && index >= 0 && index < deadbody.Length)
        {
            GameObject body = (GameObject)Instantiate(deadbody[index], transform.position, transform.rotation);
            CopyTransformsRecurse(transform, body);
            if (body.GetComponent<RagdollForce>() != null)
            {
                body.GetComponent<RagdollForce>().startingVelocity = velocityDamage;
            }
            Destroy(gameObject);
        }
    }

    public void CopyTransformsRecurse(Transform src, GameObject dst)
    {
        dst.transform.position = src.position;
        dst.transform.rotation = src.rotation;
        // Children are looked up by name under src, so bones with matching names take on the live
        // pose and any others are skipped.
        foreach (Transform child in dst.transform)
        {
            Transform source = src.Find(child.name);
            if (source)
            {
                CopyTransformsRecurse(source, child.gameObject);
            }
        }
    }
}
