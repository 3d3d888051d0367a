/*
 * Runs the continue prompt. A bar shrinks by 80 units a second, and when it reaches zero
 * pm.GameOver is called once. A rewarded ad can continue the game instead. OnEnable resets the
 * bar, the warning and the flag each time the panel appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueScript : MonoBehaviour
{
	public RectTransform ContBar;
	public PlayManagerScript pm;
	public Text NoNet;

	bool gameisdone = false;

	Vector2 s;

	void Awake()
	{
		s = ContBar.sizeDelta;
		pm = FindObjectOfType<PlayManagerScript>();
		NoNet.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		ContBar.sizeDelta = new Vector2(s.x, s.y);
		NoNet.gameObject.SetActive(false);
		gameisdone = false;
	}

	void Update()
	{
		float newHor = ContBar.sizeDelta.x - Time.deltaTime * 80;
		// For example, a bar 400 wide empties after 5 seconds.
		newHor = Mathf.Clamp (newHor, 0, s.x);

		//PlayManager gameover because time has expired
		if(newHor == 0 && !gameisdone)
		{
			// Stops GameOver from being called on every frame while the bar stays at zero.
			gameisdone = true;
			pm.GameOver ();
		}

		ContBar.sizeDelta = new Vector2(newHor, s.y);
	}

	public void ShowAdForContinue()
	{
		AdManagerScript.PlayUnityRewardedVideoAd(value =>
			{
				// 0 continues the game and hides the panel, 2 shows the no-internet text, and a
				// skip or failure only hides that text.
				if (value == 0)
				{
					pm.ContinueGame();
					NoNet.gameObject.SetActive(false);
					this.gameObject.SetActive(false);
				}																	//unity ad finish
				else if(value == 2)													//unity not ready, so activate text warning
				{
					NoNet.gameObject.SetActive(true);
				}
				else
				{
					NoNet.gameObject.SetActive(false); 								//unity ad just skipped
				}
			});
	}
}
