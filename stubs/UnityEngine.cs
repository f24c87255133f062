// Stand-in for the Unity engine (UnityEngine.dll): only the types and members that the scripts in
// src/ call, in plain C#. There is no renderer, sound or device behind them: what would leave the
// game (a browser, quitting, the activity indicator) prints one line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}

		// Runs to the first yield at once; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.routines.Add(routine);
		}

		// Lifecycle and message methods are found by name, private ones too, as Unity does.
		internal void Call(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localScale;
		public Transform parent;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here, unlike Unity, which sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (var required in type.GetCustomAttributes<RequireComponent>())
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			// Unlike Unity, adding a script does not run its Awake at once. This stub's frame loop
			// calls Awake only when a level is built.
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName)
		{
			// A method name that no script has is passed over silently here. By default, Unity's
			// SendMessage logs an error when nothing receives the message.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed step rather than the real frame time Unity reports, so a run gives the
		/// same result every time.
		/// </summary>
		public static float deltaTime => Engine.step * timeScale;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition => Engine.mouse;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawn.Add((image.name, position));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add(("button " + style.name, position));
			return Engine.click && position.Contains(Engine.mouse);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class PlayerPrefs
	{
		public static string GetString(string key) => Engine.prefs.GetValueOrDefault(key, "");

		public static void SetString(string key, string value)
		{
			Engine.prefs[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value.ToString();
		}

		public static void Save()
		{
			if (Engine.prefsFile != null)
				File.WriteAllLines(Engine.prefsFile, Engine.prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.level;
		public static string loadedLevelName => Engine.levels[Engine.level].name;

		public static void LoadLevel(int index)
		{
			Engine.next = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.Index(name));
		}

		public static AsyncOperation LoadLevelAsync(string name) => Engine.async = new AsyncOperation { level = Engine.Index(name) };

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 960, height = 640, sleepTimeout;
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
		{
			style = value;
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("StartActivityIndicator " + style);
		}
	}

	public static class Debug
	{
		// Unity's player log; here standard error.
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount;
	}
}
