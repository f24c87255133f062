// Stand-in for the Unity player's frame loop, driven by the host (example/): levels in build order,
// level loading, the mouse, keys and OnGUI, Invoke and coroutines on scaled time, and PlayerPrefs'
// storage. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 0.02f, time;
		public static List<(string name, Action build)> levels = new List<(string, Action)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string what, Rect rect)> drawn = new List<(string, Rect)>();
		public static Dictionary<string, string> prefs;
		public static string prefsFile;
		public static int level = -1, next = -1;
		// In screen pixels from the top-left; click and key last one frame.
		public static Vector2 mouse;
		public static bool click, quit;
		public static KeyCode? key;
		internal static List<(MonoBehaviour script, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		internal static AsyncOperation async;
		static GUITexture over;

		internal static int Index(string name) => levels.FindIndex(l => string.Equals(l.name, name, StringComparison.OrdinalIgnoreCase));

		// Reads the PlayerPrefs file, if any, and loads level 0.
		public static void Start(int width, int height, string prefsFile)
		{
			Screen.width = width;
			Screen.height = height;
			Engine.prefsFile = prefsFile;
			prefs = File.Exists(prefsFile) ? File.ReadAllLines(prefsFile).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			quit = false;
			Application.LoadLevel(0);
			Frame();
		}

		// The GUITexture's rect on screen, from the bottom-left.
		public static Rect ScreenRect(GUITexture texture)
		{
			var position = texture.transform.position;
			var inset = texture.pixelInset;
			return new Rect(position.x * Screen.width + inset.x, position.y * Screen.height + inset.y, inset.width, inset.height);
		}

		public static void Frame()
		{
			if (next >= 0)
			{
				objects.Clear();
				invokes.Clear();
				routines.Clear();
				async = null;
				over = null;
				level = next;
				next = -1;
				levels[level].build();
				// In this stub, Awake reaches scripts on inactive objects as well. Unity holds
				// Awake back until the object is first activated.
				foreach (var script in Scripts(false))
					script.Call("Awake");
			}
			var point = new Vector2(mouse.x, Screen.height - mouse.y);
			var hit = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUITexture>())
				.Where(t => t != null && t.enabled && ScreenRect(t).Contains(point)).OrderBy(t => t.transform.position.z).LastOrDefault();
			if (hit != over)
			{
				over?.gameObject.SendMessage("OnMouseExit");
				hit?.gameObject.SendMessage("OnMouseEnter");
				over = hit;
			}
			if (click && over != null)
			{
				// A click sends OnMouseDown and OnMouseUp in the same frame here. Unity sends them
				// on the frames the mouse button goes down and comes up.
				over.gameObject.SendMessage("OnMouseDown");
				over.gameObject.SendMessage("OnMouseUp");
			}
			foreach (var script in Scripts(true).Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (var script in Scripts(true))
				script.Call("Update");
			if (async != null && (async.progress += 0.25f) >= 1)
			{
				async.isDone = true;
				next = async.level;
			}
			foreach (var due in invokes.Where(i => i.time <= time).ToList())
			{
				invokes.Remove(due);
				due.script.Call(due.methodName);
			}
			foreach (var routine in routines.ToList())
				if (!(routine.Current is AsyncOperation operation && !operation.isDone) && !routine.MoveNext())
					routines.Remove(routine);
			drawn.Clear();
			foreach (var script in Scripts(true))
				script.Call("OnGUI");
			time += step * Time.timeScale;
			key = null;
			click = false;
		}

		static List<MonoBehaviour> Scripts(bool active) => objects.Where(o => !active || o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => !active || s.enabled).ToList();
	}
}
