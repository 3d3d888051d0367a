/*
 * Runs the character selection screen. The arrow buttons step displayedCharID through
 * AllCharacters, and SortOutDisplayStuff then refreshes the sprite, name, unlock text, arrow
 * buttons and Select button from DataManager's unlocked state. Selecting stores the shown ID in
 * DataManager.ChosenCharacter. Character 6 has no score cost; it is unlocked through a like button
 * that opens a page, and the unlock happens when the app pauses after that click. OpenFacebookPage
 * tries the app link first and falls back to the browser if the app did not pause within one
 * second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharShowroomScript : MonoBehaviour
{
	public Sprite[] AllCharacters;
	public Button LeftButton;
	public Button RightButton;
	public Button SelectButton;
	public Button FBLikeButton;
	public Text CharacterName;
	public Text CharacterCost;

	/// <summary>
	/// Rows are indexed by character ID: [ID,0] is the score shown and [ID,1] the total shown.
	/// ChangeNameAndCost uses fixed text for IDs 0, 4 and 6, so their -1 entries and the total for
	/// ID 1 are never read.
	/// </summary>
	public static int[,] CharCostArray = {{-1, -1}, {50, -1}, {120, 1111}, {200, 12345}, 
										{-1, -1}, {300, 24999}, {-1, -1}, {400, 54321},
										{500, 100001}};


	int displayedCharID;

	Image currentlyDispalyedImage;
	Color initColor = new Color(88f/255, 88f/255, 88f/255, 162f/255);
	Color lockedColor = new Color(0, 0, 0, 128f/255);
	/// <summary>
	/// Set only when OpenFacebookHyperlink receives 1. leftApp records whether the app paused after
	/// a page was opened.
	/// </summary>
	bool likeButtonClicked = false;
	bool leftApp = false;


	void Start()
	{
		currentlyDispalyedImage = GetComponent<Image>();
		// Opens on the chosen character, so Select shows as "Selected" at first.
		displayedCharID = DataManager.ChosenCharacter;

		SortOutDisplayStuff();
	}

	public void RightButtonPushed()
	{
		// Stops at the last index; with 9 sprites, for example, the ID never goes past 8.
		if(displayedCharID < AllCharacters.Length - 1)
		{
			displayedCharID++;
		}
		SortOutDisplayStuff();
	}

	public void LeftButtonPushed()
	{
		if(displayedCharID > 0)
		{
			displayedCharID--;
		}
		SortOutDisplayStuff();
	}

	void SortOutDisplayStuff()
	{
		currentlyDispalyedImage.sprite = AllCharacters[displayedCharID];
		ChangeNameAndCost(displayedCharID);
		DeactivateDirectionButtonsIfNecessary(displayedCharID);

		// The like button is hidden on every refresh and shown again only for character 6 while it
		// is locked, so it never stays on screen for another character.
		if(FBLikeButton.gameObject.activeSelf)																	//Deactivates if active
		{
			FBLikeButton.gameObject.SetActive(false);
		}

		if(DataManager.GetCharacterUnlockedState(displayedCharID))
		{
			SelectButton.gameObject.SetActive(true);

			// An unlocked character that is not the chosen one gets an enabled Select button; the
			// chosen one shows a disabled "Selected".
			if(displayedCharID != DataManager.ChosenCharacter)
			{
				SelectButton.GetComponentInChildren<Text>().text = "Select";
				SelectButton.interactable = true;
			}
			else
			{
				SelectButton.GetComponentInChildren<Text>().text = "Selected";		
				SelectButton.interactable = false;
			}
		}
		else
		{
			SelectButton.gameObject.SetActive(false);

			if(displayedCharID == 6)
			{
				FBLikeButton.gameObject.SetActive(true);
			}
		}
	}

	void DeactivateDirectionButtonsIfNecessary(int ID)
	{
		bool right = true;
		bool left = true;

		if(ID >= AllCharacters.Length - 1)
		{
			right = false;
		}
		if(ID <= 0)
		{
			left = false;
		}

		RightButton.interactable = right;
		LeftButton.interactable = left;
	}

	void ChangeNameAndCost(int ID)
	{
		bool unlocked = DataManager.GetCharacterUnlockedState(ID);
		// Starts with the locked look, red cost text and a darkened sprite; the unlocked check
		// after the switch overrides it.
		CharacterCost.color = Color.red;
		currentlyDispalyedImage.color = lockedColor;

		switch (ID)
		{
		case 0:
		{
			CharacterName.text = "Piggy";
			CharacterCost.text = string.Empty;
			break;
		}
		case 1:
		{
			CharacterName.text = "Poopy";
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString() + "\nto unlock";
			break;
		}
		case 2:
		{
			CharacterName.text = "Nyan";
			// For example, ID 2 shows "Score 120  or  Total 1111" on one line and "to unlock" on
			// the next.
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString () + "  or  Total " + CharCostArray[ID, 1].ToString () + "\nto unlock";
			break;
		}
		case 3:
		{
			CharacterName.text = "Saru";
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString () + "  or  Total " + CharCostArray[ID, 1].ToString () + "\nto unlock";
			break;
		}
		case 4:
		{
			CharacterName.text = "Pissed";
			CharacterCost.text = "Score 150 3 times in a row\nto unlock";
			break;
		}
		case 5:
		{
			CharacterName.text = "Kalu";
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString () + "  or  Total " + CharCostArray[ID, 1].ToString () + "\nto unlock";
			break;
		}
		case 6:
		{
			CharacterName.text = "Hu";
			CharacterCost.text = string.Empty;
			break;
		}
		case 7:
		{
			CharacterName.text = "Zo";
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString () + "  or  Total " + CharCostArray[ID, 1].ToString () + "\nto unlock";
			break;
		}
		case 8:
		{
			CharacterName.text = "Pandu";
			CharacterCost.text = "Score " + CharCostArray[ID, 0].ToString () + "  or  Total " + CharCostArray[ID, 1].ToString () + "\nto unlock";
			break;
		}
		}

		// An unlocked character never shows a cost, whatever its case above wrote.
		if(unlocked)
		{
			CharacterCost.color = initColor;
			CharacterCost.text = string.Empty;
			currentlyDispalyedImage.color = Color.white;
		}
	}

	public void SelectClikced()
	{
		// Only the Select button is updated, because the arrows and cost text do not depend on
		// which character is chosen.
		DataManager.ChosenCharacter = displayedCharID;
		SelectButton.GetComponentInChildren<Text>().text = "Selected";		
		SelectButton.interactable = false;
	}



	/// <summary>
	/// Passing 1 marks the like button, so the next pause unlocks character 6; any other value only
	/// opens the page.
	/// </summary>
	public void OpenFacebookHyperlink(int i = 0)
	{
		StartCoroutine(OpenFacebookPage());
		if(i == 1)
		{
			likeButtonClicked = true;
		}
	}

	/// <summary>
	/// Pausing the app means it left for the page, so leftApp is set and the browser fallback is
	/// skipped. After a like click, that also unlocks 6. On resume, the display refreshes so Select
	/// replaces the like button.
	/// </summary>
	void OnApplicationPause(bool b)
	{
		if(b)
			leftApp = true;
		if(likeButtonClicked)
		{
			if(b && !DataManager.GetCharacterUnlockedState(6))
			{
				leftApp = true;
				DataManager.UnlockCharacter(6);
			}
			else if(!b && FBLikeButton.gameObject.activeSelf)
			{
				SortOutDisplayStuff();
			}
		}
	}

	//tries to open in app but if not, opens in browser
	IEnumerator OpenFacebookPage()
	{
		// Cleared before opening, so a pause from an earlier attempt cannot cancel this attempt's
		// browser fallback.
		leftApp = false;
		Application.OpenURL("fb://page/YOUR_FACEBOOK_PAGE_ID");
		// During this second, a switch to the app triggers OnApplicationPause, which sets leftApp.
		yield return new WaitForSeconds(1);

		if(leftApp)
		{
			// Cleared so the next attempt starts fresh.
			leftApp = false;
			yield break;
		}
		else
		{
			Application.OpenURL("https://www.facebook.com/beeblegames/home");
		}
	}
}
