/*
 * Scores drifts from how the car moved since the last frame. While speed exceeds minSpeed and the
 * heading is more than minAngle off the motion, points accrue and show on the two tag-found texts.
 * Any other frame resets the current drift and clears those texts, while totalDrift keeps every
 * point for getTotalDrift.
 */
using UnityEngine;
using UnityEngine.UI;

public class DriftDetector : MonoBehaviour
{
	public float minSpeed = 5f;
	public float minAngle = 10f;
	public float secondsPerMultiplier = 2f;

	private float totalDrift;
	private float currentDrift;
	private float driftTime;
	private Vector3 lastPosition;
	private Text driftText;
	private Text driftTextMultiplier;

	void Start ()
	{
		driftText = GameObject.FindGameObjectWithTag ("DriftText").GetComponent<Text> ();
		driftTextMultiplier = GameObject.FindGameObjectWithTag ("DriftTextMultiplier").GetComponent<Text> ();
		lastPosition = transform.position;
	}

	void Update ()
	{
		Vector3 velocity = (transform.position - lastPosition) / Time.deltaTime;
		lastPosition = transform.position;
		float angle = Vector3.Angle (transform.forward, velocity);

		if (velocity.magnitude > minSpeed && angle > minAngle) {
			driftTime += Time.deltaTime;
			// E.g. 4.5 s of unbroken drift gives 1 + 2 = x3; at 20° and speed 10, a 1/32 s frame
			// then scores round(18.75) = 19.
			int multiplier = 1 + (int)(driftTime / secondsPerMultiplier);
			float points = Mathf.RoundToInt (angle * velocity.magnitude * multiplier * Time.deltaTime);
			currentDrift += points;
			totalDrift += points;
			driftText.text = string.Format ("{0:0,0}", currentDrift);
			driftTextMultiplier.text = "x" + multiplier;
		} else {
			driftTime = 0f;
			currentDrift = 0f;
			driftText.text = string.Empty;
			driftTextMultiplier.text = string.Empty;
		}
	}

	public float getTotalDrift ()
	{
		return totalDrift;
	}
}
