/*
 * Turns touches and keys into the player's boxing actions and menu commands. Update copies round
 * state from MenuManager, ClockThreeMinutes, TP_Controller and HitOpponent. It then advances a
 * touch state machine that follows up to two finger ids and sorts them into a single held finger
 * or a two-finger rotate or zoom, and finally calls CharacterControl. CharacterControl hit-tests
 * the GUITexture buttons from ClockThreeMinutes.controlButtons and their keyboard keys. It
 * forwards the first match to a TPA method on TP_Controller.Instance or sends a message to
 * controlCenter. Start must run before Update, which uses the objects Start finds.
 */
using System;
using UnityEngine;

[Serializable]
public class TapControlBox : MonoBehaviour
{
	public GUITexture jumpButton;

	public float speed;

	public float jumpSpeed;

	public float inAirMultiplier = 0.25f;

	public float minimumDistanceToMove = 1f;

	/// <summary>
	/// Seconds a lone finger must be held before it counts as MovingCharacter.
	/// </summary>
	public float minimumTimeUntilMove = 0.25f;

	public bool zoomEnabled;

	/// <summary>
	/// Change in finger spacing, in screen units, above which a two-finger gesture becomes a zoom;
	/// at the default of 0, any change counts.
	/// </summary>
	public float zoomEpsilon;

	public float zoomRate;

	public bool rotateEnabled;

	/// <summary>
	/// Degrees the line between two fingers must turn before the gesture becomes a rotation;
	/// converted to radians where it is used.
	/// </summary>
	public float rotateEpsilon = 1f;

	private Camera cam;

	private Transform thisTransform;

	private CharacterController character;

	private Vector3 targetLocation;

	private bool moving;

	private float rotationTarget;

	private float rotationVelocity;

	private Vector3 velocity;

	private GameObject clockGroup;

	/// <summary>
	/// Current gesture state. Update advances it through sequential checks in one pass, so several
	/// steps can happen in one frame.
	/// </summary>
	private BoxingControlState state = BoxingControlState.WaitingForFirstTouch;

	/// <summary>
	/// Finger ids of the first and second finger, or -1 when no finger is tracked in that slot.
	/// </summary>
	private int[] fingerDown;

	private Vector2[] fingerDownPosition;

	private int[] fingerDownFrame;

	private float firstTouchTime;

	private GUITexture[] buttons;

	private GameObject headTarget;

	private bool countComplete = true;

	private bool roundStartFlag;

	private bool handleMainActionInput = true;

	private GameObject controlCenter;

	private GameObject BoxerHarry;

	private GameObject BscoreRecords;

	private bool winner;

	private bool noHearts;

	private float fightDelay;

	private bool introDone;

	private bool roundInProgress;

	private float keyPressTime = 1f;

	/// <summary>
	/// Frame of the last CharacterControl run; starting at -1 lets the first call through.
	/// </summary>
	private int controlFrame = -1;

	/// <summary>
	/// Each array has two slots: index 0 for the first finger, index 1 for the second.
	/// </summary>
	public TapControlBox()
	{
		fingerDown = new int[2];
		fingerDownPosition = new Vector2[2];
		fingerDownFrame = new int[2];
	}

