// Stand-in for the Unity engine: what the game's scripts call, no more. Engine plays levels and frames;
// colliders are spheres that send trigger exits. No renderer, no rigid bodies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public virtual string name { get; set; }

	/// <summary>
	/// Takes only a GameObject here; Unity also accepts a component.
	/// </summary>
	public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;

	public static void DestroyImmediate (Object obj) => GameObject.all.RemoveAll (g => g.transform.IsChildOf (((GameObject)obj).transform));
}

public class GameObject : Object
{
	internal static List<GameObject> all = new List<GameObject> ();
	internal List<Component> components = new List<Component> ();
	internal bool kept;
	public string tag = "Untagged";
	public Transform transform;

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		all.Add (this);
	}

	public T AddComponent<T> () where T : Component, new ()
	{
		var component = new T { gameObject = this };
		components.Add (component);
		Engine.Call (component, "Awake");
		return component;
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public T[] GetComponentsInChildren<T> () => all.Where (g => g.transform.IsChildOf (transform)).SelectMany (g => g.components.OfType<T> ()).ToArray ();

	// By name or path; a leading '/' starts at a root.
	public static GameObject Find (string path)
	{
		var names = path.Trim ('/').Split ('/');
		return all.FirstOrDefault (g => {
			var t = g.transform;
			for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != names [i])
					return false;
			return t == null || !path.StartsWith ("/");
		});
	}

	/// <summary>
	/// An unknown tag gives null here; Unity throws for a tag not defined in the project, also when
	/// one is set.
	/// </summary>
	public static GameObject FindGameObjectWithTag (string tag) => all.FirstOrDefault (g => g.tag == tag);
}

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform => gameObject.transform;

	public override string name => gameObject.name;

	public T GetComponent<T> () => gameObject.GetComponent<T> ();

	public bool CompareTag (string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position;
	public Quaternion rotation;

	public Vector3 eulerAngles => rotation.eulerAngles;

	public Vector3 forward {
		get {
			var e = eulerAngles / Mathf.Rad2Deg;
			return new Vector3 (MathF.Sin (e.y) * MathF.Cos (e.x), -MathF.Sin (e.x), MathF.Cos (e.y) * MathF.Cos (e.x));
		}
	}

	public bool IsChildOf (Transform ancestor) => this == ancestor || parent != null && parent.IsChildOf (ancestor);
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	/// <summary>
	/// Writes to standard error; Unity's print goes to the Debug.Log console.
	/// </summary>
	public static void print (object message) => Console.Error.WriteLine (message);

	public Coroutine StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Engine.Call (this, methodName));

	public Coroutine StartCoroutine (IEnumerator routine)
	{
		var coroutine = new Coroutine { owner = this, routine = routine };
		Engine.coroutines.Add (coroutine);
		Engine.Resume (coroutine);
		return coroutine;
	}
}

public class Coroutine
{
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal float until;
}

public class WaitForSeconds
{
	internal float seconds;

	public WaitForSeconds (float seconds) => this.seconds = seconds;
}

public class Collider : Component
{
	public float radius = 0.5f;
	public bool isTrigger;
}

public class AudioSource : Behaviour
{
	public bool mute;
}

public class Canvas : Behaviour
{
}

public class Camera : Behaviour
{
	public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
}

public class Time
{
	public static float deltaTime;
}

public static class Application
{
	public static int targetFrameRate;
	public static string loadedLevelName = "";
}

// The device: whoever plays sets the axes.
public static class Input
{
	public static Dictionary<string, float> axes = new Dictionary<string, float> ();

	/// <summary>
	/// An axis never set reads 0 here; Unity throws for an axis not set up, and smooths keyboard
	/// axes instead of jumping to the value.
	/// </summary>
	public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
}

// The sign-in platform's leaderboards: each score reported is kept with its board.
public static class Social
{
	public static List<(string board, long score)> reportedScores = new List<(string, long)> ();

	public static void ReportScore (long score, string board, Action<bool> callback)
	{
		Console.WriteLine ("Leaderboard " + board + ": " + score);
		reportedScores.Add ((board, score));
		callback (true);
	}
}

