/*
 * Returns the first object tagged Car as the selected car.
 */
using UnityEngine;

public class CarMain : MonoBehaviour
{
	public GameObject getSelectedCar ()
	{
		return GameObject.FindGameObjectWithTag ("Car");
	}
}
