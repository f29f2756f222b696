/*
 * Each frame moves the camera a damping × deltaTime share of the gap (3/32 at 32 fps) toward a
 * spot distance behind and height above the Car-tagged object, then aims at the car.
 */
using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public float distance = 10f;
	public float height = 4f;
	public float damping = 3f;

	void Update ()
	{
		Transform car = GameObject.FindGameObjectWithTag ("Car").transform;
		Vector3 wantedPosition = car.position - car.forward * distance + new Vector3 (0f, height, 0f);

		transform.position = Vector3.Lerp (transform.position, wantedPosition, damping * Time.deltaTime);
		transform.rotation = Quaternion.LookRotation (car.position - transform.position);
	}
}
