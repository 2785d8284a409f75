using UnityEngine;

public class CameraFollow : MonoBehaviour
{

	public Transform target;							// An instance of the target object.
	private Vector3 offset;                // The initial offset between the camera and the target.
	public float smoothing = 5f;        // The smoothing factor is speed of the camera lag.

	void Start ()
	{
		// Calculate the initial offset.
		offset = transform.position - target.position;
	}


	/// <summary>
	/// Lerp moves the camera a fraction of the remaining gap each physics step. With smoothing 5
	/// and a 0.02s step, that fraction is 10%, so the camera trails the target.
	/// </summary>
	void FixedUpdate ()
	{
		// Create a position the camera is aiming for based on the offset from the player.
		Vector3 aimedPosition = target.position + offset;

		// Smoothly interpolate between the camera's current position and its target position.
		transform.position = Vector3.Lerp (transform.position, aimedPosition, smoothing * Time.deltaTime);
	}
}
