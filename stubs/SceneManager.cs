// A plain stand-in for the Unity engine's scene loading and frame loop (a host, not rebuilt here).
// The host registers a set-up for each scene of the build order and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The unscaled length of one frame, in seconds.</summary>
		public const float step = 0.02f;
		static (string name, Action setUp)[] buildOrder = new (string, Action)[0];
		/// <summary>The build index that LoadLevel asked for, or -1.</summary>
		internal static int loading = -1;
		static double scaledTime;
		static readonly List<(double due, Action run)> timers = new List<(double, Action)>();

		public static void SetBuildOrder(params (string name, Action setUp)[] scenes) => buildOrder = scenes;

		internal static int IndexOf(string name) => Array.FindIndex(buildOrder, scene => scene.name == name);

		internal static void After(float seconds, Action run) => timers.Add((scaledTime + seconds, run));

		/// <summary>
		/// Ends the last frame's load, if one was asked for, then runs a frame: Start once and
		/// Update on the enabled behaviours of active objects, then the invokes and coroutines due.
		/// </summary>
		public static void RunFrame()
		{
			if (loading >= 0)
			{
				GameObject.all.Clear();
				timers.Clear();
				Application.loadedLevel = loading;
				loading = -1;
				buildOrder[Application.loadedLevel].setUp();
			}
			Time.deltaTime = step * Time.timeScale;
			scaledTime += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour.enabled && behaviour.gameObject.activeSelf)
					behaviour.Call("Update");
			List<(double due, Action run)> due = timers.Where(timer => timer.due <= scaledTime + 1e-6).OrderBy(timer => timer.due).ToList();
			timers.RemoveAll(timer => timer.due <= scaledTime + 1e-6);
			foreach ((double _, Action run) in due)
				run();
		}
	}
}
