using UnityEngine;

public class EagleScript : MonoBehaviour 
{
	public GameObject Eagle;

	//places the eagle at a random height and direction, activates it and returns true
	public bool SendEagle()
	{
		print("HERE");
		// The height is random in 0 to 530. The integer Random.Range(0, 2) gives 0 or 1, so half
		// the eagles are mirrored through a negative x scale.
		float newPos = Random.Range(0f, 530f);
		float directionChanger = 1f;
		if(Random.Range(0, 2) == 1)
		{
			directionChanger = -1f;
		}

		transform.localPosition = new Vector3(transform.localPosition.x, 
			newPos, transform.localPosition.z);
		transform.localScale = new Vector3(directionChanger, 1, 1);
		Eagle.SetActive(true);
		return true;
	}
}
