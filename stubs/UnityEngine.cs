// A plain stand-in for the Unity engine (a host, not rebuilt here): only the members that the
// scripts call, doing what the engine does with them. The frame loop is in SceneManager.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;

		/// <summary>The first component of type T on an active object, or null.</summary>
		public static T FindObjectOfType<T>() where T : class => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : class =>
			GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		/// <summary>The objects of the loaded scene; SceneManager empties it on a load.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Also finds components of an inactive object, as the engine does.</summary>
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method, public or not, on every component that has it.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToList())
				received |= component.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal bool Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		int coroutinesStopped;

		/// <summary>Calls the method after that many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => SceneManager.After(time, () => Call(methodName));

		/// <summary>Runs the routine to its first yield, then on after each WaitForSeconds in scaled time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			int stopped = coroutinesStopped;
			if (routine.MoveNext())
				SceneManager.After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => { if (stopped == coroutinesStopped) StartCoroutine(routine); });
		}

		/// <summary>Stops the routines that this behaviour started, so they run no further.</summary>
		public void StopAllCoroutines() => coroutinesStopped++;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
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

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public class Transform : Component
	{
		public Vector3 position;

		/// <summary>Turns the position round the point, about the axis, by the angle in degrees.</summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			System.Numerics.Quaternion turn = System.Numerics.Quaternion.CreateFromAxisAngle(
				System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z)), angle * MathF.PI / 180);
			Vector3 offset = position - point;
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(offset.x, offset.y, offset.z), turn);
			position = point + new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public class Collider : Component
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		/// <summary>The name of the clip playing, or null.</summary>
		public string playing;

		public void Play(string animation) => playing = animation;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void SetString(string key, string value) => values[key] = value;

		public static void DeleteAll() => values.Clear();

		/// <summary>For the host: every key set so far, as key=value.</summary>
		public static string List() => string.Join(" ", values.Select(pair => pair.Key + "=" + pair.Value));
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's step times the time scale, set by the frame loop.</summary>
		public static float deltaTime;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static bool isLoadingLevel => SceneManager.loading >= 0;

		/// <summary>The last address OpenURL was given.</summary>
		public static string openedURL { get; private set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) => SceneManager.loading = index;

		public static void LoadLevel(string name) => LoadLevel(SceneManager.IndexOf(name));

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("Opened the address '" + url + "'");
		}
	}
}
