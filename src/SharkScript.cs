/*
 * Launches a shark from its starting pose with a random upward speed and shows a splash where it
 * meets water. Start records the pose and body; each JumpShark restores that pose, makes the body
 * dynamic and sets its velocity.
 */
using UnityEngine;

public class SharkScript : MonoBehaviour
{
	public GameObject splash;
	Rigidbody2D myRB_Shark;
	Vector3 pos;
	Quaternion rot;
	float[] JumpSpeeds = {2200,2400,2600,2800,3000};

	void Start()
	{
		pos = transform.position;
		rot = transform.rotation;
		myRB_Shark = GetComponent<Rigidbody2D> ();
	}
	public void JumpShark()
	{
		myRB_Shark.isKinematic = false;
		transform.position = pos;
		transform.rotation = rot;
		// Horizontal speed is fixed at -550; the vertical speed is one of the five entries, since
		// integer Random.Range excludes its maximum and returns an index from 0 to 4.
		myRB_Shark.velocity = new Vector3 (-550, JumpSpeeds[Random.Range(0,JumpSpeeds.Length)]);
		myRB_Shark.angularVelocity = 140;
	}
	void OnTriggerEnter2D(Collider2D c)
	{
		if (c.CompareTag ("Water") && !myRB_Shark.isKinematic)
		{
			splash.transform.position = new Vector3 (transform.position.x,splash.transform.position.y);
			splash.SetActive (true);

		}
	}
	void OnTriggerExit2D(Collider2D c)
	{
		if (c.CompareTag ("Water"))
		{
			splash.transform.position = new Vector3 (transform.position.x,splash.transform.position.y);
			splash.SetActive (true);
		}
	}
}
