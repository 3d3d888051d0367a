/*
 * Moves a cloud sideways each frame at InitSpeed × Direction × SpeedFactor. SpeedFactor is static,
 * so when AudioManagerScript raises it at level changes, every cloud speeds up.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour
{
	public float Direction;
	public float InitSpeed;

	public static float SpeedFactor = 1f;

	Vector3 currentPosition;

	void Update()
	{
		currentPosition = transform.localPosition;
		transform.localPosition = new Vector3(currentPosition.x + Time.deltaTime * InitSpeed * Direction * SpeedFactor, currentPosition.y);

		// Checking the direction stops the cloud from flipping back while it is still past the
		// edge, for example at x = -705 already moving right.
		if((transform.localPosition.x <= -700f && Direction < 0f) || (transform.localPosition.x >= 700f && Direction > 0f))			//turn around at the screen edges
		{
			Direction *= -1f;
		}
	}
}
