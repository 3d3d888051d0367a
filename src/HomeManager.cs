using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HomeManager : MonoBehaviour 
{
	public Text DisplayBestScore;
	public Text DisplayTotalScore;
	public GameObject NoInternet;

	int HighScore;
	int TotalScore;

	void Start() 
	{
		HighScore = DataManager.HighScore;
		TotalScore = DataManager.TotalScore;

		DisplayBestScore.text = ("Best: " + HighScore);
		DisplayTotalScore.text = ("Total: " + TotalScore);
	}

	public void WatchAdFor1kPressed()
	{
		AdManagerScript.PlayUnityRewardedVideoAd(value =>
			{
				if (value == 0)
				{
					// The stored total is read as the start value before the next line overwrites
					// it, e.g. 500 counts up to 1500.
					TotalScore += 1000;
					GetComponent<AudioSource>().Play();
					StartCoroutine(LerpUpTotalScore(DataManager.TotalScore, TotalScore));
					DataManager.TotalScore = TotalScore;
					NoInternet.gameObject.SetActive(false);

				}																	//unity ad finish
				else if(value == 2)													//unity not ready, so activate text warning
				{
					NoInternet.gameObject.SetActive(true);
				}
				else
				{
					NoInternet.gameObject.SetActive(false); 								//unity ad just skipped
				}
			});
	}

	/// <summary>
	/// Counts up over 0.6 s. The last step has an interpolant ≥ 1, which Lerp clamps, so the final
	/// frame shows fin exactly.
	/// </summary>
	IEnumerator LerpUpTotalScore(int init, int fin)
	{
		float timer = 0; 																	//timer for sorting out the lerp of the displayed total
		float time = 0.6f; 																	//how long the entire count up takes
		float interpolant = 0;

		while(timer < time)
		{
			timer += Time.deltaTime;
			interpolant = timer/time;
			DisplayTotalScore.text = ("Total: " + Mathf.RoundToInt(Mathf.Lerp(init, fin, interpolant)));
			yield return 0;
		}

		yield break;
	}
}
