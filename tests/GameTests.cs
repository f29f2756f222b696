using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests ()
	{
		ObscuredPrefs.path = Path.GetTempFileName ();
	}

	[Fact]
	public void SavedProgressComesBackThroughLoadData ()
	{
		Application.loadedLevelName = "Level02";
		SaveManager.levelBestScore = 1234.5f;
		SaveManager.overAllTotalScore = 99;
		SaveManager.audioEffectEnabled = "off";
		SaveManager.SaveData ();
		SaveManager.SaveOverallScore ();
		SaveManager.SaveAuioEffect ();
		SaveManager.SaveOnOffValue ("Level03", 1);
		SaveManager.overAllTotalScore = 0;
		SaveManager.LoadData ();
		Assert.Equal (1234.5f, (float)SaveManager.Level02Score);
		Assert.Equal (99, SaveManager.overAllTotalScore);
		Assert.Equal ("off", SaveManager.audioEffectEnabled);
		Assert.Equal (1, SaveManager.isLevel03Saved);
		Assert.Equal (-1, SaveManager.isLevel01Saved);
	}
}
