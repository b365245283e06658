// Plain stand-in for the Unity engine (not Unity itself): the object model the game's scripts call,
// with no logic of the game. Objects built with `new GameObject` form the one running scene (Scene).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => o is not null;

		/// <summary>Components of that type on active objects, in an array of that element type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Scene.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>The first on this object or an active child, depth first.</summary>
		public T GetComponentInChildren<T>() => transform.GetComponentsInChildren<T>(false).FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Scene.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

		/// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName, value);
			if (!received)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>This object's and its children's, depth first; inactive ones only when asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (var child in t.children)
				Collect(child, includeInactive, found);
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Where it stands in the world: its parent's position plus its own offset.</summary>
		public Vector3 position
		{
			get
			{
				var p = parent == null ? Vector3.zero : parent.position;
				return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z);
			}
			set
			{
				var p = parent == null ? Vector3.zero : parent.position;
				localPosition = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
			}
		}

		/// <summary>Moves under the new parent, keeping its place in the world.</summary>
		public void SetParent(Transform newParent)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
			position = world;
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<(string method, double due, float rate)> invokes = new List<(string, double, float)>();

		/// <summary>Calls the method after time seconds, then every rate seconds; a rate of 0 calls it once.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invokes.Add((methodName, Scene.time + time, repeatRate));

		public void CancelInvoke() => invokes.Clear();

		/// <summary>Runs a method of this script by name, as the engine does; false when it has none.</summary>
		internal bool Call(string methodName, object value = null)
		{
			const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance
				| System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			var method = GetType().GetMethods(all).FirstOrDefault(m => m.Name == methodName
				&& m.GetParameters().Length == (value == null ? 0 : 1));
			if (method == null)
				return false;
			var args = value == null ? null : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType,
				System.Globalization.CultureInfo.InvariantCulture) };
			try
			{
				method.Invoke(this, args);
			}
			catch (System.Reflection.TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
