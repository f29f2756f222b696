/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate at once in
 * Awake.
 */
using UnityEngine;


public class StateManager : MonoBehaviour {

	private static StateManager instanceRef;

	void Awake()
	{
		if (instanceRef == null) {
			instanceRef = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
}
