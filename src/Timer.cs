/*
 * Runs a three-second countdown, then enables the selected car's CarControl and counts race time.
 * Start disables CarControl and caches the countdown text. Each Update lowers the countdown and
 * shows its rounded value, shows GO! at zero, and once the value rounds below zero advances
 * currentTime and formats it. OnGUI copies the formatted time into this object's Text, and other
 * scripts read or replace currentTime through the getter and setter.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	float preTimerDuration = 3f;
	
	private float startTime;

	private float currentTime;
	private string textTime;

	private bool isGameStarted;

	private CarControl myControl;


	private Text preTimerText;

	private int myIntegerPreTimer;

	private CarMain myCarMain;



	// Use this for initialization
	void Start ()
	{
		currentTime = startTime;

		myCarMain = GameObject.Find ("MAIN").GetComponent<CarMain>();
		myControl = myCarMain.getSelectedCar ().GetComponent<CarControl> ();
	
		myControl.enabled = false;
		preTimerText = GameObject.Find ("PreTimerText").GetComponent<Text> ();


		textTime = "00:00:000";
	}
	
	// Update is called once per frame
	void Update ()
	{
		preTimerDuration -= Time.deltaTime;

		myIntegerPreTimer = Mathf.RoundToInt (preTimerDuration);

		preTimerText.text = myIntegerPreTimer.ToString ();

		// Because of rounding, "3" shows for about half a second, "2" and "1" for about one second
		// each, and GO! from 0.5 down to -0.5, so timing begins about 3.5 seconds in.
		if (myIntegerPreTimer == 0) {
			preTimerText.text = "GO!";
			preTimerText.color = Color.green;
		} else if (myIntegerPreTimer < 0) {
			preTimerText.text = string.Empty;
			isGameStarted = true;
			myControl.enabled = true;
			currentTime += Time.deltaTime;
			// e.g. currentTime 75.25 gives minutes 1 and seconds 15.
			int minutes = ((int)currentTime / 60);
			int seconds = ((int)currentTime % 60);
			int hseconds = ((int)(currentTime * 100) % 100);

			textTime = string.Format ("{0:00}:{1:00}:{2:000}", minutes, seconds, hseconds);
		}

	}

	void OnGUI ()
	{
		Text text = GetComponent<Text> ();
	
		text.text = "Time:\n" + textTime;

	}


	public void setCurrentTime (float newTime)
	{
		currentTime = newTime;
	}

	public float getCurrentTime ()
	{
		return currentTime;
	}

	public bool getIsGameStarted ()
	{
		return isGameStarted;
	}

}
