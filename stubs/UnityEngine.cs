// Plain stand-in for the Unity engine; Engine does the frame step.
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3 (float x, float y, float z)
{
	public float x = x, y = y, z = z;
	internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) { }
	internal N.Vector3 n => new (x, y, z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.n - b.n);
	public float magnitude => n.Length ();
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
	public static float Angle (Vector3 a, Vector3 b) =>
		float.RadiansToDegrees (MathF.Atan2 (N.Vector3.Cross (a.n, b.n).Length (), N.Vector3.Dot (a.n, b.n)));
	public override string ToString () => n.ToString ("F2");
}

public struct Quaternion
{
	internal N.Quaternion q;
	/// <summary>
	/// Only the yaw from x and z is kept here, whereas Unity's LookRotation also pitches toward the
	/// y part.
	/// </summary>
	public static Quaternion LookRotation (Vector3 f) =>
		new () { q = N.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (f.x, f.z), 0, 0) };
	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new () { q = N.Quaternion.Slerp (a.q, b.q, t) };
	public static Vector3 operator * (Quaternion r, Vector3 v) => new (N.Vector3.Transform (v.n, r.q));
}

public static class Time { public static float timeScale = 1, deltaTime, time; }

public static class Debug { public static void Log (object message) => Console.Error.WriteLine (message); }

public class GameObject
{
	readonly List<Component> components = new ();
	public Transform transform;
	public bool activeSelf = true;
	public GameObject () { transform = AddComponent<Transform> (); }
	public void SetActive (bool value) => activeSelf = value;
	public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
	public T AddComponent<T> () where T : Component, new ()
	{
		var c = new T { gameObject = this };
		components.Add (c);
		if (c is MonoBehaviour b) {
			Engine.behaviours.Add (b);
			b.Call ("Awake");
		}
		return c;
	}
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = new () { q = N.Quaternion.Identity };
	public Vector3 up => rotation * new Vector3 (0, 1, 0);
	public void Translate (float x, float y, float z) => position = new (position.n + (rotation * new Vector3 (x, y, z)).n);
}

public class Animator : Component
{
	readonly Dictionary<string, bool> bools = new ();
	public void SetBool (string name, bool value) => bools [name] = value;
	public bool GetBool (string name) => bools.GetValueOrDefault (name);
}

public class AudioClip { }

public class AudioSource : Component
{
	public readonly List<AudioClip> played = new ();
	public void PlayOneShot (AudioClip clip) => played.Add (clip);
}

public class MonoBehaviour : Component
{
	internal readonly List<(string name, float due)> invokes = new ();
	internal int frames;
	public void Invoke (string name, float delay) => invokes.Add ((name, Time.time + delay));
	public void CancelInvoke (string name) => invokes.RemoveAll (i => i.name == name);
	internal void Call (string name) =>
		GetType ().GetMethod (name, Instance | Public | NonPublic)?.Invoke (this, null);
}

public static class Engine
{
	internal static readonly List<MonoBehaviour> behaviours = new ();
	public static void NewScene () => behaviours.Clear ();
	public static void Run (float seconds)
	{
		for (float t = 0; t < seconds; t += 1 / 60f) {
			// Each step is a fixed sixtieth of a second scaled by timeScale, whereas Unity uses
			// the measured frame time.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			// Every registered behaviour is run even if its GameObject is inactive, which Unity
			// would skip.
			foreach (var b in behaviours.ToList ()) {
				if (b.frames++ == 0)
					b.Call ("Start");
				b.Call ("Update");
				foreach (var i in b.invokes.Where (i => i.due <= Time.time).ToList ())
					if (b.invokes.Remove (i))
						b.Call (i.name);
			}
		}
	}
}
