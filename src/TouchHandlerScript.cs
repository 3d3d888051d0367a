/*
 * Turns touches into step scrolling and player jumps. The screen is split in half, and ControlKey
 * decides which half drags the steps (left when 0, right otherwise) and which makes the player
 * jump. Dragging moves only the step tagged "6", which the other steps follow; on release, the
 * last drag speed keeps scrolling all children and eases to zero within one second. Only the first
 * two touches are read each frame.
 */
using UnityEngine;

public class TouchHandlerScript : MonoBehaviour 
{
	public Transform[] childList;
	public Rigidbody2D player;
	public Transform ladder;

	float lastFramePosition; // where the finger was on previous frame
	float releaseScrollSpeed; // how fast to scroll in pixels per sec when finger is released
	/// <summary>
	/// Speed captured at release that drives the coast; only negative values make the steps coast.
	/// </summary>
	float freeScrollSpeed;
	/// <summary>
	/// Seconds since the coast began, used as the Lerp parameter that fades the coast speed.
	/// </summary>
	float interpolant; 
	Vector2 fingerStartPos = Vector2.zero; // where the finger started this swipe
	float fingerStartTime; // time that the finger started in this swipe
	bool postSwipeScroll = false;
	bool swipeInitialised = false;
	Transform StepToFollow;

	bool tapInitiated = false;

	/// <summary>
	/// 0 puts dragging on the left half and jumping on the right; any other value swaps the halves.
	/// </summary>
	int ControlKey;

	AudioSource playerAudio;

	void Awake()
	{
		playerAudio = player.gameObject.GetComponent<AudioSource> ();
		// Read only once here, so a changed "CONTROLS" setting applies only to a newly created
		// handler.
		ControlKey = PlayerPrefs.GetInt ("CONTROLS", 0);
	}
	void OnEnable()
	{
		// Clears all swipe and coast state so a re-enabled handler does not resume an old drag.
		lastFramePosition = 0f;
		releaseScrollSpeed = 0f;
		freeScrollSpeed = 0f;
		interpolant = 0f;
		fingerStartTime = 0;
		postSwipeScroll = false;
		swipeInitialised = false;
		tapInitiated = false;
	}

