/*
 * Flashes an image each time its object is enabled. The stored starting color is restored, its
 * alpha fades from 1 to 0 over 0.2 seconds, and then the object disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BoomPanelScript : MonoBehaviour
{
	public Image boom;

	Color initCol;

	void Awake()
	{
		// Captured once, so every re-enable restarts the flash from the same color.
		initCol = boom.color;
	}

	void OnEnable()
	{
		boom.color = initCol;
		StartCoroutine(BoomSequence());
	}

	IEnumerator BoomSequence()
	{
		float timer = 0; // Timer variable
		float time = 0.2f; // Time taken for transition

		while(timer <= time)
		{

			timer += Time.deltaTime;
			float transparency = Mathf.Lerp(1f, 0f, timer/time); 
			Color change = boom.color;
			change.a = transparency;
			boom.color = change;
			yield return 0; // Wait till next frame
		}
		this.gameObject.SetActive(false);
	}
}
