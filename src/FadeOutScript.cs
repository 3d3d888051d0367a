using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class FadeOutScript : MonoBehaviour
{
	public AudioSource sfx;

	Image FadeOut;

	void Awake()
	{
		FadeOut = GetComponent<Image>();
	}


	public void PlayButtonPushed()																	//Called when play button pushed
	{
		// A missing key reads as 0, meaning never played. The flag is saved before loading, so
		// only the first Play goes to the tutorial.
		if(PlayerPrefs.GetInt("FIRST_GAME", 0) == 0)												//If first time being pushed, go to tutorial
		{
			PlayerPrefs.SetInt("FIRST_GAME", 1);
			PlayerPrefs.Save();
			// The object is activated first because coroutines cannot start on an inactive object.
			this.gameObject.SetActive(true);
			StartCoroutine(FadeOutNow("03_TutorialScene"));
		}
		else																						//If already pushed once, go to playscene
		{
			this.gameObject.SetActive(true);
			StartCoroutine(FadeOutNow("02_PlayScene"));
		}
	}

	public void TutorialButtonPushed()																//If tutorial button pushed		
	{
		this.gameObject.SetActive(true);
		StartCoroutine(FadeOutNow("03_TutorialScene"));
	}

	public void MenuButtonPushed(int i = 0)																//If coming from play/ gameover as well
	{
		// i == 1 also clears the new-character notification.
		if(i == 1 && DataManager.NewCharNotif)
		{
			DataManager.NewCharNotif = false;
		}
		this.gameObject.SetActive(true);
		StartCoroutine(FadeOutNow("01_MenuScene"));
	}

	IEnumerator FadeOutNow(string name)
	{
		float timer = 0; 
		float time = 0.18f; 
	
		// Alpha ramps 0 to 0.85 over 0.18 s. With sfx, loading waits until the sound also ends.
		// Lerp clamps, so alpha holds at 0.85 meanwhile.
		if(sfx == null)
		{
			while(timer <= time)
			{
				timer += Time.deltaTime;
				float transparency = Mathf.Lerp(0 , 0.85f, timer/time); 
				Color change = FadeOut.color;
				change.a = transparency;
				FadeOut.color = change;
				yield return 0;
			}
		}
		else																						//if transitioning with sfx, wait for sfx to finish
		{
			while(timer <= time || sfx.isPlaying)
			{
				timer += Time.deltaTime;
				float transparency = Mathf.Lerp(0 , 0.85f, timer/time); 
				Color change = FadeOut.color;
				change.a = transparency;
				FadeOut.color = change;
				yield return 0;
			}
		}
		// The scene names passed in must match scenes in the build.
		SceneManager.LoadScene(name);
	}
}
