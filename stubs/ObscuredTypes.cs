// Stand-in for the anti-cheat toolkit: values are kept as they are, not obscured; prefs go to one file on each Set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes;

public struct ObscuredFloat
{
	private float value;

	public static implicit operator ObscuredFloat (float value) => new ObscuredFloat { value = value };

	public static implicit operator float (ObscuredFloat obscured) => obscured.value;
}

public static class ObscuredPrefs
{
	/// <summary>
	/// A settable file path, unlike the real toolkit, which keeps prefs in PlayerPrefs; the tests
	/// aim it at a new temp file.
	/// </summary>
	public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "ObscuredPrefs.txt");

	static Dictionary<string, string> Read () => File.Exists (path) ? File.ReadLines (path).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();

	static void Set (string key, object value)
	{
		var prefs = Read ();
		prefs [key] = value.ToString ();
		File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
	}

	public static bool HasKey (string key) => Read ().ContainsKey (key);

	public static float GetFloat (string key) => float.Parse (Read ().GetValueOrDefault (key, "0"));

	public static int GetInt (string key) => int.Parse (Read ().GetValueOrDefault (key, "0"));

	public static string GetString (string key) => Read ().GetValueOrDefault (key, "");

	public static void SetFloat (string key, float value) => Set (key, value);

	public static void SetInt (string key, int value) => Set (key, value);

	public static void SetString (string key, string value) => Set (key, value);

	public static void Save ()
	{
	}
}
