/*
 * Keeps per-level best scores, per-level saved flags, an overall total score and an audio setting
 * in static fields, and mirrors them to ObscuredPrefs. Awake records the instance and calls
 * LoadData, which fills each field only when its key exists, so absent scores keep their defaults
 * and absent flags become -1. The writers are separate methods. SaveData stores levelBestScore
 * under the key that equals the current scene name and then calls ObscuredPrefs.Save, while the
 * overall-score, audio and flag writers only set their keys. Callers set a static field before
 * calling its writer, as SceneManager does.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SaveManager : MonoBehaviour
{

	//PUBLIC STATIC VARIABLE

	public static float levelBestScore;

	/// <summary>
	/// These hold the stored bests as loaded; SaveData writes levelBestScore rather than these
	/// fields.
	/// </summary>
	public static ObscuredFloat Level01Score;
	public static ObscuredFloat Level02Score;
	public static ObscuredFloat Level03Score;
	public static ObscuredFloat Level04Score;

	/// <summary>
	/// -1 when the key has never been stored, otherwise the int last written under
	/// "is&lt;LevelName&gt;Saved".
	/// </summary>
	public static int isLevel01Saved;
	public static int isLevel02Saved;
	public static int isLevel03Saved;
	public static int isLevel04Saved;

	public static float overAllTotalScore;

	/// <summary>
	/// Stays null until a stored value is loaded, because no default is assigned.
	/// </summary>
	public static string audioEffectEnabled;

	private static SaveManager instance;

	public static string LeaderBoard1Name = "LEADERBOARD_1_ID";
	public static string LeaderBoard2Name = "LEADERBOARD_2_ID";
	public static string LeaderBoard3Name = "LEADERBOARD_3_ID";
	public static string LeaderBoard4Name = "LEADERBOARD_4_ID";

//GETTER STUFF
	public static SaveManager Instance {
		get {
			return instance;
		}
	

	}

	void Awake ()
	{
		Application.targetFrameRate = 200;
		// The instance is set before LoadData, so Instance is non-null once Awake has run; a later
		// SaveManager's Awake replaces it.
		instance = this;
		LoadData ();
	}

	//LOAD FROM PLAYER PREF

	public static void LoadData ()
	{
		if (ObscuredPrefs.HasKey ("Level01"))
			Level01Score = ObscuredPrefs.GetFloat ("Level01");
		
		if (ObscuredPrefs.HasKey ("Level02"))
			Level02Score = ObscuredPrefs.GetFloat ("Level02");
		
		if (ObscuredPrefs.HasKey ("Level03"))
			Level03Score = ObscuredPrefs.GetFloat ("Level03");
		
		if (ObscuredPrefs.HasKey ("Level04"))
			Level04Score = ObscuredPrefs.GetFloat ("Level04");

		if (ObscuredPrefs.HasKey ("OverAllTotalScore"))
			overAllTotalScore = ObscuredPrefs.GetFloat ("OverAllTotalScore");


		if (ObscuredPrefs.HasKey ("isLevel01Saved")) {
			isLevel01Saved = ObscuredPrefs.GetInt ("isLevel01Saved");
		} else {
			isLevel01Saved = -1;
		}

		if (ObscuredPrefs.HasKey ("isLevel02Saved")) {
			isLevel02Saved = ObscuredPrefs.GetInt ("isLevel02Saved");
		} else {
			isLevel02Saved = -1;
		}

		if (ObscuredPrefs.HasKey ("isLevel03Saved")) {
			isLevel03Saved = ObscuredPrefs.GetInt ("isLevel03Saved");
		} else {
			isLevel03Saved = -1;
		}
		if (ObscuredPrefs.HasKey ("isLevel04Saved")) {
			isLevel04Saved = ObscuredPrefs.GetInt ("isLevel04Saved");
		} else {
			isLevel04Saved = -1;
		}

		if (ObscuredPrefs.HasKey ("AudioEffectEnabled")) {
			audioEffectEnabled = ObscuredPrefs.GetString ("AudioEffectEnabled");
		}


	}

	public static void SaveOverallScore ()
	{
		ObscuredPrefs.SetFloat ("OverAllTotalScore", overAllTotalScore);
	}

	//PLAYER DATA SAVE
	public static void SaveData ()
	{
		// The scene name picks the key. A scene that matches none of the four cases stores no
		// score, but Save still runs.
		string levelName = Application.loadedLevelName;
		print (levelName);
		switch (levelName) {
		
		case "Level01":
			ObscuredPrefs.SetFloat ("Level01", levelBestScore);
			break;
		case "Level02":
			ObscuredPrefs.SetFloat ("Level02", levelBestScore);
			break;
		case "Level03":
			ObscuredPrefs.SetFloat ("Level03", levelBestScore);
			break;
		case "Level04":
			ObscuredPrefs.SetFloat ("Level04", levelBestScore);
			break;
		}

		// Writes pending preferences to storage. The other writers in this class do not call this
		// themselves.
		ObscuredPrefs.Save ();


	}

	public static void SaveAuioEffect ()
	{
		ObscuredPrefs.SetString ("AudioEffectEnabled", audioEffectEnabled);
	}


	public static void SaveOnOffValue (string levelName, int value)
	{
		// Builds the same key that LoadData reads, e.g. levelName "Level02" gives
		// "isLevel02Saved".
		string playPrefsString = "is" + levelName + "Saved";
		ObscuredPrefs.SetInt (playPrefsString, value);
	}
}