	void Update ()
	{
		if (ControlKey == 0)
		{
			if (Input.touchCount > 0)
			{ // if there is a touch on each frame
				int touchesCount = Mathf.Clamp (Input.touchCount, 1, 2);
				for (int i = 0; i < touchesCount; i++)
				{
					Touch touch = Input.touches [i];

					if (touch.position.x < Screen.width / 2f)
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							// A new touch on the drag half arms a swipe and cancels any coast in
							// progress.
							if (!swipeInitialised)
							{
								swipeInitialised = true;
								postSwipeScroll = false;

								interpolant = 0;

							} else
							{
							
							}
							break;

						case TouchPhase.Stationary:
							// A finger that holds still ends the swipe and needs a fresh touch to
							// drag again; lastFramePosition 0 marks that there is no previous
							// sample.
							swipeInitialised = false;
							lastFramePosition = 0f;
							break;

						case TouchPhase.Moved:
							if (swipeInitialised)
							{
								// Example at 60 fps: a 30 px downward move gives −30/0.0167 ≈
								// −1800 px/s, and a 60 px move gives −3600, clamped to −2990.
								// Upward moves and the first sample give 0, so only downward drags
								// move the steps.
								releaseScrollSpeed = (touch.position.y - lastFramePosition) / Time.deltaTime;
								if (releaseScrollSpeed < -2990)
									releaseScrollSpeed = -2990;
								if (lastFramePosition == 0 || releaseScrollSpeed >= 0)
									releaseScrollSpeed = 0;
								lastFramePosition = touch.position.y;
								// The leader is looked up by tag each time because StepScript
								// rotates the tags as steps wrap around.
								for (int j = 0; j < childList.Length; j++)
								{
									if (childList [j].CompareTag ("6"))
									{
										StepToFollow = childList [j];
									}
								}
								Vector2 stepPos = StepToFollow.localPosition;
								// Speed × deltaTime cancels back to the finger's own downward
								// delta unless the speed was clamped.
								stepPos = new Vector2 (stepPos.x, stepPos.y + (releaseScrollSpeed) * Time.deltaTime);
								StepToFollow.localPosition = stepPos;
							}
							break;
						case TouchPhase.Ended:
						
							if (swipeInitialised)
							{
								swipeInitialised = false;
								// Keeps the last drag speed so the coast continues at the finger's
								// final pace.
								freeScrollSpeed = releaseScrollSpeed;
								releaseScrollSpeed = 0f;
								lastFramePosition = 0f;
								postSwipeScroll = true;
							}
							break;
						}
					} 

					else
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							// Jump: the player body becomes dynamic with an upward velocity of
							// 2000 and is moved to the end of the ladder's child list, and every
							// step collider becomes a trigger so the player passes through the
							// steps.
							player.isKinematic = false;
							player.velocity = new Vector2 (0, 2000);
							player.transform.SetParent (ladder);
							player.transform.SetAsLastSibling ();
							foreach (Transform go in childList)
							{
								go.GetComponent<BoxCollider2D> ().isTrigger = true;
					
							}
							playerAudio.Play ();
							break;

						case TouchPhase.Stationary:
					
							break;

						case TouchPhase.Moved:
						
							break;
						case TouchPhase.Ended:
					
							break;
						}
					}		
				}
			} 
			else
			{
				// With no touches at all the swipe ends, but a coast that has already started
				// keeps running.
				swipeInitialised = false;
			}
		}

		else
		{
			// Mirror of the branch above with the halves swapped; keep the two in step when
			// changing either one.
			if (Input.touchCount > 0)
			{ // if there is a touch on each frame
			
				int touchesCount = Mathf.Clamp (Input.touchCount, 1, 2);
				for (int i = 0; i < touchesCount; i++)
				{
					Touch touch = Input.touches [i];

					// A touch exactly on the centre line fails this test and so jumps, in either
					// control mode.
					if (touch.position.x > Screen.width / 2f)
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							if (!swipeInitialised)
							{
								swipeInitialised = true;
								postSwipeScroll = false;

								interpolant = 0;

							} else
							{

							}
							break;

						case TouchPhase.Stationary:
							swipeInitialised = false;
							lastFramePosition = 0f;
							break;

						case TouchPhase.Moved:
							if (swipeInitialised)
							{
								releaseScrollSpeed = (touch.position.y - lastFramePosition) / Time.deltaTime;
								if (releaseScrollSpeed < -2990)
									releaseScrollSpeed = -2990;
								if (lastFramePosition == 0 || releaseScrollSpeed >= 0)
									releaseScrollSpeed = 0;
								lastFramePosition = touch.position.y;
								for (int j = 0; j < childList.Length; j++)
								{
									if (childList [j].CompareTag ("6"))
									{
										StepToFollow = childList [j];
									}
								}
								Vector2 stepPos = StepToFollow.localPosition;
								stepPos = new Vector2 (stepPos.x, stepPos.y + (releaseScrollSpeed) * Time.deltaTime);
								StepToFollow.localPosition = stepPos;
							}
							break;
						case TouchPhase.Ended:

							if (swipeInitialised)
							{
								swipeInitialised = false;
								freeScrollSpeed = releaseScrollSpeed;
								releaseScrollSpeed = 0f;
								lastFramePosition = 0f;
								postSwipeScroll = true;
							}
							break;
						}
					} 

					else
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							
							player.isKinematic = false;
							player.velocity = new Vector2 (0, 2000);
							player.transform.SetParent (ladder);
							player.transform.SetAsLastSibling ();
							foreach (Transform go in childList)
							{
								go.GetComponent<BoxCollider2D> ().isTrigger = true;

							}
							playerAudio.Play ();
							break;

						case TouchPhase.Stationary:

							break;

						case TouchPhase.Moved:

							break;
						case TouchPhase.Ended:

							break;
						}
					}		
				}
			} 
			else
			{
				swipeInitialised = false;
			}
		}



		// Unlike the drag, which moves only the leader, the coast moves every child directly.
		if (postSwipeScroll)
		{

			// A non-negative release speed, including the 0 from an upward or still release, ends
			// coasting at once.
			if (freeScrollSpeed < 0)
			{
				if (freeScrollSpeed < -2990)
					freeScrollSpeed = -2990;
				float speedROC = freeScrollSpeed;
				interpolant += Time.deltaTime;
				// Example: released at −1800, the speed is −1350 after 0.25 s and 0 from 1 s on,
				// since Lerp clamps its parameter to 1.
				speedROC = Mathf.Lerp (freeScrollSpeed, 0, interpolant); //rate of change

				foreach (Transform go in childList)
				{
					Vector2 stepPos = go.localPosition;
					stepPos = new Vector2 (stepPos.x, stepPos.y + (speedROC) * Time.deltaTime);
					go.localPosition = stepPos;
				}
			} 
			else
			{
				postSwipeScroll = false;
				interpolant = 0;
			}
		}
	}
}
