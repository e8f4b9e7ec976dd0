using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingTests
{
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
		Program.Drag(0.6f, 0.4f, 0.8f, 0.4f);
		Assert.InRange(player.forward.x, 0.3f, 0.4f);
		Vector3 before = player.position;
		Program.Drag(0.15f, 0.8f, 0.15f, 0.7f);
		Assert.InRange(Vector3.Dot(player.position - before, player.forward), 0.3f, 0.6f);

		Camera camera = Play.Find<FPSInputController>("Player").NormalCamera;
		Play.Tap(0.75f, 0.85f);
		Assert.True(GameObject.Find("Gun").GetComponent<Gun>().Zooming);
		Assert.Equal(20f, camera.fieldOfView);
		Assert.True(Play.Drew("CrosshairZoom"));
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
		StartHunt(2);
		var game = Play.Find<GamePlayScript>("GamePlayObject");
		var deer = Play.Find<StatusSniper>("Deer0");
		deer.GetComponent<Enemy>().enabled = false;
		Play.Face(deer.transform.position);
		Play.Shoot();
		Assert.True(Play.Until(() => deer.isDead, 30f));
		Assert.True(deer.GetComponent<Animation>().IsPlaying("death"));
		Play.Settle();
		Assert.Equal(2, game.currentDeerToKill);
		Assert.Equal(1, Score.kills);
		Assert.Equal(1, Status5.died);
		Assert.Equal(100, Score.score);

		Play.Face(deer.transform.position);
		Play.Shoot();
		Play.Settle();
		Assert.Equal(1, Score.kills);
		Assert.Equal(2, game.currentDeerToKill);
		Assert.True(Play.Until(() => !GameObject.Find("Deer0"), 30f));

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
		Play.Wait(2.1f);
		Assert.True(Play.Drew("LevelClearTex"));
		Play.Click("36");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelSel3"));
	}

	[Fact]
	public void DamageUnderHpPlaysTheHitAndTheKillingBlowSwapsInADeadBody()
	{
		Play.Start(2);
		var deer = Play.Find<StatusSniper>("Deer0");
		deer.ApplyDamage(50, Vector3.zero);
		Assert.True(deer.GetComponent<Animation>().IsPlaying("soldierHitRight"));
		Assert.False(deer.isDead);
		var body = Host.Prefab(new GameObject("DeadDeer"));
		body.AddComponent<Rigidbody>().useGravity = false;
		body.AddComponent<RagdollForce>().startingVelocity = new Vector3(0f, 0f, 5f);
		deer.deadbody = new[] { body };
		deer.ApplyDamage(50, Vector3.zero);
		Play.Wait(0.1f);
		Assert.Null(GameObject.Find("Deer0"));
		Assert.Equal(new Vector3(0f, 0f, 5f), GameObject.Find("DeadDeer(Clone)").GetComponent<Rigidbody>().velocity);
		Assert.Equal(0, Score.kills);

		var other = Play.Find<StatusSniper>("Deer1");
		other.ApplyDamage(100, Vector3.zero);
		Play.Wait(0.1f);
		Assert.NotNull(GameObject.Find("Deer1"));
	}

	[Fact]
	public void SpentShellsClinkAtTheTimeScalesPitchAndSpark()
	{
		StartHunt(2);
		Program.Drag(0.6f, 0.4f, 0.6f, 0.6f);
		Play.Shoot();
		Play.Wait(1.5f);
		Assert.Contains("Audio: Shell(Clone) plays clink at pitch 1", Host.Log);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Play.Wait(3f);
		Assert.Null(GameObject.Find("Spark(Clone)"));

		Time.timeScale = 0.4f;
		Play.Shoot();
		Play.Wait(4f);
		Assert.Contains("Audio: Shell(Clone) plays clink at pitch 0.5", Host.Log);
	}
}