	public virtual void Start()
	{
		BoxerHarry = GameObject.Find("Boxer_Harry");
		controlCenter = GameObject.Find("controlCenter");
		headTarget = GameObject.Find("B_Head");
		clockGroup = GameObject.Find("Clock Group");
		BscoreRecords = GameObject.Find("BscoreRecords");
		// buttons is indexed from 0 to 13 below, so controlButtons needs at least 14 entries.
		buttons = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).controlButtons;
		noHearts = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).noHearts;
		ResetBoxingControlState();
	}

	public virtual void OnEndGame()
	{
		// Disabling stops Update, and with it the per-frame CharacterControl call.
		enabled = false;
	}

	/// <summary>
	/// Called each frame from Update, and also by SendMessage from TP_Controller; only the first call
	/// in a frame acts, so one press is one action. When there is no single moving touch, touch
	/// stays default, so its position is (0,0) and HitTest is tested at the screen corner.
	/// </summary>
	public virtual void CharacterControl()
	{
		if (controlFrame == Time.frameCount)
		{
			return;
		}
		controlFrame = Time.frameCount;
		int touchCount = Input.touchCount;
		Touch touch = default(Touch);
		// Only a single finger already classed as MovingCharacter is hit-tested.
		if (touchCount == 1 && state == BoxingControlState.MovingCharacter)
		{
			touch = Input.GetTouch(0);
		}
		// Fight buttons respond only after the count is complete, during a started round, with no
		// winner and once TP_Controller's fightDelay has passed.
		if (countComplete && roundStartFlag && !winner && !(Time.time <= fightDelay))
		{
			// else-if chain: the first matching button or key wins, so each call triggers at most
			// one fight action.
			if (buttons[0].HitTest(touch.position) || Input.GetKeyDown("t"))
			{
				audio.Play();
				// With no hearts the click still sounds, but punches are dropped; blocks and
				// dodges are not affected.
				if (!noHearts)
				{
					TP_Controller.Instance.UpPunchLeftTPA();
				}
			}
			else if (buttons[1].HitTest(touch.position) || Input.GetKeyDown("g"))
			{
				audio.Play();
				if (!noHearts)
				{
					TP_Controller.Instance.LeftJabTPA();
				}
			}
			else if (buttons[2].HitTest(touch.position) || Input.GetKeyDown("y"))
			{
				audio.Play();
				if (!noHearts)
				{
					TP_Controller.Instance.UpPunchRightTPA();
				}
			}
			else if (buttons[3].HitTest(touch.position) || Input.GetKeyDown("h"))
			{
				audio.Play();
				if (!noHearts)
				{
					TP_Controller.Instance.RightJabTPA();
				}
			}
			else if (buttons[4].HitTest(touch.position) || Input.GetKeyDown("up"))
			{
				audio.Play();
				headTarget.collider.enabled = false;
				TP_Controller.Instance.BlockUpTPA();
			}
			else if (buttons[5].HitTest(touch.position) || Input.GetKeyDown("down"))
			{
				audio.Play();
				headTarget.collider.enabled = true;
				TP_Controller.Instance.BlockDownTPA();
			}
			else if (buttons[6].HitTest(touch.position) || Input.GetKeyDown("right"))
			{
				audio.Play();
				TP_Controller.Instance.DodgeRightTPA();
			}
			else if (buttons[7].HitTest(touch.position) || Input.GetKeyDown("left"))
			{
				audio.Play();
				TP_Controller.Instance.DodgeLeftTPA();
			}
			else
			{
				// No fight input this frame, so the opponent is told to stand still.
				Enemy_Animator.Instance.MoveDirection = Enemy_Animator.Direction.Stationary;
			}
		}
		// This sits outside the fight gate, so numGu can be raised at any time, including during a
		// knockdown.
		if (buttons[9].HitTest(touch.position) || Input.GetKeyDown("f10"))
		{
			TP_Controller.Instance.numGu++;
		}
		if (buttons[10].HitTest(touch.position) || Input.GetKeyDown("f4"))
		{
			controlCenter.SendMessage("QuitButton");
		}
		// Save, load and start work only after the intro and between rounds.
		if (introDone && !roundInProgress)
		{
			if (buttons[11].HitTest(touch.position) || Input.GetKeyDown("f3"))
			{
				controlCenter.SendMessage("SaveButton");
			}
			if (buttons[12].HitTest(touch.position) || Input.GetKeyDown("f2"))
			{
				controlCenter.SendMessage("LoadButton");
			}
			if (buttons[13].HitTest(touch.position) || Input.GetKeyDown("f1"))
			{
				controlCenter.SendMessage("StartButton");
			}
		}
	}

	public virtual void ResetBoxingControlState()
	{
		state = BoxingControlState.WaitingForFirstTouch;
		fingerDown[0] = -1;
		fingerDown[1] = -1;
	}

	public virtual void Update()
	{
		roundStartFlag = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
		countComplete = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).countComplete;
		winner = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).winner;
		fightDelay = ((TP_Controller)BoxerHarry.GetComponent(typeof(TP_Controller))).fightDelay;
		noHearts = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).noHearts;
		roundInProgress = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).roundInProgress;
		introDone = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;
		if (!(Time.time <= keyPressTime))
		{
			keyPressTime = 0;
		}
		int touchCount = Input.touchCount;
		// Lifting all fingers is the only way out of WaitingForNoFingers, since no branch below
		// leaves that state.
		if (touchCount == 0)
		{
			ResetBoxingControlState();
		}
		else
		{
			int index = 0;
			Touch touch = default(Touch);
			Touch[] touches = Input.touches;
			Touch firstTouch = default(Touch);
			Touch secondTouch = default(Touch);
			bool foundFirst = false;
			bool foundSecond = false;
			// The first touch that has not ended or been cancelled becomes finger 0.
			if (state == BoxingControlState.WaitingForFirstTouch)
			{
				index = 0;
				while (index < touchCount)
				{
					touch = touches[index];
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						state = BoxingControlState.WaitingForSecondTouch;
						firstTouchTime = Time.time;
						fingerDown[0] = touch.fingerId;
						fingerDownPosition[0] = touch.position;
						fingerDownFrame[0] = Time.frameCount;
						break;
					}
					index++;
				}
			}
			// These are plain ifs, not else-if, so a finger recorded above is checked again here
			// in the same frame. A second finger leads to WaitingForMovement. A lone finger 0
			// becomes MovingCharacter once held past minimumTimeUntilMove or lifted; for example,
			// pressed at 2.0 s with 0.25 s, it moves on any frame after 2.25 s.
			if (state == BoxingControlState.WaitingForSecondTouch)
			{
				index = 0;
				while (index < touchCount)
				{
					touch = touches[index];
					if (touch.phase != TouchPhase.Canceled)
					{
						if (touchCount >= 2 && touch.fingerId != fingerDown[0])
						{
							state = BoxingControlState.WaitingForMovement;
							fingerDown[1] = touch.fingerId;
							fingerDownPosition[1] = touch.position;
							fingerDownFrame[1] = Time.frameCount;
							break;
						}
						if (touchCount == 1)
						{
							if (touch.fingerId == fingerDown[0] && (Time.time > firstTouchTime + minimumTimeUntilMove || touch.phase == TouchPhase.Ended))
							{
								state = BoxingControlState.MovingCharacter;
								break;
							}
						}
					}
					index++;
				}
			}
			if (state == BoxingControlState.WaitingForMovement)
			{
				index = 0;
				while (index < touchCount)
				{
					touch = touches[index];
					if (touch.phase == TouchPhase.Began)
					{
						// Finger 0 counts on its Began frame only if it was recorded in this same
						// frame; any other new finger replaces finger 1.
						if (touch.fingerId == fingerDown[0] && fingerDownFrame[0] == Time.frameCount)
						{
							firstTouch = touch;
							foundFirst = true;
						}
						else if (touch.fingerId != fingerDown[0] && touch.fingerId != fingerDown[1])
						{
							fingerDown[1] = touch.fingerId;
							secondTouch = touch;
							foundSecond = true;
						}
					}
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended)
					{
						if (touch.fingerId == fingerDown[0])
						{
							firstTouch = touch;
							foundFirst = true;
						}
						else if (touch.fingerId == fingerDown[1])
						{
							secondTouch = touch;
							foundSecond = true;
						}
					}
					index++;
				}
				// If finger 0 is gone, the gesture is abandoned. With both fingers present, a turn
				// of the line between them is tested before any change in their spacing.
				if (foundFirst)
				{
					if (foundSecond)
					{
						Vector2 startDelta = fingerDownPosition[1] - fingerDownPosition[0];
						Vector2 currentDelta = secondTouch.position - firstTouch.position;
						Vector2 startDirection = startDelta / startDelta.magnitude;
						Vector2 currentDirection = currentDelta / currentDelta.magnitude;
						float dot = Vector2.Dot(startDirection, currentDirection);
						// A dot of 1 means no turn, and Acos is skipped. For example, a 5 degree
						// turn gives a dot near 0.996 and an angle near 0.087 rad, above 1 degree
						// (about 0.0175 rad), so the state becomes RotatingCamera.
						if (!(dot >= 1f))
						{
							float angle = Mathf.Acos(dot);
							if (!(angle <= rotateEpsilon * ((float)Math.PI / 180f)))
							{
								state = BoxingControlState.RotatingCamera;
							}
						}
						if (state == BoxingControlState.WaitingForMovement)
						{
							// Positive when the fingers have moved closer together.
							float zoomDelta = startDelta.magnitude - currentDelta.magnitude;
							if (!(Mathf.Abs(zoomDelta) <= zoomEpsilon))
							{
								state = BoxingControlState.ZoomingCamera;
							}
						}
					}
				}
				else
				{
					state = BoxingControlState.WaitingForNoFingers;
				}
			}
			if (state == BoxingControlState.RotatingCamera || state == BoxingControlState.ZoomingCamera)
			{
				index = 0;
				while (index < touchCount)
				{
					touch = touches[index];
					if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Ended)
					{
						if (touch.fingerId == fingerDown[0])
						{
							firstTouch = touch;
							foundFirst = true;
						}
						else if (touch.fingerId == fingerDown[1])
						{
							secondTouch = touch;
							foundSecond = true;
						}
					}
					index++;
				}
				// Losing finger 0 ends a rotate or zoom.
				if (!foundFirst)
				{
					state = BoxingControlState.WaitingForNoFingers;
				}
			}
		}
		// Runs every frame, with or without touches, so keyboard input is read here too.
		CharacterControl();
	}

	public virtual void LateUpdate()
	{
	}

	public virtual void Main()
	{
	}
}
