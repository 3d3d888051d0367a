using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelDisplayScript : MonoBehaviour
{
	Text t;

	void Awake()
	{
		t = GetComponent<Text>();
	}

	/// <summary>
	/// Each enable fades in over 0.1 s, holds 1 s, fades out over 0.1 s, then hides the text. The
	/// coroutines are started by name, so the method names must match these strings.
	/// </summary>
	void OnEnable()
	{
		StartCoroutine("FadeIn");
	}

	IEnumerator FadeIn()
	{
		float timer = 0; 																	//timer for sorting out the lerp of the text's alpha
		float time = 0.1f; 																	//how long the entire fade in takes

		while(timer <= time)
		{

			timer += Time.deltaTime;
			float transparency = Mathf.Lerp(0 , 1, timer/time); 
			// Only alpha changes; the text keeps its RGB.
			Color change = t.color;
			change.a = transparency;
			t.color = change;
			yield return 0;
		}
		yield return new WaitForSeconds(1f);

		StartCoroutine("FadeOut");
	}

	IEnumerator FadeOut()
	{
		float timer = 0; 																	//timer for sorting out the lerp of the text's alpha
		float time = 0.1f; 																	//how long the entire fade out takes

		while(timer <= time)
		{

			timer += Time.deltaTime;
			float transparency = Mathf.Lerp(1, 0, timer/time); 
			Color change = t.color;
			change.a = transparency;
			t.color = change;
			yield return 0;
		}
		this.gameObject.SetActive(false);
	}
}
