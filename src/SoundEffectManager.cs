/*
 * Collects the AudioSources under the selected car's Audio object and toggles their mute flag.
 * Start reloads saved data, asks CarMain for the selected car and finds "/Cars/<name>/Audio" by
 * path. The mute methods act only when that object was found.
 */
using UnityEngine;


public class SoundEffectManager : MonoBehaviour
{

		private GameObject audioEffect;
		private AudioSource[] carAudios;

		private CarMain myCarMain;

		string CarName;




		void Start ()
		{
				SaveManager.LoadData ();
				myCarMain = GameObject.Find("MAIN").GetComponent<CarMain>();
				print (myCarMain.getSelectedCar ().name);
				CarName = myCarMain.getSelectedCar ().name;
				audioEffect = GameObject.Find ("/Cars/" + CarName + "/Audio");
				print (audioEffect);

				// Includes any AudioSource on the Audio object itself as well as on its children.
				carAudios = audioEffect.GetComponentsInChildren<AudioSource> ();



		}

		void Update ()
		{
		}

	public void muteCarEffects ()
	{
		if (audioEffect != null) {
			foreach (AudioSource audio in carAudios) {
				audio.mute=true;
			}
		} else {
			print ("Audio Effect isn't found");
		}
	}

	public void unMuteCarEffects ()
	{
		if (audioEffect != null) {
			foreach (AudioSource audio in carAudios) {
				audio.mute=false;
			}
		} else {
			print ("Audio Effect isn't found");
		}
	}




}
