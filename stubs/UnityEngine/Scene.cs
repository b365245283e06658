// Plain stand-in for the Unity engine (not Unity itself): the running scene, its frame loop and
// input, for the host that plays the engine's part (the example and the tests).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Seconds since the scene began.</summary>
		internal static double time { get; private set; }

		/// <summary>Drops every object and starts the clock, the input and the level anew.</summary>
		public static void Clear()
		{
			objects.Clear();
			time = 0;
			Input.EndFrame();
			Application.loadedLevelName = null;
		}

		/// <summary>One frame: Start once, then Update on active objects, then each invoke as often as it fell due.</summary>
		public static void Step(float deltaTime)
		{
			time += deltaTime;
			var scripts = Scripts().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
			foreach (var b in scripts.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in scripts)
				b.Call("Update");
			foreach (var b in Scripts().Where(b => b.gameObject.activeInHierarchy).ToList())
			{
				for (int i = 0; i < b.invokes.Count; i++)
				{
					var (method, due, rate) = b.invokes[i];
					if (due > time + 1e-6)
						continue;
					if (rate > 0)
						b.invokes[i] = (method, due + rate, rate);
					else
						b.invokes.RemoveAt(i);
					b.Call(method);
					i = -1;
				}
			}
			Input.EndFrame();
		}

		/// <summary>The end of the game: OnApplicationQuit on every script.</summary>
		public static void Quit()
		{
			foreach (var b in Scripts().ToList())
				b.Call("OnApplicationQuit");
		}

		static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool anyKeyDown { get; private set; }

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;

		/// <summary>A key goes down in the next frame.</summary>
		public static void PressKey() => anyKeyDown = true;

		/// <summary>The axis has this value in the next frame.</summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		internal static void EndFrame()
		{
			anyKeyDown = false;
			axes.Clear();
		}
	}

	public static class Application
	{
		/// <summary>The level last asked for, kept so the host can show it.</summary>
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) => loadedLevelName = name;
	}
}
