/*
 * Hides the game-over canvas in Start and shows it on request. PostScoreToLeaderBoard picks the
 * SaveManager board for Level01 to Level04 and reports the score there; any other level reports
 * nothing.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	private Canvas gameOverCanvas;

	void Start ()
	{
		gameOverCanvas = GameObject.Find ("GameOverCanvas").GetComponent<Canvas> ();
		gameOverCanvas.enabled = false;
	}

	public void showGameOverCanvas ()
	{
		gameOverCanvas.enabled = true;
	}

	public void PostScoreToLeaderBoard (float score)
	{
		string leaderBoard = null;
		switch (Application.loadedLevelName) {
		case "Level01":
			leaderBoard = SaveManager.LeaderBoard1Name;
			break;
		case "Level02":
			leaderBoard = SaveManager.LeaderBoard2Name;
			break;
		case "Level03":
			leaderBoard = SaveManager.LeaderBoard3Name;
			break;
		case "Level04":
			leaderBoard = SaveManager.LeaderBoard4Name;
			break;
		}

		// The cast truncates, so 12.9 is posted as 12.
		if (leaderBoard != null)
			Social.ReportScore ((long)score, leaderBoard, success => print ("Score posted: " + success));
	}
}
