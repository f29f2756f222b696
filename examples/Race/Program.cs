// Does the engine's part for one level: builds the objects of the level's scene, holds the player's input
// (full throttle, full right lock: the car slides round the circuit) and runs frames until the game is over.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Race
{
	/// <summary>
	/// Makes a named, tagged object at (x, 0, z); a null parent leaves it a root, otherwise it
	/// hangs under parent, so paths such as /Cars/Car1/Audio resolve.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, float x = 0f, float z = 0f)
	{
		GameObject made = new GameObject (name) { tag = tag };
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.position = new Vector3 (x, 0f, z);
		return made;
	}

	public static Text Show (string name)
	{
		// Finds by name on each call, so a missing object throws NullReferenceException rather
		// than giving null.
		return GameObject.Find (name).GetComponent<Text> ();
	}

	public static void Load (string levelName)
	{
		// Must come first: Engine.LoadLevel drops every object not kept from an earlier load.
		Engine.LoadLevel (levelName);
		Make ("SaveManager").AddComponent<SaveManager> ();
		Make ("StateManager").AddComponent<StateManager> ();
		Make ("MAIN").AddComponent<CarMain> ();
		// Car1 sits under a root named Cars and carries the Car tag, by which the camera,
		// checkpoint and CarMain scripts find it.
		GameObject car = Make ("Car1", "Car", Make ("Cars"));
		car.AddComponent<CarControl> ();
		car.AddComponent<DriftDetector> ();
		car.AddComponent<WrongWayScript> ();
		// A non-trigger collider, so the engine tests the car against each checkpoint trigger.
		car.AddComponent<Collider> ();
		GameObject audio = Make ("Audio", "Untagged", car);
		Make ("EngineSound", "Untagged", audio).AddComponent<AudioSource> ();
		Make ("SkidSound", "Untagged", audio).AddComponent<AudioSource> ();
		// Only DriftText and DriftTextMultiplier get tags of their own names, since DriftDetector
		// finds them by tag; the rest are found by name.
		foreach (string text in new[] { "Timer", "PreTimerText", "FinalScoreText", "FinalDriftScoreText", "FinalTimeBonusText", "BestScoreText", "NewText", "WrongWay", "DriftText", "DriftTextMultiplier" })
			Make (text, text.StartsWith ("DriftText") ? text : "Untagged").AddComponent<Text> ();
		Show ("WrongWay").color = new Color (1f, 0f, 0f, 1f);
		GameObject.Find ("Timer").AddComponent<Timer> ();
		Make ("CanvasContainer").AddComponent<GUIManager> ();
		Make ("GameOverCanvas").AddComponent<Canvas> ();
		GameObject checkPoints = Make ("CheckPointList", "CheckPointList");
		checkPoints.AddComponent<CheckPointList> ();
		// Checkpoints 0 to 3 sit at (-2,-2), (7,7), (16,-2) and (7,-11), a diamond taken in that
		// order.
		float[] x = { -2f, 7f, 16f, 7f }, z = { -2f, 7f, -2f, -11f };
		for (int i = 0; i < 4; i++) {
			Collider checkPoint = Make ("CheckPoint" + i, "CheckPoint", checkPoints, x [i], z [i]).AddComponent<Collider> ();
			checkPoint.isTrigger = true;
			// The engine counts contact within 4.5 units (4 plus the car's 0.5), CheckPointList
			// within 4.
			checkPoint.radius = 4f;
		}
		GameObject camera = Make ("Main Camera", "MainCamera", null, 0f, -10f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<CamSmoothFollow> ();
		camera.AddComponent<CamSmoothLookAt> ().enabled = false;
		GameObject level = Make ("Level");
		level.AddComponent<SceneManager> ().approxFinishTime = 6;
		level.AddComponent<SoundEffectManager> ();
	}

	public static int Main (string[] args)
	{
		Load (args.Length > 0 ? args [0] : "Level01");
		Input.axes ["Vertical"] = 1f;
		Input.axes ["Horizontal"] = 1f;
		Canvas gameOver = GameObject.Find ("GameOverCanvas").GetComponent<Canvas> ();
		string countdown = "", clock = null;
		// 3000 frames of 1/32 s give the race 93.75 s of game time to end.
		for (int frame = 0; frame < 3000; frame++) {
			Engine.RunFrame (1f / 32f);
			// The assignment records every change, and only a non-empty text prints, so each count
			// shows once and a cleared text prints nothing.
			if (Show ("PreTimerText").text != countdown && (countdown = Show ("PreTimerText").text) != "")
				Console.WriteLine (countdown);
			if (clock == null && Show ("FinalScoreText").text != "")
				Console.WriteLine (clock = Show ("Timer").text);
			if (gameOver.enabled) {
				foreach (string text in new[] { "FinalDriftScoreText", "FinalTimeBonusText", "FinalScoreText", "BestScoreText", "NewText" })
					Console.WriteLine (text + ": " + Show (text).text);
				Console.WriteLine ("Game over");
				return 0;
			}
		}
		Console.WriteLine ("The game-over screen never showed");
		return 1;
	}
}
