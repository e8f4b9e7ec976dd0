/*
 * Checks aiming and shooting. Drags and taps in the screen's touch zones turn, walk and zoom the
 * player, and Host.Seen gives the deer's angle from the view. Bullets are either fired with
 * Play.Shoot or spawned from the gun's bullet prefab three units beside a body part, so a hit does
 * not depend on aim. Damage is also applied straight to a deer to test the hit animation and the
 * dead-body swap, and the log shows the pitch of each shell clink.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests
{
	/// <summary>
	/// The tap at (0.2, 0.3) begins play.
	/// </summary>
	static void StartHunt(int level)
	{
		Play.Start(level);
		Play.Tap(0.2f, 0.3f);
	}

	[Fact]
	public void TouchZonesAimMoveAndZoom()
	{
		StartHunt(2);
		Transform player = GameObject.Find("Player").transform;
		var deer = Play.Find<Enemy>("Deer0");
		// The deer is stopped, so its angle from the view depends on the drags alone.
		deer.enabled = false;
		Play.Face(deer.transform.position);
		// A leftward drag of 0.1 screen widths leaves the deer 5° right; 0.3 the other way then
		// makes it 5 − 15 = 10° left, so each tenth of the width turns 5°.
		Program.Drag(0.7f, 0.4f, 0.6f, 0.4f);
		Assert.StartsWith("Deer0: 5.0° right, 0.7° down, ", Host.Seen().First(s => s.StartsWith("Deer0")));
		Program.Drag(0.6f, 0.4f, 0.9f, 0.4f);
		Assert.StartsWith("Deer0: 10.0° left, 0.7° down, ", Host.Seen().First(s => s.StartsWith("Deer0")));
		Vector3 before = player.position;
		// A drag from y 0.9 to 0.7 in the lower-left zone walks 0.5 to 0.6 units along the facing
		// direction.
		Program.Drag(0.15f, 0.9f, 0.15f, 0.7f);
		Assert.InRange(Vector3.Dot(player.position - before, player.forward), 0.5f, 0.6f);

		Camera camera = Play.Find<FPSInputController>("Player").NormalCamera;
		// The tap at (0.75, 0.85) toggles zoom: the field of view is 20 zoomed in and 60 back out.
		Play.Tap(0.75f, 0.85f);
		Assert.True(GameObject.Find("Gun").GetComponent<Gun>().Zooming);
		Assert.Equal(20f, camera.fieldOfView);
		Assert.True(Play.Drew("CrosshairZoom"));
		// Five frames with the slider axis at 1 narrow the zoomed view from 20 to 15; the axis is
		// then reset so it does no more.
		Host.SetAxis("Slider Value", 1f);
		Play.Wait(5 * Play.Step);
		Host.SetAxis("Slider Value", 0f);
		Assert.Equal(15f, camera.fieldOfView);
		Play.Tap(0.75f, 0.85f);
		Assert.False(Play.Drew("CrosshairZoom"));
		Assert.Equal(60f, camera.fieldOfView);
	}

	[Fact]
	public void ABulletKillsTheDeerItHitsAndEveryKillCounts()
	{
		// Level 4 starts with 8 deer to kill, so one kill leaves 7, and each kill adds 100 to the
		// score.
		StartHunt(4);
		var game = Play.Find<GamePlayScript>("GamePlayObject");
		var deer = Play.Kill("Deer0");
		Assert.True(deer.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(7, game.currentDeerToKill);
		Assert.Equal(1, Score.kills);
		Assert.Equal(1, Status5.died);
		Assert.Equal(100, Score.score);

		// A second shot at the dead deer changes neither count, and its body is gone within 30
		// seconds.
		Play.Face(deer.transform.position);
		Play.Shoot();
		Play.Settle();
		Assert.Equal(1, Score.kills);
		Assert.Equal(7, game.currentDeerToKill);
		Assert.True(Play.Until(() => !GameObject.Find("Deer0"), 30f));

		// Each target is stopped and shot from three units to its side, so the head and leg hits
		// must kill just as the body hit did.
		GameObject bullet = ((Gun)Object.FindObjectOfType(typeof(Gun))).Bullet;
		foreach (string part in new[] { "Head", "Leg" })
		{
			var target = Play.Find<StatusSniper>(part == "Head" ? "Deer1" : "Deer2");
			Transform hitPart = target.transform.Find(part);
			target.GetComponent<Enemy>().enabled = false;
			Vector3 from = hitPart.position + new Vector3(3f, 0f, 0f);
			Object.Instantiate(bullet, from, Quaternion.LookRotation(hitPart.position - from));
			Assert.True(Play.Until(() => target.isDead, 1f));
		}
		Assert.Equal(3, Score.kills);
		Assert.Equal(300, Score.score);

		var tough = Play.Find<StatusSniper>("Deer3");
		// With hp 200 the first head hit leaves the deer alive and the second kills it, so one
		// head hit deals at least 100 and less than 200.
		tough.hp = 200;
		tough.GetComponent<Enemy>().enabled = false;
		Transform head = tough.transform.Find("Head");
		foreach (bool killed in new[] { false, true })
		{
			Vector3 side = head.position + new Vector3(3f, 0f, 0f);
			Object.Instantiate(bullet, side, Quaternion.LookRotation(head.position - side));
			Play.Wait(0.5f);
			Assert.Equal(killed, tough.isDead);
		}
		Assert.Equal(4, Score.kills);
	}

	[Fact]
	public void DamageUnderHpPlaysTheHitAndTheKillingBlowSwapsInADeadBody()
	{
		Play.Start(1);
		var deer = Play.Find<StatusSniper>("Deer0");
		// Level 1 without the tap; ApplyDamage is called directly, 50 at a time.
		deer.ApplyDamage(50, Vector3.zero);
		Assert.True(deer.GetComponent<Animation>().IsPlaying("soldierHitRight"));
		Assert.False(deer.isDead);
		// A minimal dead body with a Head child, no gravity and RagdollForce, made a prefab for
		// the deer's deadbody list.
		var body = new GameObject("DeadDeer");
		new GameObject("Head").transform.parent = body.transform;
		body.AddComponent<Rigidbody>().useGravity = false;
		body.AddComponent<RagdollForce>();
		deer.deadbody = new[] { Host.Prefab(body) };
		Vector3 head = deer.transform.Find("Head").position;
		// The killing blow places the body's Head where the deer's was, within 0.001; after 0.1
		// seconds the deer is gone and the body moves at the blow's (0, 0, 5). Direct damage adds
		// no kill.
		deer.ApplyDamage(50, new Vector3(0f, 0f, 5f));
		Assert.InRange(Vector3.Distance(head, GameObject.Find("DeadDeer(Clone)").transform.Find("Head").position), 0f, 0.001f);
		Play.Wait(0.1f);
		Assert.Null(GameObject.Find("Deer0"));
		Assert.Equal(new Vector3(0f, 0f, 5f), GameObject.Find("DeadDeer(Clone)").GetComponent<Rigidbody>().velocity);
		Assert.Equal(0, Score.kills);

		var other = Play.Find<StatusSniper>("Deer1");
		// The same 100 damage to Deer1, whose deadbody list is left as it was, leaves it in place.
		other.ApplyDamage(100, Vector3.zero);
		Play.Wait(0.1f);
		Assert.NotNull(GameObject.Find("Deer1"));
	}

	[Fact]
	public void SpentShellsClinkAtTheTimeScalesPitchAndSpark()
	{
		StartHunt(2);
		// Aimed lower by a drag, one shot's shell clinks once at pitch 1, and its spark lasts less
		// than 4.5 seconds.
		Program.Drag(0.6f, 0.4f, 0.6f, 0.6f);
		Play.Shoot();
		Play.Wait(1.5f);
		Assert.Single(Host.Log, "Audio: Shell(Clone) plays clink at pitch 1");
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Play.Wait(3f);
		Assert.Null(GameObject.Find("Spark(Clone)"));

		// At time scale 0.4 the next clink is logged at pitch 0.5; the log is not cleared, so each
		// pitch must appear exactly once.
		Time.timeScale = 0.4f;
		Play.Shoot();
		Play.Wait(4f);
		Assert.Single(Host.Log, "Audio: Shell(Clone) plays clink at pitch 0.5");
		Assert.Single(Host.Log, "Audio: Shell(Clone) plays clink at pitch 1");
	}
}
