/*
 * Turns the camera in place toward a look point that Start sets one unit ahead and each frame
 * eases a damping × deltaTime share toward the Car-tagged object.
 */
using UnityEngine;

public class CamSmoothLookAt : MonoBehaviour
{
	public float damping = 6f;

	private Vector3 lookAtPoint;

	void Start ()
	{
		lookAtPoint = transform.position + transform.forward;
	}

	void Update ()
	{
		Transform car = GameObject.FindGameObjectWithTag ("Car").transform;
		lookAtPoint = Vector3.Lerp (lookAtPoint, car.position, damping * Time.deltaTime);

		transform.rotation = Quaternion.LookRotation (lookAtPoint - transform.position);
	}
}
