/*
 * Keeps the steps stacked 150 units apart by their tags: the step tagged "6" is the leader that
 * touch input drags, and each other step places itself (6 − tag) × 150 above it every physics
 * frame. When the leader falls to y −400 it moves 150 above the step tagged "1" and plays a sound,
 * and the tags rotate.
 */
using UnityEngine;

public class StepScript : MonoBehaviour {


	public GameObject[] steps;
	GameObject first ;
	Transform StepToFollow;
	float multiplicationFactor; 
	AudioSource stepAudio;

	// Use this for initialization
	void Start () {
		stepAudio = GetComponent<AudioSource> ();
	}
	
	void FixedUpdate () 
	{
		if (gameObject.CompareTag ("6"))
		{
			if (transform.localPosition.y <= -400f)
			{
				foreach (GameObject go in steps)
				{
					if (go.CompareTag ("1"))
						first = go;
				}
				stepAudio.Play ();
				Vector3 stepPos = first.transform.localPosition + new Vector3 (0, 150, 0);
				transform.localPosition = stepPos;
				ResetTags ();
			}
		}

		else
		{
			foreach (GameObject go in steps)
			{
				if (go.CompareTag ("6"))
				{
					StepToFollow = go.transform;
				}
			}

			// Example: tag "2" gives factor 4, so 600 above the leader; every tag must parse as an
			// integer or int.Parse throws.
			multiplicationFactor = 6 - int.Parse (gameObject.tag);
			transform.localPosition = StepToFollow.localPosition + new Vector3 (0, multiplicationFactor * 150, 0);
		}
	}

	void ResetTags()
	{
		for (int i = 0; i < steps.Length; i++)
		{
			if (!steps [i].CompareTag ("6"))
			{
				// Each non-leader tag gains one, so the old "5" becomes the new leader "6" while
				// this step becomes the top "1".
				steps [i].tag = (int.Parse (steps [i].tag) + 1).ToString ();

			}
		}
		gameObject.tag = "1";
	}
}
