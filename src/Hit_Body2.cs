using UnityEngine;

public class Hit_Body2 : AS_BulletHiter {
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
    Debug.Log("Something missing here");
		// This part only plays the impact sound and never applies damage.
		AddAudio(hit.point);
		
		base.OnHit(hit, bullet);
	}
}
