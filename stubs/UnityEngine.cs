// Stand-in for Unity: what the game calls, and Engine, which loads levels and plays them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	/// <summary>
	/// Only a null reference is false here, whereas Unity also treats a destroyed object as false.
	/// </summary>
	public static implicit operator bool(Object o) => o is not null;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var copy = (GameObject)original.MemberwiseClone();
		copy.name += "(Clone)";
		copy.components = copy.components.Select(c => (Component)c.MemberwiseClone()).ToList();
		copy.components.ForEach(c => c.gameObject = copy);
		copy.transform.position = position;
		Engine.Load(copy);
		return copy;
	}

	public static void Destroy(Object obj, float t) => Engine.At(t, null, () => Engine.Unload((GameObject)obj));
}

public class GameObject : Object
{
	public string tag;
	internal List<Component> components = new();

	public GameObject(string name)
	{
		this.name = name;
		AddComponent<Transform>();
	}

	public Transform transform => GetComponent<Transform>();

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => GetComponentsInChildren<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => components.OfType<T>().ToArray();
	/// <summary>
	/// A tag that no object carries gives null here and an empty array below, unlike Unity, which
	/// throws for a tag that is not defined.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public new string name => gameObject.name;
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component { public Vector3 position; }

public class Renderer : Component
{
	public Material material;
	internal bool seen;
}

public class Camera : Component;

public struct Material
{
	public Texture mainTexture;
	public Color color;
}

public struct Color { public float a; }

public class Texture : Object;

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion { public static Quaternion identity; }

public class WaitForSeconds(float seconds) { public float seconds = seconds; }

public class MonoBehaviour : Component
{
	public void Invoke(string methodName, float time) => Engine.At(time, this, () => Engine.Send(this, methodName));

	public void InvokeRepeating(string methodName, float time, float repeatRate)
	{
		void Repeat()
		{
			Engine.At(repeatRate, this, Repeat);
			Engine.Send(this, methodName);
		}
		Engine.At(time, this, Repeat);
	}

	public void CancelInvoke() => Engine.timers.RemoveAll(t => t.owner == this);

	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext())
			Engine.At((routine.Current as WaitForSeconds)?.seconds ?? 0, null, () => StartCoroutine(routine));
	}
}

public static class Random
{
	static System.Random random = new();
	public static int seed { set => random = new(value); }
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
	public static float time;
	/// <summary>
	/// A fixed step of a fiftieth of a second, unlike Unity, where deltaTime varies from frame to
	/// frame.
	/// </summary>
	public const float deltaTime = .02f;
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live only in memory for the process, unlike Unity, which saves them to disk.
	/// </summary>
	static Dictionary<string, int> ints = new();
	public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Screen { public static int sleepTimeout; }

public static class SleepTimeout { public const int NeverSleep = -1; }

public enum KeyCode { Mouse0, Escape }

public static class Input
{
	public static KeyCode? held;
	public static bool GetKey(KeyCode key) => held == key;
}

public static class Application
{
	public static string loadedLevelName;
	public static void LoadLevelAsync(string name) => Engine.next = name;
	public static void Quit() => Engine.quit = true;
}

public static class Engine
{
	public static List<GameObject> objects = new();
	public static Func<string, GameObject[]> levels;
	public static bool quit;
	internal static string next;
	internal static List<(float at, MonoBehaviour owner, Action act)> timers = new();

	public static void LoadLevel(string name)
	{
		objects.ToList().ForEach(Unload);
		timers.Clear();
		next = null;
		Application.loadedLevelName = name;
		levels(name).ToList().ForEach(Load);
	}

	internal static void Load(GameObject o)
	{
		objects.Add(o);
		Send(o, "OnEnable");
		At(0, null, () => Send(o, "Start"));
	}

	internal static void Unload(GameObject o)
	{
		if (objects.Remove(o))
			Send(o, "OnDisable");
	}

	internal static void At(float delay, MonoBehaviour owner, Action act) => timers.Add((Time.time + delay, owner, act));
	static void Send(GameObject o, string message) => o.components.ForEach(c => Send(c, message));
	internal static void Send(Component c, string message) => c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);

	public static void Run(float seconds)
	{
		for (var end = Time.time + seconds; Time.time < end && !quit; Time.time += Time.deltaTime)
		{
			foreach (var timer in timers.Where(t => t.at <= Time.time).ToList())
				if (timers.Remove(timer))
					timer.act();
			objects.ToList().ForEach(o => Send(o, "Update"));
			foreach (var renderer in objects.Select(o => o.GetComponent<Renderer>()).Where(r => r))
			{
				// A renderer counts as seen while it is at or ahead of some camera's z, whereas
				// Unity decides visibility from actual rendering.
				var behind = objects.All(o => !o.GetComponent<Camera>() || renderer.transform.position.z < o.transform.position.z);
				if (renderer.seen && behind)
					Send(renderer.gameObject, "OnBecameInvisible");
				renderer.seen = !behind;
			}
			if (next != null)
				LoadLevel(next);
		}
	}
}
