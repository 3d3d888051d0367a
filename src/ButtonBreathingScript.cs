/*
 * Makes an object pulse by adding a sine offset of up to ±0.1 to its starting x and y scale, one
 * cycle about every 1.26 seconds.
 */
using UnityEngine;

public class ButtonBreathingScript : MonoBehaviour
{
	Vector3 initScale;

	void Start()
	{
		initScale = transform.localScale;
	}

	void Update()
	{
		float change = 0.1f * Mathf.Sin(5 * Time.time);
		Vector3 newVec = new Vector3(initScale.x + change, initScale.y + change, initScale.z);
		transform.localScale = newVec;
	}
}
