// Stand-in for the Unity engine, not Unity: simulated 1/60 s frames, nothing rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class HeaderAttribute(string header) : Attribute { }
public class SerializeField : Attribute { }

public class Object
{
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		// The clone here is always active, has no children and wakes on the next frame; Unity
		// keeps the original's active state, copies the children and calls Awake at once.
		var clone = new GameObject(original.name + "(Clone)");
		foreach (var c in original.components.Skip(1))
		{
			var copy = (Component)c.MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return clone;
	}

	public static void Destroy(GameObject obj, float t) => Engine.dying.Add((obj, Time.time + t));

	public static T[] FindObjectsOfType<T>() =>
		Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
	public string name, tag = "Untagged";
	public int layer;
	public bool activeSelf { get; private set; } = true;
	internal List<Component> components = [];

	public GameObject(string name)
	{
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform => (Transform)components[0];
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => activeSelf = value;
	public bool CompareTag(string t) => tag == t;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new()
	{
		// Awake waits for the next Engine.Frame here; Unity calls it inside AddComponent on an
		// active object.
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
	internal bool awoken, started;

	public void StartCoroutine(IEnumerator routine)
	{
		var r = new Engine.Routine(this, routine);
		if (r.Step()) Engine.routines.Add(r);
	}

	public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
}

public class Transform : Component
{
	Vector3 localPosition;
	Quaternion localRotation = Quaternion.identity;
	public Transform parent { get; private set; }

	public Vector3 position
	{
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
	}

	public Quaternion rotation
	{
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	public Vector3 eulerAngles => rotation.eulerAngles;
	public Vector3 right => rotation * new Vector3(1, 0, 0);

	public void SetParent(Transform p)
	{
		(Vector3 pos, Quaternion rot) = (position, rotation);
		parent = p;
		(position, rotation) = (pos, rot);
	}
}

public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

public class WaitForSecondsRealtime(float seconds) : WaitForSeconds(seconds) { }

public static class Time
{
	public static float timeScale = 1;
	public static float time { get; internal set; }
	public static float unscaledTime { get; internal set; }
}

public static class Input
{
	public static Vector3 mousePosition;
	static bool held, was;
	public static void SetMouseButton(bool down) => held = down;
	/// <summary>
	/// The button number is ignored, so every button reads as one; Unity tracks each separately.
	/// </summary>
	public static bool GetMouseButton(int button) => held;
	public static bool GetMouseButtonDown(int button) => held && !was;
	public static bool GetMouseButtonUp(int button) => !held && was;
	internal static void EndFrame() => was = held;
}

public static class Engine
{
	internal static List<GameObject> objects = [];
	internal static List<(GameObject obj, float at)> dying = [];
	internal static List<Routine> routines = [];
	const float dt = 1 / 60f;

	internal class Routine(MonoBehaviour owner, IEnumerator e)
	{
		public MonoBehaviour owner = owner;
		float until;
		bool real;

		public bool Due => (real ? Time.unscaledTime : Time.time) >= until;

		public bool Step()
		{
			if (!e.MoveNext()) return false;
			var wait = e.Current as WaitForSeconds;
			real = wait is WaitForSecondsRealtime;
			until = (real ? Time.unscaledTime : Time.time) + (wait?.seconds ?? 0);
			return true;
		}
	}

	internal static object Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

	static void Send(string method) => Array.ForEach(Object.FindObjectsOfType<MonoBehaviour>(), b => Call(b, method));

	public static void Frame()
	{
		Time.unscaledTime += dt;
		Time.time += dt * Time.timeScale;
		var live = Object.FindObjectsOfType<MonoBehaviour>();
		foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
		foreach (var b in live.Where(b => !b.started && b.gameObject.activeInHierarchy)) { b.started = true; Call(b, "Start"); }
		Send("Update");
		// A coroutine started during Update that yields null is already due and steps again this
		// frame; Unity resumes it next frame.
		foreach (var r in routines.ToList())
			if (!r.owner.gameObject.activeInHierarchy || r.Due && !r.Step()) routines.Remove(r);
		Send("LateUpdate");
		// Physics steps once per frame after LateUpdate here; Unity runs it on a fixed timestep
		// before Update.
		Physics.Step(dt);
		foreach (var d in dying.Where(d => d.at <= Time.time).ToList()) { dying.Remove(d); objects.Remove(d.obj); }
		Input.EndFrame();
	}

	public static void Run(float seconds)
	{
		for (int i = (int)MathF.Round(seconds / dt); i > 0; i--) Frame();
	}

	public static void Reset()
	{
		objects.Clear();
		dying.Clear();
		routines.Clear();
		Time.time = Time.unscaledTime = 0;
		Time.timeScale = 1;
		Input.SetMouseButton(false);
		Input.EndFrame();
	}
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Random
{
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
	const string File = "PlayerPrefs.txt";
	static Dictionary<string, string> prefs = System.IO.File.Exists(File)
		? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : [];

	public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
	public static string GetString(string key, string defaultValue) => prefs.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => SetString(key, value.ToString());
	/// <summary>
	/// Each set rewrites PlayerPrefs.txt at once; Unity keeps changes in memory until Save or quit.
	/// </summary>
	public static void SetString(string key, string value) { prefs[key] = value; Save(); }
	public static void DeleteAll() { prefs.Clear(); Save(); }
	static void Save() => System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
}

public class Material
{
	Dictionary<string, float> floats = [];
	public void SetFloat(string name, float value) => floats[name] = value;
	public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public class AudioClip : Object { }

public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Debug.Log("♪"); }
