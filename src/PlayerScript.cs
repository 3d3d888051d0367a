/*
 * Controls the player character's physics, scoring and death. Each frame it classifies vertical
 * velocity as rising, falling or still. On a change it makes the step colliders triggers while
 * rising, so the player passes up through them, and solid otherwise, so it lands and is parented
 * to the step. Passing step triggers scores through PlayManagerScript, and touching the sky or
 * dropping below the water ends the run. OnEnable restores the start state, which lets
 * ContinueGame reuse the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;


public class PlayerScript : MonoBehaviour
{
	private bool isDead;
	private Rigidbody2D myRB;
	private Collider2D myCol;
	private RectTransform r;
	private Animator anim;
	private Image playerAvatar;
	public Collider2D [] StepColliders;
	public Sprite[] AllCharAvatars;
	public AudioClip[] AllCharAudios;

	public Transform WaterBlock;
	public GameObject BoomPanel, Splash;
	private PlayManagerScript playManager;
	private Vector3 initPos;
	private Quaternion initRot;
	/// <summary>
	/// Makes KillChar's effects run only once per activation.
	/// </summary>
	private int OneKillCounter = 0;

	/// <summary>
	/// 0 means no vertical motion, 1 rising and 2 falling.
	/// </summary>
	private int VYSign, lastFrameVYSign;

	private TouchHandlerScript touchHandler;

	void Awake ()
	{
		touchHandler = FindObjectOfType<TouchHandlerScript>();
		myRB = GetComponent<Rigidbody2D>();
		myCol = GetComponent<Collider2D>();
		r = GetComponent<RectTransform>();
		anim = GetComponent<Animator>();
		playerAvatar = GetComponent<Image>();
		playManager = FindObjectOfType<PlayManagerScript> ();
		initPos = transform.localPosition;
		initRot = transform.localRotation;
    }

	void OnLevelWasLoaded (int level)
	{
		if (level == 2)
		{
			int currentChar = DataManager.ChosenCharacter;
			// The chosen id indexes both arrays, so each needs an entry for every selectable
			// character.
			playerAvatar.sprite = AllCharAvatars [currentChar];
			gameObject.GetComponent<AudioSource> ().clip = AllCharAudios [currentChar];
		}
	}

	void OnEnable ()
	{
		OneKillCounter = 0;
		VYSign = 0;
		lastFrameVYSign = 0;
		isDead = false;
		transform.localPosition = initPos;
		transform.localRotation = Quaternion.identity;

		touchHandler.enabled = true;
		myRB.isKinematic = true;
		myRB.constraints = RigidbodyConstraints2D.FreezeRotation;
		// The body stays kinematic, with X and rotation frozen, until KillChar releases it.
		myRB.constraints |= RigidbodyConstraints2D.FreezePositionX;
		anim.ResetTrigger ("ResetChar");
	}

	void Update ()
	{
		if(myRB.velocity.y==0f)
		{
			lastFrameVYSign = VYSign;
			VYSign = 0;
		}else if(myRB.velocity.y>0f)
		{
			lastFrameVYSign = VYSign;
			VYSign = 1;
		}else if(myRB.velocity.y<0f)
		{
			lastFrameVYSign = VYSign;
			VYSign = 2;
		}

		if(lastFrameVYSign != VYSign && !isDead)
		{
			if(myRB.velocity.y > 0)
			{
				foreach (Collider2D col in StepColliders)
				{
					col.isTrigger = true;
				}
			}
			else
			{
				foreach (Collider2D col in StepColliders)
				{
					col.isTrigger = false;
				}
			}
		}

		// Deactivating the object at the end stops Update, so this block runs once per activation.
		if (transform.position.y <= WaterBlock.position.y) 
		{
			touchHandler.enabled = false;
			isDead = true;
			playManager.GameOverStatus = true;
			Splash.transform.position = transform.position;
			Splash.SetActive(true);
			WaterBlock.GetComponent<AudioSource>().Play();
			RequestPlayManagerToShowPanel ();
			gameObject.SetActive (false);
		}
    }

	void OnCollisionEnter2D (Collision2D c)
	{
		if(!isDead)
		{
			transform.parent = c.collider.transform;
			myRB.isKinematic = true;
			// Local y is half the sum of the two heights: a step 40 high and a player 60 high give
			// 50.
			transform.localPosition = new Vector3(transform.localPosition.x, (c.gameObject.GetComponent<RectTransform>().sizeDelta.y + r.sizeDelta.y) / 2, transform.localPosition.z);
		}
	}

	void OnTriggerEnter2D (Collider2D col) {

		if (col.CompareTag ("1") || col.CompareTag ("2") || col.CompareTag ("3") || col.CompareTag ("4") || col.CompareTag ("5")|| col.CompareTag ("6"))
		{
			if(isDead == false)
			{
				playManager.IncrementDisplayScore();
				playManager.IncreaseHealth = true;
			}
		}
		if (col.CompareTag ("Sky")) {
			playManager.GameOverStatus = true;
			KillChar ();
		}
	}

	void RequestPlayManagerToShowPanel ()
	{
		// && short-circuits, so the self-incrementing GamesOverSinceContinue is only read, and
		// counted, once the level exceeds a random 4–6 and the score is below the best.
		if(playManager.Level > UnityEngine.Random.Range(4, 7) && playManager.Score < DataManager.HighScore && DataManager.GamesOverSinceContinue > 3)
		{
			playManager.ShowContinueBar ();
			DataManager.GamesOverSinceContinue = 0;
		}
		else
		{
			playManager.GameOver ();
		}
	}

	public void KillChar ()
	{
		if (OneKillCounter == 0)
		{
			OneKillCounter++;

			BoomPanel.SetActive(true);
			playManager.PlayPunchSound ();
			touchHandler.enabled = false;
			isDead = true;

			foreach (Collider2D col in StepColliders) 
			{
				col.isTrigger = true;
			}

			if (myRB != null) 
			{
				// Releasing the body and turning the steps into triggers lets it fly off and fall
				// through the steps into the water. That reaches the game-over path in Update.
				myRB.isKinematic = false;
				myRB.constraints = RigidbodyConstraints2D.None;
				myRB.velocity = new Vector2 (-300, 100);
			}

			if (anim != null)
			{
				anim.SetTrigger ("DeadChar");
			}
		}
	}

}
