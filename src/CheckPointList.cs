using UnityEngine;

public class CheckPointList : MonoBehaviour
{
	private int currentLap = 1;
	private int nextCheckPoint;
	private bool isRaceStarted;

	// a lap counts when the car comes back to CheckPoint0 having reached every checkpoint in order
	void Update ()
	{
		Transform car = GameObject.FindGameObjectWithTag ("Car").transform;
		Collider checkPoint = GameObject.Find ("CheckPoint" + nextCheckPoint).GetComponent<Collider> ();

		if (Vector3.Distance (car.position, checkPoint.transform.position) <= checkPoint.radius) {
			if (nextCheckPoint == 0 && isRaceStarted)
				currentLap++;
			isRaceStarted = true;
			nextCheckPoint = GameObject.Find ("CheckPoint" + (nextCheckPoint + 1)) == null ? 0 : nextCheckPoint + 1;
		}
	}

	public int getCurrentLap ()
	{
		return currentLap;
	}
}
