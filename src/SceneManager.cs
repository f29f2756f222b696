/*
 * Runs the end-of-race scoring for a level scene. Start caches the UI texts, checkpoint list,
 * timer and GUI manager, reads the stored best for the current scene name, and sets a late limit
 * 20 seconds past approxFinishTime. Update looks up the car once, then waits for the checkpoint
 * list to report the lap after numberOfLaps. At that point it adds a time bonus to the drift
 * score, adds a positive total to the overall score, updates the best score through SaveManager
 * and the leaderboard, and calls finishLevel once. finishLevel switches the camera scripts, hides
 * the drift texts and shows the game-over canvas after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

public class SceneManager : MonoBehaviour
{
		/// <summary>
		/// Target race time, in the same units as Timer.getCurrentTime; finishing before it earns a
		/// positive bonus.
		/// </summary>
		public int approxFinishTime;
		public int numberOfLaps = 1;
		/// <summary>
		/// Points per unit of time left, or lost, measured against the finish limits.
		/// </summary>
		public int timeBonusMultiplier = 10000;


		/// <summary>
		/// Cleared once the finish has been scored, so the scoring block runs only once.
		/// </summary>
		private bool isLevelRunning = true;
		/// <summary>
		/// The car is looked up on the first Update rather than in Start.
		/// </summary>
		private bool mustFindCar = true;

		private int maxFinishTime;

		public Time test;
		//STUFF IK THAT I NEED
		private GameObject myCar;
		private DriftDetector myDrift;
		private CheckPointList myCheckPointList;
		private Text myScoreText;
		private Text myFinalTimeBonusText;
		private Text myFinalDriftScoreText;
		private Text myBestScoreText;
		private Text newText;
		
		//variable
		private Timer myTimer;
		private float totalScore;
		private float myFinalTimeBonus;
		private float myFinalDriftScore;
		private float totalDriftScore;
		private float myOldBestScore;


		Text driftText;
		Text driftTextMultiplier;
		string levelName;

		private GUIManager myGUIManager;

		private Color32 colorRed = new Color32(255, 0, 0, 255);
		private Color32 colorYellow = new Color32(255, 255, 0, 255);
		void Start ()
		{
				myGUIManager = GameObject.Find ("CanvasContainer").GetComponent<GUIManager> ();

				myCheckPointList = GameObject.FindGameObjectWithTag ("CheckPointList").GetComponent<CheckPointList> ();
				myScoreText = GameObject.Find ("FinalScoreText").GetComponent<Text> ();
				myFinalDriftScoreText = GameObject.Find ("FinalDriftScoreText").GetComponent<Text> ();
				myFinalTimeBonusText = GameObject.Find ("FinalTimeBonusText").GetComponent<Text> ();

				driftText = GameObject.FindGameObjectWithTag ("DriftText").GetComponent<Text> ();
				driftTextMultiplier = GameObject.FindGameObjectWithTag ("DriftTextMultiplier").GetComponent<Text> ();

				myBestScoreText = GameObject.Find ("BestScoreText").GetComponent<Text> ();
				newText = GameObject.Find ("NewText").GetComponent<Text> ();

				myTimer = GameObject.Find ("Timer").GetComponent<Timer> ();
		
				levelName = Application.loadedLevelName;
		
				// Reads the best stored under this scene's name, the same key SaveManager.SaveData
				// writes. When no key is stored, the library's default value is returned.
				myOldBestScore = ObscuredPrefs.GetFloat (levelName);
				// "{0:0,0}" groups thousands and pads to at least two digits, e.g. 12345 shows as
				// "12,345" and 5 as "05".
				myBestScoreText.text = string.Format ("{0:0,0}", myOldBestScore);

				newText.text = string.Empty;
		
				// e.g. approxFinishTime 60 gives 80. A finish time between the two yields a zero
				// bonus.
				maxFinishTime = approxFinishTime + 20;
		
				if (myTimer == null)
						print ("timer null");
				if (myScoreText == null)
						print ("myScoreText null");

				if (myDrift == null)
						print ("drift null");

				if (myCar == null)
						print ("myCar null");
				Banner.createInstertialAd ();
		}
	
		void Update ()
		{
				if (mustFindCar) {
						// Runs once; later frames reuse myCar and myDrift.
						myCar = GameObject.FindGameObjectWithTag ("Car");
						myDrift = myCar.GetComponent<DriftDetector> ();
						mustFindCar = false;
				}
				// IF CAR COMPLETES THE LAPS
				if ((myCheckPointList.getCurrentLap () - 1 == numberOfLaps) && isLevelRunning) {
						print (isLevelRunning);
						
						float timeLeft = approxFinishTime - myTimer.getCurrentTime ();
						float maxTimeLeft = maxFinishTime - myTimer.getCurrentTime ();

						// With limits 60 and 80: time 50 keeps timeLeft 10, a positive bonus in
						// the default color; time 70 gives 0 in yellow; time 90 uses maxTimeLeft
						// -10 in red, so only the time past 80 is penalised, giving -100000 with
						// the default multiplier.
						if (timeLeft < 0) {
								if (maxTimeLeft < 0) {
										timeLeft = maxTimeLeft;
										myFinalTimeBonusText.color = colorRed;

								} else {
										timeLeft = 0;
										myFinalTimeBonusText.color = colorYellow;

								}

						}

						myFinalTimeBonus = timeLeft * timeBonusMultiplier;

						myFinalDriftScore = myDrift.getTotalDrift ();

						totalScore = myFinalDriftScore + myFinalTimeBonus;

						// Rounds up to a whole number, e.g. 1234.2 becomes 1235.
						totalScore = Mathf.CeilToInt (totalScore);

						// Only a positive total is added to the overall score; a zero or negative
						// total is shown as 0.
						if (totalScore > 0) {
								SaveManager.overAllTotalScore += totalScore;
								SaveManager.SaveOverallScore ();
						} else {
								totalScore = 0f;
						}
			
						myScoreText.text = string.Format ("{0:0,0}", totalScore);					
						myFinalDriftScoreText.text = string.Format ("{0:0,0}", myFinalDriftScore);
						myFinalTimeBonusText.text = string.Format ("{0:0,0}", myFinalTimeBonus);

						// Called after totalScore is assigned, because the comparison inside reads
						// that field.
						setBestScore (totalScore);
			
						isLevelRunning = false;
						finishLevel ();
				}
		}

		public void setBestScore (float score)
		{
				if (totalScore > myOldBestScore) {
						// levelBestScore must be set before SaveData, which writes it under the
						// scene-name key.
						SaveManager.levelBestScore = score;
						myGUIManager.PostScoreToLeaderBoard (score);
						myBestScoreText.text = string.Format ("{0:0,0}", score);
						newText.text = "NEW";
						SaveManager.SaveData ();
				}
		}

		public void finishLevel ()
		{
				// Turns off the follow camera and turns on the look-at camera once the race ends.
				Camera.main.GetComponent<CamSmoothLookAt> ().enabled = true;
				Camera.main.GetComponent<CamSmoothFollow> ().enabled = false;
		
				driftText.enabled = false;
				driftTextMultiplier.enabled = false;

				// Started by name, so this string must match the coroutine's method name.
				StartCoroutine ("waitForMySeconds");

		}

		//	wait for level end
		IEnumerator waitForMySeconds ()
		{
				yield return new WaitForSeconds (1f);
				myGUIManager.showGameOverCanvas ();
		}

}
