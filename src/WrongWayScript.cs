/*
 * Rights this object when it stays tipped over, and flashes a WrongWay text when checkpoints are
 * passed in decreasing order. Start makes the text fully transparent. Each Update times how long
 * the z rotation stays between 100 and 260 degrees and resets z to 0 after more than 2 seconds.
 * OnTriggerExit reads the checkpoint number from the collider's name. A drop to a lower nonzero
 * number starts BeginFade, which fades the text in over 0.3 seconds and sets it to transparent red
 * after 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WrongWayScript : MonoBehaviour
{
	int lastCheckPoint;
	int previousCheckPoint;

	Text wrongWayText;

	Color32 zeroOpRED = new Color32 (255, 0, 0, 0);

	float carUpsideDownTotalTime;

	void Start ()
	{
		wrongWayText = GameObject.Find ("WrongWay").GetComponent<Text> ();
		Color newColor = new Color (wrongWayText.color.r, wrongWayText.color.g, wrongWayText.color.b, 0f);
		
		wrongWayText.color = newColor;
	}

	void Update ()
	{
		DetectIfCarIsUpsideDown ();
	}

	void DetectIfCarIsUpsideDown ()
	{

				// eulerAngles.z lies in 0 to 360, so this range catches a tilt past 100 degrees in
				// either direction. Leaving the range resets the counter.
				if (Mathf.Abs (transform.rotation.eulerAngles.z) > 100f && Mathf.Abs (transform.rotation.eulerAngles.z) < 260) {
						carUpsideDownTotalTime += Time.deltaTime;

						if (carUpsideDownTotalTime > 2f) {
								transform.rotation = Quaternion.Euler (new Vector3 (this.transform.eulerAngles.x, this.transform.eulerAngles.y, 0f));
								carUpsideDownTotalTime = 0f;
						}
				} else {
						carUpsideDownTotalTime = 0;
				}

		}

	void OnTriggerExit (Collider col)
	{
		if (col.CompareTag ("CheckPoint") && Application.loadedLevelName!="LevelBonus") {
			
			// Collider names must be "CheckPoint" followed by an integer, e.g. "CheckPoint7"
			// yields 7. Any other suffix makes int.Parse throw.
			if (int.Parse (col.name.Replace ("CheckPoint", string.Empty)) != lastCheckPoint) {
						
					previousCheckPoint = lastCheckPoint;
				lastCheckPoint = int.Parse (col.name.Replace ("CheckPoint", string.Empty));

				// A move to checkpoint 0 never shows the warning, e.g. going from 5 to 0 is
				// ignored while going from 5 to 3 flashes it.
				if (lastCheckPoint < previousCheckPoint && lastCheckPoint != 0) {


								StartCoroutine (BeginFade ());
						} 
			}
		}
	}

	IEnumerator BeginFade ()
	{
		StartCoroutine (FadeTo (1f, 0.3f));

		yield return new WaitForSeconds (2);


		wrongWayText.color = zeroOpRED;
	}

	IEnumerator FadeTo (float aValue, float aTime)
	{
		float alpha = wrongWayText.color.a;
	
		// t rises by frame time divided by aTime, so the fade lasts about aTime seconds from the
		// starting alpha. The last frame may stop just short of aValue.
		for (float t = 0f; t < 1f; t += Time.deltaTime / aTime) {
			
			Color newColor = new Color (wrongWayText.color.r, wrongWayText.color.g, wrongWayText.color.b, Mathf.Lerp (alpha, aValue, t));
			
			wrongWayText.color = newColor;
			
			yield return null;
		}
	}



}
