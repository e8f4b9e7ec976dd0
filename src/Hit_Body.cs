/*
 * Applies fixed damage to the hit root's StatusSniper, then plays impact audio.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		if(RootObject.GetComponent<StatusSniper>())
		{
     
      // Integer Random.Range excludes its maximum, giving 0 or 1.
      RootObject.GetComponent<StatusSniper>().ApplyDamage(100,bullet.transform.forward * bullet.HitForce,Random.Range(0,2));
		}
		
		AddAudio(hit.point);
		
		base.OnHit(hit, bullet);
	}
}
