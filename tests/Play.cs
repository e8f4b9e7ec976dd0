using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as a player would: frames, clicks, keys.</summary>
static class Play
{
	public const float Step = 1f / 60f;

	/// <summary>
	/// A fresh install, the game's statics as at launch: the menu runs a frame (storing its ad
	/// table), then the level loads.
	/// </summary>
	public static void Start(int level, Action<int> builder = null)
	{
		PlayerPrefs.DeleteAll();
		Menucomplete.isQuit = false;
		Status5.died = 0;
		FPSInputController.attack = false;
		Host.Start(builder ?? Scenes.Build, 0);
		Host.Frame(Step);
		if (level == 0) return;
		Application.LoadLevel(level);
		Host.Frame(Step);
		Host.Frame(Step);
	}

	public static void Wait(float seconds) { Host.Run(seconds, Step); }

	public static void Key(KeyCode key) { Host.Press(key); Host.Frame(Step); Host.Frame(Step); }

	public static void Tap(float x, float y) { Host.Click(x, y); Host.Frame(Step); Host.Frame(Step); }

	/// <summary>Turns the player to face a point, as an aim drag would.</summary>
	public static void Face(Vector3 point)
	{
		Transform player = GameObject.Find("Player").transform;
		Vector3 to = point - player.position;
		player.rotation = Quaternion.LookRotation(new Vector3(to.x, 0f, to.z));
	}

	public static void Shoot() { Tap(0.91f, 0.85f); }

	/// <summary>Waits until bullet time, if any, is over.</summary>
	public static void Settle()
	{
		Assert.True(Until(() => Time.timeScale == 1f && !GameObject.FindWithTag("Player_Bullet_Camera"), 30f));
	}

	/// <summary>Shoots an animal from the shoot zone and waits for it to die and for bullet time to end.</summary>
	public static StatusSniper Kill(string name)
	{
		var animal = Find<StatusSniper>(name);
		Face(animal.transform.position);
		Shoot();
		Assert.True(Until(() => animal.isDead, 30f));
		Settle();
		return animal;
	}

	public static Host.Drawn[] Buttons(string style)
	{
		return Host.LastGUI.Where(d => d.kind == "button" && d.style == style).ToArray();
	}

	/// <summary>Clicks the centre of the nth button drawn with the style in the last GUI pass.</summary>
	public static void Click(string style, int nth = 0)
	{
		Rect r = Buttons(style)[nth].rect;
		Tap((r.x + r.width / 2) / Screen.width, (r.y + r.height / 2) / Screen.height);
	}

	public static bool Drew(string texture) { return Host.LastGUI.Any(d => d.texture == texture); }

	public static bool Said(string text) { return Host.LastGUI.Any(d => d.text == text); }

	public static bool Logged(string line) { return Host.Log.Contains(line); }

	public static T Find<T>(string objectName) where T : class { return GameObject.Find(objectName).GetComponent<T>(); }

	/// <summary>Runs frames until the condition holds or the seconds run out.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition() && DateTime.Now < end) Host.Frame(Step);
		return condition();
	}
}

/// <summary>A one-shot HTTP server on 127.0.0.1 answering every request with the same reply.</summary>
sealed class Server : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	public string Request = string.Empty;
	public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/ads"; } }

	public Server(string status, string body)
	{
		listener.Start();
		Task.Run(async () =>
		{
			try
			{
				while (true)
				{
					using TcpClient client = await listener.AcceptTcpClientAsync();
					NetworkStream stream = client.GetStream();
					var buffer = new byte[8192];
					int n = 0;
					do n += await stream.ReadAsync(buffer, n, buffer.Length - n);
					while (!Complete(Encoding.ASCII.GetString(buffer, 0, n)));
					Request = Encoding.ASCII.GetString(buffer, 0, n);
					byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
					await stream.WriteAsync(reply, 0, reply.Length);
				}
			}
			catch (Exception) { }
		});
	}

	static bool Complete(string request)
	{
		int end = request.IndexOf("\r\n\r\n");
		if (end < 0) return false;
		var length = System.Text.RegularExpressions.Regex.Match(request, "Content-Length: (\\d+)");
		return !length.Success || request.Length - end - 4 >= int.Parse(length.Groups[1].Value);
	}

	public void Dispose() { listener.Stop(); }
}
