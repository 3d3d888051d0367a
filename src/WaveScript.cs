/*
 * Scrolls the water blocks left in an endless loop using tags: the block tagged "4" leads and
 * moves on its own, while each other block sits (4 − tag) × 618 to its right every frame. When the
 * leader passes x −1509 it wraps 618 to the right of the block tagged "1", then takes tag "1"
 * while the rest each gain one.
 */
using UnityEngine;

public class WaveScript : MonoBehaviour
{
	public GameObject[] waterBlocks;
	GameObject first ;
	Vector3 currentPosition;
	Transform WaterBlockToFollow;
	float multiplicationFactor; 

	// Update is called once per frame
	void Update()
	{
		//move it
		if (gameObject.CompareTag ("4"))
		{
			currentPosition = transform.localPosition;
			//4 is how many pictures are used to portray the ocean
			transform.localPosition = new Vector3 ( currentPosition.x -(Time.deltaTime*100*(Mathf.Round(CloudScript.SpeedFactor/4) + 1)), currentPosition.y);

			if (transform.localPosition.x <= -1509)
			{
				foreach (GameObject go in waterBlocks)
				{
					if (go.CompareTag ("1"))
						first = go;
				}

				Vector3 waterBlockPos = first.transform.localPosition + new Vector3 (618, 0,0);
				transform.localPosition = waterBlockPos;
				ResetTags ();
			}
		}
		else
		{
			foreach (GameObject go in waterBlocks)
			{
				if (go.CompareTag ("4"))
				{
					WaterBlockToFollow = go.transform;
				}
			}

			// Example: tag "1" gives factor 3, placing that block 1854 units right of the leader;
			// tags must parse as integers.
			multiplicationFactor = 4 - int.Parse (gameObject.tag);
			transform.localPosition = WaterBlockToFollow.localPosition + new Vector3 ( multiplicationFactor*618, 0, 0);
		}
	}

	void ResetTags()
	{
		for (int i = 0; i < waterBlocks.Length; i++)
		{
			if (!waterBlocks [i].CompareTag ("4"))
			{
				// The old "3" becomes the new leader "4", since it was already next in line to the
				// right of the wrapping block.
				waterBlocks [i].tag = (int.Parse (waterBlocks [i].tag) + 1).ToString ();
				
			}
		}
		gameObject.tag = "1";
	}
}
