/*
 * Builds the race scene with Race.Load, steps Engine in 1/32 s frames, then checks texts,
 * components, saved prefs and reported scores. The constructor gives each test a new temp prefs
 * file, no reported scores and a zero overall score. Engine state is static and shared, so tests
 * must not run in parallel.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SaveManager;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	public GameTests ()
	{
		ObscuredPrefs.path = Path.GetTempFileName ();
		Social.reportedScores.Clear ();
		overAllTotalScore = 0;
	}

	static Transform Load (string level = "Level01")
	{
		Race.Load (level);
		Input.axes ["Vertical"] = Input.axes ["Horizontal"] = 1f;
		return GameObject.Find ("Car1").transform;
	}

	// the car on each place for a frame, then the seconds given (99: to the finish)
	static void Play (float seconds, params string[] places)
	{
		foreach (string place in places) {
			GameObject.Find ("Car1").transform.position = GameObject.Find (place).transform.position;
			Engine.RunFrame (1f / 32f);
		}
		// With 99 the loop ends once the final score shows, else after the seconds; Play(1f) runs
		// 32 frames, Play(0.25f) 8.
		for (float t = 0; t < seconds && (seconds < 99 || Text ("FinalScoreText") == ""); t += 1f / 32f)
			Engine.RunFrame (1f / 32f);
	}

	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	static string Text (string name) => Get<Text> (name).text;

	static float N (string name) => float.Parse (Text (name).Replace (",", ""));

	[Fact]
	public void SavedProgress ()
	{
		Application.loadedLevelName = "Level02";
		levelBestScore = overAllTotalScore = 5;
		audioEffectEnabled = "off";
		SaveData ();
		SaveOverallScore ();
		SaveAuioEffect ();
		SaveOnOffValue ("Level03", 1);
		overAllTotalScore = 0;
		audioEffectEnabled = null;
		LoadData ();
		// Expects the saved values back after LoadData, and -1 for level 1, never saved.
		Assert.Equal ((5f, 5f, "off", 1, -1), ((float)Level02Score, overAllTotalScore, audioEffectEnabled, isLevel03Saved, isLevel01Saved));
	}

	[Fact]
	public void Countdown ()
	{
		CarControl control = Load ().GetComponent<CarControl> ();
		// Samples at 0.25 s, then each second: 3, 2, 1, GO! with CarControl disabled, then control
		// on and exactly this timer text.
		Play (0.25f);
		foreach (string count in new[] { "3", "2", "1", "GO!" }) {
			Assert.Equal ((count, false), (Text ("PreTimerText"), control.enabled));
			Play (1f);
		}
		Assert.Equal ((true, "Time:\n00:00:075"), (control.enabled, Text ("Timer")));
	}

	[Fact]
	public void RaceFinish ()
	{
		Load ("Level02");
		Play (99);
		float total = N ("FinalScoreText");
		Assert.Equal ((true, total, total, total, "NEW", total), (N ("FinalDriftScoreText") > 0, N ("FinalDriftScoreText") + N ("FinalTimeBonusText"), overAllTotalScore, N ("BestScoreText"), Text ("NewText"), ObscuredPrefs.GetFloat ("Level02")));
		Assert.Equal (("LEADERBOARD_2_ID", (long)total), Assert.Single (Social.reportedScores));
		Assert.Equal ((false, true), (Get<CamSmoothFollow> ("Main Camera").enabled, Get<CamSmoothLookAt> ("Main Camera").enabled));
		// Play(0.9f) runs 29 frames (0.906 s) with the canvas still hidden; 7 more (1.125 s in
		// all) must show it.
		Play (0.9f);
		bool early = Get<Canvas> ("GameOverCanvas").enabled;
		Play (0.2f);
		Assert.Equal ((false, true), (early, Get<Canvas> ("GameOverCanvas").enabled));
	}

	// past approxFinishTime + 20 a red penalty and a total of 0, not above the best; before it, no bonus
	[Theory]
	[InlineData (-100, 0f)]
	[InlineData (0, 1f)]
	public void LateFinish (int approxFinishTime, float green)
	{
		Load ();
		Get<SceneManager> ("Level").approxFinishTime = approxFinishTime;
		Play (99);
		Color color = Get<Text> ("FinalTimeBonusText").color;
		// green is also the expectation: 1 wants colour (1, 1), a zero bonus, drift as total, NEW
		// and one report; 0 wants red, a negative bonus, total 0, no NEW and no report.
		Assert.Equal ((1f, green, green - 1f), (color.r, color.g, Math.Sign (N ("FinalTimeBonusText"))));
		Assert.Equal ((green * N ("FinalDriftScoreText"), overAllTotalScore), (N ("FinalScoreText"), N ("FinalScoreText")));
		Assert.Equal ((green == 1f ? "NEW" : "", (int)green), (Text ("NewText"), Social.reportedScores.Count));
	}

	[Fact]
	public void Interstitial ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Load ();
		Play (0.1f);
		// Output is captured so the interstitial client's line naming this unit must appear within
		// 0.1 s.
		Assert.Contains ("unit " + Banner.InterstitialAdUnitId, output.ToString ());
	}

	// backwards, then to CheckPoint0 with checkpoints skipped; or forwards
	[Theory]
	[InlineData ("Level01", "CheckPoint2", "CheckPoint0", true)]
	[InlineData ("Level01", "CheckPoint0", "CheckPoint2", false)]
	[InlineData ("LevelBonus", "CheckPoint2", "CheckPoint0", false)]
	public void WrongWay (string level, string from, string to, bool warned)
	{
		Load (level);
		// Sets the car on MAIN, from, CheckPoint1 and to, a frame each; the lap must stay 1, and
		// the warning must be back at alpha 0 after 2 s.
		Play (0.5f, "MAIN", from, "CheckPoint1", to);
		Assert.Equal ((warned, 1), (Get<Text> ("WrongWay").color.a > 0.9f, Get<CheckPointList> ("CheckPointList").getCurrentLap ()));
		Play (2f);
		Assert.Equal (0f, Get<Text> ("WrongWay").color.a);
	}

	[Fact]
	public void StraightScoresNoDrift ()
	{
		Transform car = Load ();
		Input.axes ["Horizontal"] = 0f;
		Play (6f);
		Assert.Equal ((true, 0f), (car.position.z > 10f, car.GetComponent<DriftDetector> ().getTotalDrift ()));
	}

	[Fact]
	public void UpsideDown ()
	{
		Transform car = Load ();
		// Rolled 180°: still at 180 after 61 frames (1.9 s), righted to 0 after 7 more.
		car.rotation = Quaternion.Euler (new Vector3 (0f, 30f, 180f));
		Play (1.9f);
		Assert.Equal (180f, car.eulerAngles.z);
		Play (0.2f);
		Assert.Equal (0f, car.eulerAngles.z);
	}

	[Fact]
	public void CarSounds ()
	{
		Load ();
		Play (0.1f);
		// The leading slash anchors the path at a root, so Cars must be a root with Car1 and Audio
		// below.
		AudioSource[] audios = GameObject.Find ("/Cars/Car1/Audio").GetComponentsInChildren<AudioSource> ();
		Get<SoundEffectManager> ("Level").muteCarEffects ();
		Assert.All (audios, a => Assert.True (a.mute));
		Get<SoundEffectManager> ("Level").unMuteCarEffects ();
		Assert.All (audios, a => Assert.False (a.mute));
	}

	[Fact]
	public void OneStateObject ()
	{
		Load ();
		GameObject first = GameObject.Find ("StateManager");
		first.name = "Kept";
		// After the second Load nothing may be named StateManager, and the renamed first must have
		// survived.
		Load ();
		Assert.Equal ((null, first), (GameObject.Find ("StateManager"), GameObject.Find ("Kept")));
	}
}
