using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float acceleration = 15f;
	public float drag = 0.6f;
	public float turnSpeed = 90f;
	public float grip = 2f;

	private Vector3 velocity;

	void Update ()
	{
		float speed = velocity.magnitude;
		Vector3 angles = transform.eulerAngles;
		angles.y += Input.GetAxis ("Horizontal") * turnSpeed * Mathf.Clamp01 (speed / 5f) * Time.deltaTime;
		transform.rotation = Quaternion.Euler (angles);

		// the motion turns toward the heading only as fast as the tyres grip, so a hard turn slides
		velocity = Vector3.Lerp (velocity, transform.forward * speed, grip * Time.deltaTime);
		velocity += (transform.forward * Input.GetAxis ("Vertical") * acceleration - velocity * drag) * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
	}
}
