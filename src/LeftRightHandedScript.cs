using UnityEngine;
using UnityEngine.UI;

public class LeftRightHandedScript : MonoBehaviour 
{
	Text t;

	void Start () 
	{
		t = GetComponent<Text>();																//get text link

		// CONTROLS 0 or unset means right hand; 1 means left hand.
		if(PlayerPrefs.GetInt("CONTROLS", 0) == 0)												//set what's the text written on screen
			t.text = "RIGHT HAND TAP";
		else
			t.text = "LEFT HAND TAP";
	}

	/// <summary>
	/// OnEnable can run before Start, so it fetches the Text itself.
	/// </summary>
	void OnEnable ()
	{
		if(t == null)
			t = GetComponent<Text>();

		if(PlayerPrefs.GetInt("CONTROLS", 0) == 0)												//set what's the text written on screen
			t.text = "RIGHT HAND TAP";
		else
			t.text = "LEFT HAND TAP";
	}
		

	public void ToggleControls()
	{
		if(PlayerPrefs.GetInt("CONTROLS", 0) == 0)												//SetPlayerPrefs on what hand is to be used
		{
			PlayerPrefs.SetInt("CONTROLS", 1);
			t.text = "LEFT HAND TAP";
		}
		else
		{
			PlayerPrefs.SetInt("CONTROLS", 0);
			t.text = "RIGHT HAND TAP";
		}
	}
}
