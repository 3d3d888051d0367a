/*
 * Awake records the local positions of the first six steps; ResetSteps restores them, retags them
 * "1" to "6" in array order and returns the fifth step.
 */
using UnityEngine;
using UnityEngine.UI;

public class StepManagerScript : MonoBehaviour {

	public Transform[] steps;
	Vector3[] stepPositions;

	void Awake()
	{
		stepPositions = new Vector3[6];
		for (int i=0; i<6; i++)
			stepPositions [i] = steps[i].localPosition;
	}
	public Transform ResetSteps()
	{
		for(int i=0; i<6; i++)
			steps [i].localPosition = stepPositions [i];
		for (int i=0; i<6; i++)
			steps [i].tag = (i + 1).ToString ();
		return steps [4];
	}
}
