using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeInScript : MonoBehaviour
{
	Image fadingPanel;

	void Awake()
	{
		fadingPanel = GetComponent<Image>();
	}

	/// <summary>
	/// Runs on every scene load while the panel is active. It fades alpha 1 to 0 over 0.2 s, then
	/// hides itself. It is started by name, so the method name must stay FadeInNow.
	/// </summary>
	void OnLevelWasLoaded()																	//invoked when any new scene is loaded in
	{
		StartCoroutine("FadeInNow");
	}

	IEnumerator FadeInNow()
	{
		float timer = 0; 																	//timer for sorting out the lerp of the fading panels alpha
		float time = 0.2f; 																	//how long the entire fade in takes

		while(timer <= time)
		{

			timer += Time.deltaTime;
			float transparency = Mathf.Lerp(1f, 0f, timer/time); 
			Color change = fadingPanel.color;
			change.a = transparency;
			fadingPanel.color = change;
			yield return 0;
		}
		this.gameObject.SetActive(false);
	}
}
