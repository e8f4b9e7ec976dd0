// Replacement for the sniper kit, outside code that can't be had here: the player's controller,
// the gun and its handle, touch zones, bullets and what they hit. Written from the game's calls.
using UnityEngine;

/// <summary>Turns, walks and jumps the player; its camera is the first in its children.</summary>
public class FPSController : MonoBehaviour
{
	public float AimSensitivity = 10f;
	public float WalkSpeed = 3f;
	public float JumpSpeed = 4f;
	private float pitch;
	private float sway;
	private float height;
	private float groundY;
	private float verticalSpeed;

	void Start()
	{
		groundY = transform.position.y;
	}

	void Update()
	{
		if (height > 0f || verticalSpeed > 0f)
		{
			verticalSpeed += Physics.gravity.y * Time.deltaTime;
			height = Mathf.Clamp(height + verticalSpeed * Time.deltaTime, 0f, 100f);
			if (height == 0f) verticalSpeed = 0f;
			transform.position = new Vector3(transform.position.x, groundY + height, transform.position.z);
		}
	}

	public void Aim(Vector2 delta)
	{
		transform.rotation = Quaternion.AngleAxis(delta.x * AimSensitivity, Vector3.up) * transform.rotation;
		pitch = Mathf.Clamp(pitch + delta.y * AimSensitivity, -80f, 80f);
		Camera camera = GetComponentInChildren<Camera>();
		float t = Time.time * 2f;
		camera.transform.localRotation = Quaternion.Euler(pitch + Mathf.Sin(t) * sway, Mathf.Cos(t) * sway, 0f);
	}

	public void Move(Vector3 direction)
	{
		if (direction.magnitude > 1f) direction = direction.normalized;
		transform.position = transform.position + transform.rotation * direction * WalkSpeed * Time.deltaTime;
	}

	public void Jump(bool jump)
	{
		if (jump && height == 0f && verticalSpeed == 0f) verticalSpeed = JumpSpeed;
	}

	public void Holdbreath(float amount)
	{
		sway = amount;
	}
}

/// <summary>Fires and zooms the player's gun through the player's camera.</summary>
public class GunHanddle : MonoBehaviour
{
	public float NormalFOV = 60f;
	public float ZoomFOV = 20f;
	public float ZoomMin = 5f;
	public float ZoomMax = 40f;
	public float ZoomStep = 1f;

	public void Shoot()
	{
		GetComponentInChildren<Gun>().Shoot();
	}

	public void Zoom()
	{
		Gun gun = GetComponentInChildren<Gun>();
		gun.Zooming = !gun.Zooming;
		GetComponentInChildren<Camera>().fieldOfView = gun.Zooming ? ZoomFOV : NormalFOV;
	}

	public void ZoomAdjust(int step)
	{
		ZoomFOV = Mathf.Clamp(ZoomFOV - step * ZoomStep, ZoomMin, ZoomMax);
		if (GetComponentInChildren<Gun>().Zooming) GetComponentInChildren<Camera>().fieldOfView = ZoomFOV;
	}
}

/// <summary>
/// Fires from its own position along its forward, and ejects a shell. When its aim falls on a part
/// that bullets hit, it fires its bullet-time prefab and hands it the hit (SetDistance).
/// </summary>
public class Gun : MonoBehaviour
{
	public bool Zooming;
	public GameObject Bullet;
	public GameObject BulletTime;
	public GameObject Shell;
	public float ShellSpeed = 2f;

	public void Shoot()
	{
		RaycastHit hit;
		if (BulletTime && Physics.Raycast(transform.position, transform.forward, out hit, 1000f) && hit.collider.GetComponent<AS_BulletHiter>() != null)
		{
			GameObject bullet = (GameObject)Instantiate(BulletTime, transform.position, transform.rotation);
			bullet.SendMessage("SetDistance", hit);
		}
		else
		{
			Instantiate(Bullet, transform.position, transform.rotation);
		}
		if (Shell)
		{
			Vector3 right = transform.rotation * new Vector3(1f, 0f, 0f);
			GameObject shell = (GameObject)Instantiate(Shell, transform.position + right * 0.1f, transform.rotation);
			shell.GetComponent<Rigidbody>().velocity = (right + Vector3.up) * ShellSpeed;
		}
	}
}

/// <summary>
/// A touch zone: a rect in GUI coordinates and its texture. The mouse stands for the finger.
/// </summary>
public class TouchScreenVal : MonoBehaviour
{
	public Rect AreaTouch;
	public Texture2D Texture;
	private int frame = -1;
	private bool held, pressed, released;
	private Vector2 start, previous, current;

	private void Refresh()
	{
		if (frame == Time.frameCount) return;
		frame = Time.frameCount;
		previous = current;
		current = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		pressed = released = false;
		Vector2 gui = new Vector2(current.x, Screen.height - current.y);
		if (Input.GetMouseButtonDown(0) && AreaTouch.Contains(gui))
		{
			held = pressed = true;
			start = previous = current;
		}
		else if (held && !Input.GetMouseButton(0))
		{
			held = false;
			released = true;
		}
	}

	void Update() { Refresh(); }

	public bool OnTouchPress() { Refresh(); return pressed; }

	public bool OnTouchRelease() { Refresh(); return released; }

	/// <summary>From the press point to the pointer while held, in pixels, y up; a unit vector when normalized.</summary>
	public Vector2 OnTouchDirection(bool normalize)
	{
		Refresh();
		Vector2 d = held ? current - start : Vector2.zero;
		return normalize ? d.normalized : d;
	}

	/// <summary>The pointer's movement since the last frame while held, in pixels, y up; a unit vector when normalized.</summary>
	public Vector2 OnDragDirection(bool normalize)
	{
		Refresh();
		Vector2 d = held ? current - previous : Vector2.zero;
		return normalize ? d.normalized : d;
	}

	public void Draw()
	{
		GUI.DrawTexture(AreaTouch, Texture);
	}
}

/// <summary>Flies along its forward through its Rigidbody and hands its first hit to the hitters there.</summary>
public class AS_Bullet : MonoBehaviour
{
	public float HitForce;
	public float Speed = 600f;
	public float LifeTime = 3f;
	private Vector3 previous;
	private bool hasHit;

	void Start()
	{
		rigidbody.useGravity = false;
		rigidbody.velocity = transform.forward * Speed;
		previous = transform.position;
		// A lifetime of 0 keeps the bullet until something else removes it.
		if (LifeTime > 0f) Destroy(gameObject, LifeTime);
	}

	void Update()
	{
		Vector3 step = transform.position - previous;
		RaycastHit hit;
		if (!hasHit && step.magnitude > 0f && Physics.Raycast(previous, step, out hit, step.magnitude))
		{
			hasHit = true;
			foreach (AS_BulletHiter hiter in hit.collider.gameObject.GetComponents<AS_BulletHiter>())
				hiter.OnHit(hit, this);
		}
		previous = transform.position;
	}
}

/// <summary>A part that bullets hit: plays its sound and pushes what was hit.</summary>
public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public AudioClip Sound;

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		if (hit.rigidbody) hit.rigidbody.AddForce(bullet.transform.forward * bullet.HitForce);
	}

	public void AddAudio(Vector3 point)
	{
		if (Sound) AudioSource.PlayClipAtPoint(Sound, point);
	}
}

public class AS_ActionCamera : MonoBehaviour { }

public class AS_RagdollReplace : MonoBehaviour { }
