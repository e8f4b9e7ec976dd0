// Stand-in for the Unity engine: immediate-mode GUI. Each call is recorded for the frame, and a
// button answers true when the host's click of that frame falls in its rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUITexture : Behaviour { }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle { name = "button" };
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static int depth;
		internal static List<Host.Drawn> pass = new List<Host.Drawn>();
		internal static List<Host.Drawn> lastPass = new List<Host.Drawn>();

		internal static void BeginFrame()
		{
			lastPass = pass = new List<Host.Drawn>();
			color = Color.white;
			depth = 0;
		}

		internal static void Record(string kind, Rect rect, string text, Texture texture, GUIStyle style)
		{
			pass.Add(new Host.Drawn { kind = kind, rect = rect, text = text, texture = texture ? texture.name : null, style = style != null ? style.name : null });
		}

		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, null, image, null); }

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, null, style); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text, null, style);
			if (Input.click.HasValue && position.Contains(Input.click.Value))
			{
				Input.click = null;
				return true;
			}
			return false;
		}
	}

	public static class GUILayout
	{
		public static bool Button(Texture image)
		{
			GUI.Record("layout button", new Rect(), null, image, GUI.skin.button);
			// Always false in this stub, even when clicked, unlike Unity.
			return false;
		}
	}
}