// The engine's player.
public static class Engine
{
	internal static List<Coroutine> coroutines = new List<Coroutine> ();
	private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
	private static float time;

	public static void LoadLevel (string levelName)
	{
		Application.loadedLevelName = levelName;
		var kept = GameObject.all.Where (g => g.kept).ToList ();
		GameObject.all.RemoveAll (g => !kept.Any (k => g.transform.IsChildOf (k.transform)));
		touching.Clear ();
	}

	public static void RunFrame (float deltaTime)
	{
		time += deltaTime;
		Time.deltaTime = deltaTime;
		coroutines.RemoveAll (c => !GameObject.all.Contains (c.owner.gameObject));
		// Coroutines resume before Start and Update here; Unity resumes yield null and
		// WaitForSeconds after Update.
		foreach (var c in coroutines.Where (c => c.until <= time).ToList ())
			Resume (c);
		var components = GameObject.all.SelectMany (g => g.components).ToList ();
		var behaviours = components.OfType<MonoBehaviour> ().ToList ();
		foreach (var b in behaviours.Where (b => b.enabled && !b.started).ToList ()) {
			b.started = true;
			Call (b, "Start");
		}
		var colliders = components.OfType<Collider> ().ToList ();
		// Only the non-trigger side's components hear of an exit; Unity tells both objects.
		foreach (var body in colliders.Where (c => !c.isTrigger))
			foreach (var trigger in colliders.Where (c => c.isTrigger))
				if (Vector3.Distance (body.transform.position, trigger.transform.position) <= body.radius + trigger.radius)
					touching.Add ((body, trigger));
				else if (touching.Remove ((body, trigger)))
					foreach (var b in body.gameObject.components)
						Call (b, "OnTriggerExit", trigger);
		foreach (var b in behaviours.Where (b => b.enabled && b.started))
			Call (b, "Update");
		// OnGUI runs once a frame here; Unity may call it several times per frame, once per GUI
		// event.
		foreach (var b in behaviours.Where (b => b.enabled && b.started))
			Call (b, "OnGUI");
	}

	internal static void Resume (Coroutine c)
	{
		if (!c.routine.MoveNext ())
			coroutines.Remove (c);
		c.until = time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0f);
	}

	internal static object Call (Component c, string method, params object[] args)
	{
		var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1f;
	public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	public static Vector3 operator / (Vector3 a, float d) => a * (1f / d);
	public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
	/// <summary>
	/// Zero-length vectors give NaN here; Unity returns 0 for them.
	/// </summary>
	public static float Angle (Vector3 from, Vector3 to) => MathF.Acos (Math.Clamp ((from.x * to.x + from.y * to.y + from.z * to.z) / (from.magnitude * to.magnitude), -1f, 1f)) * Mathf.Rad2Deg;
}

// Holds only the Euler angles, each kept in [0, 360) as the engine reports them.
public struct Quaternion
{
	public Vector3 eulerAngles;
	public static Quaternion Euler (Vector3 e) => new Quaternion { eulerAngles = new Vector3 (Mathf.Repeat (e.x, 360f), Mathf.Repeat (e.y, 360f), Mathf.Repeat (e.z, 360f)) };
	public static Quaternion LookRotation (Vector3 forward) => Euler (new Vector3 (-MathF.Atan2 (forward.y, MathF.Sqrt (forward.x * forward.x + forward.z * forward.z)), MathF.Atan2 (forward.x, forward.z), 0f) * Mathf.Rad2Deg);
}

public struct Color
{
	public float r, g, b, a;

	public Color (float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	public static Color green => new Color (0f, 1f, 0f, 1f);
}

public struct Color32
{
	public byte r, g, b, a;

	public Color32 (byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public static class Mathf
{
	public const float Rad2Deg = 180f / MathF.PI;
	public static float Abs (float f) => Math.Abs (f);
	public static float Clamp01 (float f) => Math.Clamp (f, 0f, 1f);
	public static int RoundToInt (float f) => (int)Math.Round (f);
	public static int CeilToInt (float f) => (int)Math.Ceiling (f);
	public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
	public static float Repeat (float t, float length) => t - MathF.Floor (t / length) * length;
}
