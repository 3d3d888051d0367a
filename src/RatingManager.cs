/*
 * Handles the rating panel's star buttons. Every choice sets RateShareCounter to 1, so
 * PlayManagerScript offers sharing instead of rating afterwards. One to three stars show a message
 * and leave only buttons[5] visible, while four or five open the store page after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RatingManager : MonoBehaviour {

	public Text tField;
	public GameObject[] buttons;

	public void OneStar ()
	{
		DataManager.RateShareCounter = 1;

		tField.text = "Pls write to us at contact@studio.example";
		foreach (GameObject g in buttons)
		{
			g.SetActive(false);
		}
		// buttons needs at least six entries.
		buttons [5].SetActive (true);
	}

	public void TwoStar ()
	{
		DataManager.RateShareCounter = 1;

		tField.text = "Pls write to us at contact@studio.example";
		foreach (GameObject g in buttons)
		{
			g.SetActive(false);
		}
		buttons [5].SetActive (true);
	}

	public void ThreeStar ()
	{
		DataManager.RateShareCounter = 1;

		tField.text = "Thank you!";
		foreach (GameObject g in buttons)
		{
			g.SetActive(false);
		}
		buttons [5].SetActive (true);
	}

	public void FourStar ()
	{
		DataManager.RateShareCounter = 1;

		tField.text = "Thank you! Please rate us on the play store";
		StartCoroutine (RedirectToPlayStore());
	}

	public void FiveStar ()
	{
		DataManager.RateShareCounter = 1;

		tField.text = "Thank you! Please rate us on the play store";
		StartCoroutine (RedirectToPlayStore());
	}

	IEnumerator RedirectToPlayStore ()
	{
		// The two-second wait keeps the thank-you text readable before the store opens and the
		// panel hides.
		yield return new WaitForSeconds (2f);
		Application.OpenURL("market://details?id=com.example.climbo");
		this.gameObject.SetActive(false);
	}
}
