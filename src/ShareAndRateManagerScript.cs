using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Shares a bundled picture with a score message through the Android share sheet, and opens the
/// store listing for rating.
/// </summary>
public class ShareAndRateManagerScript : MonoBehaviour
{
	/// <summary>
	/// Stays true while the share coroutine runs, so presses during a share start nothing new.
	/// </summary>
	bool isProcessing = false;

	string shareText = "Challenge u to beat my score\n"; //The sharing message to be sent via FB/Whatsapp.
	string gameLink = "Download 'Climbo' on play store@ \nhttps://play.google.com/store/apps/details?id=com.norrario.climbo"; //The other part of the sharing message (an advertisement for the game). Normally contains the link to the game at the specific app stores. Formerly a preset part of the same shareText, it's a different field now to allow for easier differentiation between the two parts.
	string subject = "Stuck in (c)limbo, how far can you climb?"; //In case the email client chosen doesn't allow sending without a subject for some reason, it can pre-type a subject to be sent as the subject of the email.
	string imageName = "SharePic"; //Name of the resource holding the image to be shared.


	public void RatePressed()
	{
		// The market URI scheme hands the request to an installed store app instead of a browser.
		Application.OpenURL("market://details?id=com.norrario.climbo");
	}

	public void shareImage()
	{
		if (isProcessing == false)
		{
			StartCoroutine (ShareScreenshot ());
		}
	}

	IEnumerator ShareScreenshot()
	{
		// Rebuilt on each share so the message always carries the current high score.
		shareText = "I dare thou to beat mine Climbo record of " + DataManager.HighScore + "\n";
		isProcessing = true;
		yield return new WaitForEndOfFrame ();

		Texture2D screenTexture = new Texture2D (1080, 1080, TextureFormat.RGB24, true);
		screenTexture.Apply ();

		// The image has to be a TextAsset under a Resources folder; if it is missing, Load gives
		// null and reading bytes throws.
		byte[] dataToSave =  ((TextAsset)Resources.Load (imageName)).bytes;
		// Named to the second, so each share normally writes a new file; two shares in the same
		// second write to one name.
		string destination = Path.Combine (Application.persistentDataPath, System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss") + ".png"); //store image locally. Not good to store it online or in some shared folder 
		File.WriteAllBytes (destination, dataToSave);

		// Android Java classes exist only on a device; in the editor the file is written but no
		// share sheet opens.
		if (!Application.isEditor) //execute if the game isn't running in the editor
		{
			//create intent sending message
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent", new object[0]);
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND")); //intent object defined as the one that sends the value out.

			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + destination);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject); //attaches the file specified to be sent with the intent object.

			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), shareText + gameLink);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
			intentObject.Call<AndroidJavaObject> ("setType", "image/png");

			//Setting parent context for launching intent
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			// The intent is launched from Unity's running activity, which gives it the context it
			// needs.
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

			//launch
			currentActivity.Call ("startActivity", intentObject);
		}
		Destroy (screenTexture);
		isProcessing = false;
	}
}
