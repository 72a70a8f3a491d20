// Stand-in for the Unity engine: only what src/ calls and example/ drives; no renderer, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 left => new(-1, 0);
		public static Vector2 right => new(1, 0);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	}

	public struct Quaternion { public static Quaternion identity; }

	public static class Mathf { public static float Round(float f) => MathF.Round(f); }

	public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }

	public class Object
	{
		public string name;

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which applies it to the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.components.AddRange(original.components.Skip(1).Select(c => (Component)c.MemberwiseClone()));
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Removes a GameObject at once and does nothing for a component, unlike Unity, which
		/// destroys either one at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

		public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName, object value) { foreach (var b in components.OfType<MonoBehaviour>()) b.Call(methodName, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new(1, 1, 1);
		public void Translate(Vector3 translation) => position += translation;
		public void Translate(float x, float y, float z) => Translate(new(x, y, z));
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
		/// <summary>
		/// Only a WaitForSeconds yield works here; Unity also accepts null and other yield
		/// instructions, which this cast rejects.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add((this, routine, Time.now + ((WaitForSeconds)routine.Current).seconds));
		}
		public static void print(object message) => Console.WriteLine(message);
		internal object Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public record WaitForSeconds(float seconds);

	public class Material { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material = new(); }
	public class Collider : Component { }
	public class AudioClip : Object { }
	/// <summary>
	/// Only prints the clip name here, while Unity plays the clip from a temporary audio source at
	/// that point.
	/// </summary>
	public class AudioSource : Component { public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name); }

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static List<Touch> touches = new();
		public static int touchCount => touches.Count;
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static Touch GetTouch(int index) => touches[index];
	}

	public record struct Touch(Vector2 position, TouchPhase phase);
	public enum TouchPhase { Stationary }
	/// <summary>
	/// Fixed at 800 pixels here, while Unity reports the real screen or window width.
	/// </summary>
	public static class Screen { public static int width = 800; }

	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, float> Read() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1])) : new();
		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static float GetFloat(string key) => Read().GetValueOrDefault(key);
		public static void SetFloat(string key, float value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static Dictionary<string, Action> scenes = new();
		public static string loadedLevelName;
		public static void LoadLevel(string name)
		{
			if (scenes.ContainsKey(name)) Engine.pending = name;
			else Console.WriteLine($"Scene '{name}' can't be loaded: not in the build settings");
		}
	}

	// Each frame: Start, FixedUpdate every 0.02 s, Update, coroutines, a scene load.
	public static class Engine
	{
		public static List<GameObject> objects = new();
		internal static string pending;
		public static List<(MonoBehaviour owner, IEnumerator routine, double until)> routines = new();
		static double fixedTime;

		static void Send(string message)
		{
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (!b.started) b.Call("Start");
				b.started = true;
				b.Call(message);
			}
		}

		public static void Frame(float seconds)
		{
			var end = Time.now + seconds * Time.timeScale;
			Time.deltaTime = 0.02f;
			while (fixedTime + 0.02 <= end + 1e-9)
			{
				Time.now = fixedTime += 0.02;
				Send("FixedUpdate");
			}
			Time.now = end;
			Time.deltaTime = seconds * Time.timeScale;
			Send("Update");
			foreach (var r in routines.Where(r => r.until <= end).ToArray())
			{
				routines.Remove(r);
				if (objects.Contains(r.owner.gameObject)) r.owner.StartCoroutine(r.routine);
			}
			if (pending == null) return;
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = pending;
			pending = null;
			Application.scenes[Application.loadedLevelName]();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Slider : Component { public float value; }
}
