using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene from the game's own components, as the Unity player loads them: scene 0 is
/// the main menu, scenes 1 to 10 are the levels. Textures are blank placeholders named after the
/// fields they fill.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Animals per level, indexed by level - 1. Level 1 has only deer. Later levels count two
	/// guards in the total, so level 2's 3 is one deer and two guards.
	/// </summary>
	public static readonly int[] LevelDeer = { 2, 3, 4, 8, 10, 12, 14, 16, 18, 20 };

	static GUISkin skin;

	/// <summary>
	/// Level 0 builds the menu and 1 to 10 a level. Any other level ends in an exception, at the
	/// latest when LevelDeer[level - 1] is read.
	/// </summary>
	public static void Build(int level)
	{
		// Made anew on each Build, before any Fill hands it to GUISkin fields. All 40 custom
		// styles are non-null and named "0" to "39".
		skin = new GUISkin { name = "Skin", customStyles = new GUIStyle[40] };
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle { name = i.ToString() };
		if (level == 0) BuildMenu();
		else BuildLevel(level);
	}

	/// <summary>Sets every unset public texture and skin field of a script, as the inspector does.</summary>
	public static T Fill<T>(T script) where T : Component
	{
		// GetType gives the runtime type, so a component passed in typed as MonoBehaviour still
		// has its own public fields filled.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Values already set are kept, so a field assigned before Fill wins. Field types must
			// match exactly, so a field typed as a subclass of Texture2D or GUISkin stays null.
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
			else if (f.FieldType == typeof(GUISkin)) f.SetValue(script, skin);
		}
		return script;
	}

	static T Add<T>(string objectName) where T : Component
	{
		return Fill(new GameObject(objectName).AddComponent<T>());
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	static TouchScreenVal Zone(GameObject player, string name, float x, float y, float width, float height)
	{
		// Each zone is a separate TouchScreenVal on the player. The four are told apart only by
		// the references FPSInputController holds.
		var zone = player.AddComponent<TouchScreenVal>();
		// Fractions of the screen become pixels once, here. On a 1280 by 720 screen, touchMove (0,
		// 0.6, 0.3, 0.4) is Rect(0, 432, 384, 288).
		zone.AreaTouch = new Rect(x * Screen.width, y * Screen.height, width * Screen.width, height * Screen.height);
		zone.Texture = new Texture2D { name = name };
		return zone;
	}

	/// <summary>The bullet-time bullet: it flies slower, lives until its camera removes it, and carries that camera.</summary>
	static GameObject BulletTime()
	{
		var bullet = Host.Prefab(new GameObject("BulletTime"));
		bullet.AddComponent<Rigidbody>();
		var flight = bullet.AddComponent<AS_Bullet>();
		flight.HitForce = 50f;
		flight.Speed = 100f;
		flight.LifeTime = 0f;
		var bulletTime = bullet.AddComponent<ActionCamBullet>();
		bulletTime.styleCam = Host.Prefab(new GameObject("StyleCam"));
		bulletTime.styleCam.AddComponent<Camera>();
		bulletTime.styleCam.AddComponent<CameraShake>();
		bulletTime.bulletSpark = Host.Prefab(new GameObject("BulletSpark"));
		bulletTime.hitEffect = Host.Prefab(new GameObject("HitEffect"));
		bulletTime.hitSpark = Host.Prefab(new GameObject("HitSpark"));
		bulletTime.bulletTimeFX = new AudioClip { name = "bulletTimeFX" };
		bulletTime.bulletHitFX = new AudioClip { name = "bulletHitFX" };
		Child(bullet, "Player Bullet M24 Gun", Vector3.zero).AddComponent<AudioSource>();
		var camera = Child(bullet, "ActionCam", new Vector3(0.5f, 0.3f, -1.5f));
		camera.tag = "Player_Bullet_Camera";
		camera.AddComponent<ActionCam>();
		camera.AddComponent<Camera>();
		return bullet;
	}

	static void Part<T>(GameObject deer, string name, Vector3 center, Vector3 size) where T : AS_BulletHiter
	{
		GameObject part = Child(deer, name, center);
		part.AddComponent<BoxCollider>().size = size;
		part.AddComponent<T>().RootObject = deer;
	}

	static void BuildMenu()
	{
		var menuObject = new GameObject("Menu");
		menuObject.AddComponent<AudioSource>();
		// music comes from the AudioSource added just above. play is set after Fill, which never
		// touches GUIStyle fields.
		var menu = Fill(menuObject.AddComponent<Menucomplete>());
		menu.play = new GUIStyle { name = "play" };
		menu.music = menuObject.GetComponent<AudioSource>();

		var buttons = new GameObject("Buttons");
		// Created inactive; DB receives it through buttonsObject.
		buttons.SetActive(false);
		var db = Add<DB>("DB");
		db.DefaultLoad = "1";
		db.DefaultPause = "1";
		db.DefaultGameOver = "1";
		db.DefaultLevelClear = "1";
		db.DefaultReward = "6";
		db.buttonsObject = buttons;

		var ads = Add<AdCallerScript>("AdCallerObject");
		ads.launchAd = true;
		ads.displayBanner = true;
		ads.intendedAdPosition = GoogleMobileAds.Api.AdPosition.Bottom;

		Add<GoogleAnalyticsV3>("GAv3");
		Add<ReportResults>("ReportResults");
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<SoundManagerScript>();
	}

	static void BuildLevel(int level)
	{
		Add<GamePlayScript>("GamePlayObject");

		var player = new GameObject("Player") { tag = "Player" };
		var normalCamera = Child(player, "NormalCamera", new Vector3(0f, 1.6f, 0f)).AddComponent<Camera>();
		var bulletGun = Child(normalCamera.gameObject, "Player Bullet Gun", Vector3.zero);
		bulletGun.tag = "Player_Bullet_Gun";
		bulletGun.AddComponent<AudioListener>();
		// Child of the camera, so it moves and turns with the view.
		var gun = Child(normalCamera.gameObject, "Gun", new Vector3(0.2f, -0.2f, 0.5f)).AddComponent<Gun>();
		gun.Bullet = Host.Prefab(new GameObject("Bullet"));
		gun.Bullet.AddComponent<Rigidbody>();
		gun.Bullet.AddComponent<AS_Bullet>().HitForce = 50f;
		gun.BulletTime = BulletTime();
		gun.Shell = Host.Prefab(new GameObject("Shell"));
		gun.Shell.AddComponent<Rigidbody>();
		gun.Shell.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
		var shell = gun.Shell.AddComponent<ShellDrop>();
		shell.Sounds = new[] { new AudioClip { name = "clink" } };
		shell.ParticleHit = Host.Prefab(new GameObject("Spark"));
		player.AddComponent<GunHanddle>();
		var input = Fill(player.AddComponent<FPSInputController>());
		input.NormalCamera = normalCamera;
		input.touchMove = Zone(player, "touchMove", 0f, 0.6f, 0.3f, 0.4f);
		input.touchAim = Zone(player, "touchAim", 0.45f, 0.2f, 0.55f, 0.5f);
		input.touchShoot = Zone(player, "touchShoot", 0.84f, 0.74f, 0.14f, 0.22f);
		input.touchZoom = Zone(player, "touchZoom", 0.68f, 0.74f, 0.14f, 0.22f);
		var ground = new GameObject("Ground").AddComponent<BoxCollider>();
		ground.center = new Vector3(0f, -0.5f, 0f);
		ground.size = new Vector3(1000f, 1f, 1000f);

		Add<Score>("Score-Script");

		// Level 1 uses TimerClass and ButtonDisable without a suffix, and level n uses the suffix
		// n - 1, so level 3 loads TimerClass2. The named type must be in Assembly-CSharp, or
		// Type.GetType gives null.
		string number = level == 1 ? string.Empty : (level - 1).ToString();
		var gameOverCamera = new GameObject("GameOverCamera");
		gameOverCamera.AddComponent<Camera>();
		var timer = Fill((MonoBehaviour)new GameObject("Timer").AddComponent(Type.GetType("TimerClass" + number + ", Assembly-CSharp")));
		// The timer class is known only by name, so its fields are reached by reflection. Every
		// TimerClass must declare public fields named player and cam.
		timer.GetType().GetField("player").SetValue(timer, player);
		timer.GetType().GetField("cam").SetValue(timer, gameOverCamera);
		var panel = new GameObject("ScorePanel");
		var disable = new GameObject("ButtonDisable").AddComponent(Type.GetType("ButtonDisable" + number + ", Assembly-CSharp"));
		disable.GetType().GetField("ScoreDisable").SetValue(disable, panel);
		// After the timer: AdCallerScript reads the game-over flag that the timer raises in its Update.
		Add<AdCallerScript>("AdCallerObject");

		Add<GoogleAnalyticsV3>("GAv3");
		Add<ReportResults>("ReportResults");
		var sound = new GameObject("Sound");
		sound.AddComponent<AudioListener>();
		sound.AddComponent<SoundManagerScript>();

		var arrow = Add<ArrowDirection>("Arrow");
		arrow.rotationSpeed = 2f;
		// Three objectives at x -50, 0 and 50, all at z 80.
		arrow.target = new Transform[3];
		for (int i = 0; i < arrow.target.Length; i++)
		{
			arrow.target[i] = new GameObject("Objective" + i).transform;
			arrow.target[i].position = new Vector3(50f * (i - 1), 0f, 80f);
		}

		// GamePlayScript counts every animal: level 1 holds its two deer, later levels two guards and deer for the rest.
		int guards = level == 1 ? 0 : 2, deerCount = LevelDeer[level - 1] - guards;
		// Level 5 gives LevelDeer[4] = 10, less 2 guards, so 8 deer. deerCount is never 0 for
		// levels 1 to 10.
		for (int i = 0; i < deerCount; i++)
		{
			// Evenly spaced on a circle of radius 40 round the origin. With 8 deer they stand 45
			// degrees apart, and Deer0 is at (0, 0, 40).
			float angle = i * 2f * (float)Math.PI / deerCount;
			var deer = new GameObject("Deer" + i);
			deer.transform.position = new Vector3(40f * (float)Math.Sin(angle), 0f, 40f * (float)Math.Cos(angle));
			var animation = deer.AddComponent<Animation>();
			foreach (string clip in new[] { "Run", "death", "soldierHitRight" }) animation.AddClip(new AnimationClip { name = clip }, clip);
			deer.AddComponent<BoxCollider>().center = new Vector3(0f, 1.1f, 0f);
			deer.GetComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 1.6f);
			// Gravity off keeps the deer at y 0. Its box spans 0.5 to 1.7 above that, clear of the
			// ground's top at y 0.
			deer.AddComponent<Rigidbody>().useGravity = false;
			// Head and Leg are child boxes without a Rigidbody of their own. RootObject points
			// their hit scripts back at the deer.
			Part<Hit_Body1>(deer, "Head", new Vector3(0f, 1.9f, 0.9f), new Vector3(0.5f, 0.5f, 0.5f));
			Part<Hit_Body2>(deer, "Leg", new Vector3(0f, 0.25f, 0.5f), new Vector3(0.3f, 0.5f, 0.3f));
			var status = deer.AddComponent<StatusSniper>();
			// An empty array, not null; guards get the same.
			status.deadbody = new GameObject[0];
			status.hitAnimationExists = true;
			status.bodyShotCash = 100;
			status.headShotCash = 200;
			deer.AddComponent<Hit_Body>().RootObject = deer;
			var enemy = deer.AddComponent<Enemy>();
			enemy.Myself = deer.transform;
		}

		for (int i = 0; i < guards; i++)
		{
			// Guard0 starts on the left (x -60) and Guard1 on the right (x 60), both at z -60. The
			// first waypoint is the start spot, and the second is 10 units toward the middle.
			float side = i == 0 ? -1f : 1f;
			var guard = new GameObject("Guard" + i);
			guard.transform.position = new Vector3(60f * side, 0f, -60f);
			guard.AddComponent<BoxCollider>().center = new Vector3(0f, 0.9f, 0f);
			guard.GetComponent<BoxCollider>().size = new Vector3(0.8f, 1.8f, 0.8f);
			guard.AddComponent<Rigidbody>().useGravity = false;
			var animation = guard.AddComponent<Animation>();
			foreach (string clip in new[] { "Run", "death", "soldierHitRight" }) animation.AddClip(new AnimationClip { name = clip }, clip);
			guard.AddComponent<StatusSniper>().deadbody = new GameObject[0];
			guard.GetComponent<StatusSniper>().bodyShotCash = 100;
			guard.AddComponent<Hit_Body>().RootObject = guard;
			var patrol = guard.AddComponent<PatrolBehavior>();
			patrol.waypoints = new[] { new GameObject("Guard" + i + "Waypoint0").transform, new GameObject("Guard" + i + "Waypoint1").transform };
			patrol.waypoints[0].position = new Vector3(60f * side, 0f, -60f);
			patrol.waypoints[1].position = new Vector3(50f * side, 0f, -60f);
			guard.AddComponent<NavMeshAgent>();
			var activation = guard.AddComponent<activation_nev>();
			activation.pbehavior = patrol;
			activation.nmesh = guard.AddComponent<NevMesh>();
		}
	}
}
