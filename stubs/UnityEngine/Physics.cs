// Stand-in for Unity's math, physics and camera, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine;

public enum RigidbodyConstraints { None, FreezePositionY = 4 }

public class Rigidbody : Component
{
	public Vector3 velocity;
	public RigidbodyConstraints constraints;
	internal Vector3 force;
	public void Sleep() => velocity = Vector3.zero;
	public void AddForce(Vector3 f) => force += f;
}

public class BoxCollider : Component
{
	public Vector3 size = Vector3.one;
	/// <summary>
	/// Boxes stay axis-aligned and ignore rotation here; Unity's box colliders turn with their
	/// transform.
	/// </summary>
	internal Num.Vector3 min => (transform.position - size * 0.5f).v;
	internal Num.Vector3 max => (transform.position + size * 0.5f).v;
}

public class Collision { public GameObject gameObject { get; internal set; } }

public struct Ray { public Vector3 origin, direction; }

public struct RaycastHit { public Vector3 point; }

public static class Screen { public static int width = 1080, height = 1920; }

public class Camera : Component
{
	public float orthographicSize = 5;
	public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));

	public Ray ScreenPointToRay(Vector3 pos)
	{
		// Always orthographic here, on a fixed 1080 by 1920 screen; a Unity camera is perspective
		// unless set otherwise.
		float unit = orthographicSize * 2 / Screen.height;
		var offset = new Vector3((pos.x - Screen.width / 2f) * unit, (pos.y - Screen.height / 2f) * unit, 0);
		return new Ray { origin = transform.position + transform.rotation * offset, direction = transform.rotation * new Vector3(0, 0, 1) };
	}
}

public static class Physics
{
	public static Vector3 gravity = new(0, -9.81f, 0);
	static HashSet<(BoxCollider, BoxCollider)> contacts = [];

	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
	{
		hitInfo = default;
		bool hit = false;
		Num.Vector3 o = ray.origin.v, d = ray.direction.v;
		foreach (var c in Object.FindObjectsOfType<BoxCollider>().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
		{
			Num.Vector3 a = (c.min - o) / d, b = (c.max - o) / d, near = Num.Vector3.Min(a, b), far = Num.Vector3.Max(a, b);
			// A ray starting inside a box hits at its origin here; Unity skips colliders the ray
			// starts inside.
			float t0 = Math.Max(Math.Max(near.X, near.Y), Math.Max(near.Z, 0)), t1 = Math.Min(Math.Min(far.X, far.Y), far.Z);
			if (t0 <= t1 && t0 <= maxDistance)
			{
				maxDistance = t0;
				hit = true;
				hitInfo.point = ray.origin + ray.direction * t0;
			}
		}
		return hit;
	}

	internal static void Step(float dt)
	{
		foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
		{
			rb.velocity += (gravity + rb.force) * dt;
			rb.force = Vector3.zero;
			if (rb.constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) rb.velocity.y = 0;
			// Nothing here stops bodies at colliders; Unity pushes overlapping bodies apart.
			rb.transform.position += rb.velocity * dt;
		}
		var colliders = Object.FindObjectsOfType<BoxCollider>();
		HashSet<(BoxCollider, BoxCollider)> now = [];
		foreach (var a in colliders.Where(a => a.GetComponent<Rigidbody>() != null))
			foreach (var b in colliders)
			{
				var gap = Num.Vector3.Max(a.min - b.max, b.min - a.max);
				if (a == b || gap.X >= 0 || gap.Y >= 0 || gap.Z >= 0) continue;
				now.Add((a, b));
				// Only the Rigidbody's scripts hear the contact here; Unity also tells scripts on
				// the collider it hit.
				if (!contacts.Contains((a, b)))
					foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) Engine.Call(m, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
			}
		contacts = now;
	}
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero => default;
	public static Vector3 one => new(1, 1, 1);
	internal Num.Vector3 v => new(x, y, z);
	internal static Vector3 From(Num.Vector3 v) => new(v.X, v.Y, v.Z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.v + b.v);
	public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.v - b.v);
	public static Vector3 operator -(Vector3 a) => From(-a.v);
	public static Vector3 operator *(Vector3 a, float d) => From(a.v * d);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
	Num.Quaternion q;

	public static Quaternion identity => new() { q = Num.Quaternion.Identity };
	public static Quaternion Euler(float x, float y, float z) =>
		new() { q = Num.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg) };
	public static Quaternion Inverse(Quaternion r) => new() { q = Num.Quaternion.Inverse(r.q) };
	public static Quaternion operator *(Quaternion a, Quaternion b) => new() { q = a.q * b.q };
	public static Vector3 operator *(Quaternion r, Vector3 p) => Vector3.From(Num.Vector3.Transform(p.v, r.q));

	public Vector3 eulerAngles
	{
		get
		{
			float x = q.X, y = q.Y, z = q.Z, w = q.W;
			float Deg(float r) => (r * Mathf.Rad2Deg + 360) % 360;
			return new Vector3(Deg(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
				Deg(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
				Deg(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
		}
	}
}

public static class Mathf
{
	public const float Rad2Deg = 57.29578f;
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}
