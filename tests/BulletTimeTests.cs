/*
 * Checks what a shot does with its aim. When the gun's forward ray meets a deer, Play.Shoot starts
 * bullet time: the time scale drops, the bullet freezes short of the target, the action camera
 * turns and the style camera is off, and the deer dies afterwards. When the ray meets nothing,
 * only the plain bullet appears and time runs normally.
 */
using UnityEngine;
using Xunit;

public class BulletTimeTests
{
	[Fact]
	public void AHitShotSlowsTimeStopsTheBulletShortTurnsTheCameraAndKills()
	{
		Play.Start(2);
		Play.Tap(0.2f, 0.3f);
		var deer = Play.Find<StatusSniper>("Deer0");
		Play.Face(deer.transform.position);
		Transform gun = GameObject.Find("Gun").transform;
		RaycastHit aim;
		// The aim raycast, up to 1000 units long, supplies the hit distance that the bullet's
		// stopping point is measured against below.
		Assert.True(Physics.Raycast(gun.position, gun.forward, out aim, 1000f));
		Vector3 from = gun.position;

		Play.Shoot();
		// Bullet time sets the time scale to about 0.067 already, within the two frames of the
		// shot's tap.
		Assert.InRange(Time.timeScale, 0.066f, 0.067f);
		Assert.False(deer.GetComponent<Enemy>().enabled);
		GameObject bullet = GameObject.Find("BulletTime(Clone)");
		// Play.Until counts wall-clock seconds while it steps 1/60-second frames, so the limit of
		// 10 is real time, not game time.
		Assert.True(Play.Until(() => bullet.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll, 10f));
		// The frozen bullet must sit 1.5 to 2.5 units short of the hit point: a hit 40 units out
		// with the bullet 38 from the muzzle gives 2.
		Assert.InRange(aim.distance - Vector3.Distance(from, bullet.transform.position), 1.5f, 2.5f);
		Transform actionCam = GameObject.FindWithTag("Player_Bullet_Camera").transform;
		Quaternion turnedFrom = actionCam.rotation;
		// A tenth of a game second is enough for the action camera to turn by more than one
		// degree.
		Play.Wait(0.1f);
		Assert.True(Quaternion.Angle(turnedFrom, actionCam.rotation) > 1f);
		GameObject style = GameObject.Find("StyleCam(Clone)");
		Assert.False(style.GetComponent<Camera>().enabled);

		Assert.True(Play.Until(() => deer.isDead, 10f));
		Assert.Equal(RigidbodyConstraints.None, bullet.GetComponent<Rigidbody>().constraints);
		Assert.True(style.GetComponent<Camera>().enabled);
		Assert.True(Play.Said("Deer Left: 2"));
		Assert.Equal(1, Score.kills);
		// Two samples taken 0.05 seconds apart must differ, so the style camera keeps moving after
		// the kill while time is still slowed.
		Play.Wait(0.05f);
		Assert.Equal("deadbody", deer.gameObject.tag);
		Vector3 shaken = style.transform.position;
		Play.Wait(0.05f);
		Assert.NotEqual(shaken, style.transform.position);
		Assert.True(Time.timeScale < 1f);

		// A destroyed Unity object tests false, so these checks need both objects gone once Settle
		// has seen normal time and no bullet camera.
		Play.Settle();
		Assert.False(style);
		Assert.False(bullet);
	}

	[Fact]
	public void AShotThatHitsNothingFiresThePlainBulletAndLeavesTimeAlone()
	{
		Play.Start(2);
		Play.Tap(0.2f, 0.3f);
		// Facing far down negative z from 500 units up leaves the gun's ray nothing to meet.
		Play.Face(new Vector3(0f, 0f, -1000f));
		GameObject.Find("Player").transform.position = new Vector3(0f, 500f, 0f);
		Play.Shoot();
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		Assert.Null(GameObject.Find("BulletTime(Clone)"));
		Assert.Equal(1f, Time.timeScale);
	}
}
