// Stand-in for the Unity engine: audio, animation, camera and navigation components. Nothing is
// heard or rendered; what plays is written to the host's log.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Host.Print("Audio: " + (clip ? clip.name : "nothing") + " plays at " + position);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Host.Print("Audio: " + gameObject.name + " plays " + (clip ? clip.name : "nothing") + " at pitch " + pitch.ToString("0.###"));
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>
		/// The clip is dropped and only its name is kept, unlike Unity, which stores the clip.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState found = states.Find(s => s.name == animation);
			if (found == null) return false;
			foreach (AnimationState s in states) s.enabled = s == found;
			return true;
		}

		/// <summary>
		/// Switches at once and ignores fadeLength, where Unity blends over that time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public bool IsPlaying(string animation) { return states.Exists(s => s.name == animation && s.enabled); }

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	/// <summary>No nav mesh is built: an enabled agent walks straight to its destination.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal static void Step()
		{
			foreach (GameObject go in Engine.objects.ToList())
			{
				NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
				if (agent == null || !agent.enabled || !agent.destination.HasValue || !go.activeInHierarchy) continue;
				Vector3 to = agent.destination.Value - go.transform.position;
				to.y = 0f;
				if (to.magnitude > 0.01f) go.transform.rotation = Quaternion.LookRotation(to);
				go.transform.position = Vector3.MoveTowards(go.transform.position, go.transform.position + to, agent.speed * Time.deltaTime);
			}
		}
	}
}
