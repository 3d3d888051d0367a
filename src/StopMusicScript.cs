/*
 * Unity component that defines an OnEnable hook, which Unity calls each time its GameObject
 * becomes enabled.
 */
using UnityEngine;

public class StopMusicScript : MonoBehaviour {

	void OnEnable()
	{
	}
}
