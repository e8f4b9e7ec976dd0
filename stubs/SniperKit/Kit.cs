// Replacement for the sniper kit, outside code that can't be had here.
using UnityEngine;

public class FPSController : MonoBehaviour
{
	public void Aim(Vector2 delta) { }
	public void Move(Vector3 direction) { }
	public void Jump(bool jump) { }
	public void Holdbreath(float amount) { }
}

public class GunHanddle : MonoBehaviour
{
	public void Shoot() { }
	public void Zoom() { }
	public void ZoomAdjust(int step) { }
}

public class Gun : MonoBehaviour
{
	public bool Zooming;
}

public class TouchScreenVal : MonoBehaviour
{
	public Vector2 OnDragDirection(bool normalize) { return Vector2.zero; }
	public Vector2 OnTouchDirection(bool normalize) { return Vector2.zero; }
	public bool OnTouchPress() { return false; }
	public bool OnTouchRelease() { return false; }
	public void Draw() { }
}

public class AS_Bullet : MonoBehaviour
{
	public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }
	public void AddAudio(Vector3 point) { }
}

public class AS_ActionCamera : MonoBehaviour { }

public class AS_RagdollReplace : MonoBehaviour { }
