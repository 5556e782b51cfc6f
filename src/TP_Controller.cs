/*
 * Drives the player boxer's side of a bout as a singleton reached through Instance. Each Update
 * finds scene objects again and copies round, heart, knockdown and input flags out of MenuManager,
 * HitOpponent, Enemy_Animator, TP_Animator, ClockThreeMinutes, GameManager and Enemy_Controller
 * into fields. It then decides whether player input is on, handles the player's knockdowns and
 * stages the victory scene. The eight methods ending in TPA are the input entry points that
 * TapControlBox calls. Each one records an action code in GameManager, sets the opponent's
 * reaction, toggles one of the opponent's colliders and plays the player's animation. Start must
 * run before Update, because Update uses controlCenter, clockGroup, dust and KevinBox, which are
 * looked up only in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TP_Controller : MonoBehaviour
{
	[NonSerialized]
	public static TP_Controller Instance;

	public AnimationClip[] responses;

	public GameObject aniObject;

	/// <summary>
	/// Set together with mainRecoverTwo by GetUpMain once numGu is above zero during a knockdown.
	/// Both are cleared when a knockdown begins or when play resumes.
	/// </summary>
	internal bool mainRecoverOne;

	internal bool mainRecoverTwo;

	/// <summary>
	/// Cleared while the player is down or the bout is won, and set again when play resumes in
	/// Update.
	/// </summary>
	internal bool handleMainActionInput = true;

	internal GameObject scoreBoard;

	internal int whichClip;

	/// <summary>
	/// Counter raised by TapControlBox on button 9 or the F10 key; reset to 0 when play resumes.
	/// </summary>
	internal int numGu;

	/// <summary>
	/// Copy of Enemy_Controller.punchState, refreshed every Update; UpPunchLeftTPA and
	/// UpPunchRightTPA branch on it.
	/// </summary>
	internal bool punchState;

	/// <summary>
	/// Absolute Time.time before which neither this Update nor TapControlBox lets the fight go on.
	/// It is set to three seconds after Start and pushed forward while the opponent is down.
	/// </summary>
	internal float fightDelay = 2f;

	internal int helpKeyMsg;

	private int KdScorecardMain;

	private int[] knockdownThresholdsO;

	private bool knockdownOpponent;

	private bool runDelay;

	private bool mainDown;

	private bool roundStartFlag;

	private bool getupAttempts;

	private bool missed;

	private bool tomMissed;

	private bool menuMode;

	private bool startOfRound;

	private bool winner;

	private bool knockdownMain;

	private bool key;

	private bool introDone;

	private bool noHearts;

	private float noHeartTime;

	private int heartDigit;

	private GameObject victoryAudio;

	private float idleTime;

	private float getupDeadlineOne;

	private GameObject victoryCam;

	private GameObject headTarget;

	private GameObject headTargetTom;

	private GameObject stomachTargetTom;

	private GameObject dust;

	private GameObject KevinBox;

	private GameObject clockGroup;

	private GameObject player;

	private GameObject controlCenter;

	private GameObject harryClothes;

	private GameObject BoxerHarry;

	private GameObject BoxerTom;

	private GameObject BscoreRecords;

	private int stateTom;

	private int knockMainCount;

	private int currentOpponent;

	private int whichKey;

	/// <summary>
	/// Copy of GameManager.anyKey taken in this component's last Update; the action methods test
	/// this copy, not a fresh read.
	/// </summary>
	private bool anyKey;

	internal UnityScript.Lang.Array boxerObjects = new UnityScript.Lang.Array();

	public TP_Controller()
	{
	}

	public virtual void Awake()
	{
		Instance = this;
	}

	public virtual void Start()
	{
		if (aniObject == null)
		{
			aniObject = gameObject;
		}
		dust = GameObject.Find("Dust Storm");
		controlCenter = GameObject.Find("controlCenter");
		clockGroup = GameObject.Find("Clock Group");
		BoxerTom = GameObject.Find("Boxer_Tom");
		BoxerHarry = GameObject.Find("Boxer_Harry");
		BscoreRecords = GameObject.Find("BscoreRecords");
		headTarget = GameObject.Find("B_Head");
		dust = GameObject.Find("Dust Storm");
		KevinBox = GameObject.Find("KevinBox");
		victoryCam = GameObject.Find("CameraMainVictory");
		fightDelay = Time.time + 3f;
		runDelay = false;
		mainRecoverOne = false;
		mainRecoverTwo = false;
		getupAttempts = false;
		numGu = 0;
		key = false;
		dust.particleEmitter.emit = false;
	}

	public virtual void Update()
	{
		// Found again every frame, so these references follow whichever objects currently carry
		// these names. Every field below is a snapshot of its source component for this frame
		// only.
		BoxerTom = GameObject.Find("Boxer_Tom");
		BoxerHarry = GameObject.Find("Boxer_Harry");
		BscoreRecords = GameObject.Find("BscoreRecords");
		headTargetTom = GameObject.Find("B_Head_Tom");
		stomachTargetTom = GameObject.Find("B_Stomach_Tom");
		startOfRound = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).startOfRound;
		roundStartFlag = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
		menuMode = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).menuMode;
		tomMissed = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).missed;
		noHearts = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).noHearts;
		noHeartTime = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).noHeartTime;
		heartDigit = ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).heartDigit;
		knockdownOpponent = ((Enemy_Animator)BoxerTom.GetComponent(typeof(Enemy_Animator))).knockdownOpponent;
		knockdownThresholdsO = ((Enemy_Animator)BoxerTom.GetComponent(typeof(Enemy_Animator))).knockdownThresholdsO;
		knockdownMain = ((TP_Animator)BoxerHarry.GetComponent(typeof(TP_Animator))).knockdownMain;
		knockMainCount = ((TP_Animator)BoxerHarry.GetComponent(typeof(TP_Animator))).knockMainCount;
		mainDown = ((TP_Animator)BoxerHarry.GetComponent(typeof(TP_Animator))).mainDown;
		winner = ((ClockThreeMinutes)clockGroup.GetComponent(typeof(ClockThreeMinutes))).winner;
		currentOpponent = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).currentOpponent;
		punchState = ((Enemy_Controller)BoxerTom.GetComponent(typeof(Enemy_Controller))).punchState;
		whichKey = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey;
		anyKey = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey;
		introDone = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;
		// Once the opponent is down and the clock reports a winner, input goes off even when no
		// round flag is set.
		if (knockdownOpponent && winner)
		{
			handleMainActionInput = false;
		}
		if (roundStartFlag)
		{
			// && binds tighter than ||, so !menuMode is tested here only for the BlockUpIdle
			// state; the inner test checks it again for both states.
			if (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.Idle || TP_Animator.Instance.TP_State == TP_Animator.CharacterState.BlockUpIdle && !menuMode)
			{
				// Play resumes only when no menu is open, neither boxer is down, fightDelay has
				// passed and there is no winner.
				if (!menuMode && !knockdownOpponent && !knockdownMain && !(Time.time <= fightDelay) && !winner)
				{
					// Once noHeartTime has passed, the hearts come back: heartDigit is zeroed and
					// noHearts is cleared on HitOpponent.
					if (noHearts && !(Time.time <= noHeartTime))
					{
						((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).heartDigit = 0;
						((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).noHearts = false;
					}
					// Resuming turns input back on and swaps the player-down camera for the bout
					// camera. It also stops the dust, asks KevinBox to run CharacterControl and
					// clears all get-up state.
					handleMainActionInput = true;
					((Camera)GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera))).enabled = false;
					((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = true;
					dust.particleEmitter.emit = false;
					KevinBox.SendMessage("CharacterControl");
					getupAttempts = false;
					mainRecoverOne = false;
					mainRecoverTwo = false;
					numGu = 0;
				}
				else if (knockdownOpponent)
				{
					// This is rewritten every frame the opponent lies down, so play can resume
					// only 1.5 s after knockdownOpponent clears. For example, if the flag clears
					// at t = 10, the last write gives 11.5.
					fightDelay = Time.time + 1.5f;
				}
			}
			if (knockdownMain || mainDown)
			{
				handleMainActionInput = false;
				// getupAttempts is false on the first frame of a knockdown, so while GetUpMain is
				// reached this block runs once per knockdown. At three or more knockdowns
				// GetUpMain is skipped and this block runs every frame.
				if (!getupAttempts)
				{
					getupDeadlineOne = Time.time + 0.5f;
					mainRecoverOne = false;
					mainRecoverTwo = false;
				}
				// With fewer than three knockdowns the player may get up; once knockMainCount
				// reaches 3, no get-up is attempted.
				if (knockMainCount < 3)
				{
					GetUpMain();
				}
			}
			// This repeats every frame while both flags hold, so the animation, camera, dust and
			// delayed audio calls are issued again each frame.
			if (knockdownOpponent && winner)
			{
				handleMainActionInput = false;
				BoxerTom.animation.Play("OnCanvas");
				BoxerTom.animation.Stop();
				((Camera)victoryCam.GetComponent(typeof(Camera))).enabled = true;
				TP_Animator.Instance.Victory();
				dust.particleEmitter.emit = true;
				BoxerTom.animation.Play("OnCanvas");
				victoryAudio = GameObject.Find("VictoryMain");
				victoryAudio.audio.PlayDelayed(1);
			}
		}
	}

	/// <summary>
	/// Refused while anyKey is set. All eight TPA methods share this lock, and each records its own
	/// whichKey code, 1 to 8 in declaration order.
	/// </summary>
	public virtual void RightJabTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 1;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		// If the opponent did not miss, it drops its guard and BscoreRecords is sent
		// BlockPenaltyPoints; if it missed, it only stops moving.
		if (!tomMissed)
		{
			Enemy_Animator.Instance.EnemyBlockDown();
			BscoreRecords.SendMessage("BlockPenaltyPoints");
		}
		else
		{
			Enemy_Animator.Instance.MoveDirection = Enemy_Animator.Direction.Stationary;
		}
		headTargetTom.collider.enabled = false;
		TP_Animator.Instance.RightJab();
	}

	public virtual void LeftJabTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 2;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		if (!tomMissed)
		{
			Enemy_Animator.Instance.EnemyBlockDown();
			BscoreRecords.SendMessage("BlockPenaltyPoints");
		}
		else
		{
			Enemy_Animator.Instance.MoveDirection = Enemy_Animator.Direction.Stationary;
		}
		headTargetTom.collider.enabled = false;
		TP_Animator.Instance.LeftJab();
	}

	public virtual void UpPunchLeftTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 3;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		if (!tomMissed)
		{
			// While the opponent is mid-punch, it answers with EnemyJabRightLeft. Otherwise it
			// blocks high, its head collider goes off and block penalty points are sent.
			if (punchState)
			{
				Enemy_Animator.Instance.EnemyJabRightLeft();
			}
			else
			{
				headTargetTom.collider.enabled = false;
				Enemy_Animator.Instance.EnemyBlockUpIdle();
				BscoreRecords.SendMessage("BlockPenaltyPoints");
			}
		}
		else
		{
			Enemy_Animator.Instance.MoveDirection = Enemy_Animator.Direction.Stationary;
		}
		// The stomach collider is turned off in every branch before the uppercut plays.
		stomachTargetTom.collider.enabled = false;
		TP_Animator.Instance.UpPunchLeft();
	}

	public virtual void UpPunchRightTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 4;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		if (!tomMissed)
		{
			if (punchState)
			{
				Enemy_Animator.Instance.EnemyJabRightLeft();
			}
			else
			{
				headTargetTom.collider.enabled = false;
				Enemy_Animator.Instance.EnemyBlockUpIdle();
				BscoreRecords.SendMessage("BlockPenaltyPoints");
			}
		}
		else
		{
			Enemy_Animator.Instance.MoveDirection = Enemy_Animator.Direction.Stationary;
		}
		stomachTargetTom.collider.enabled = false;
		TP_Animator.Instance.UpPunchRight();
	}

	public virtual void DodgeLeftTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 5;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		TP_Animator.Instance.DodgeLeft();
		// Dodges and the low block turn the opponent's head collider back on; the high block turns
		// it off.
		headTargetTom.collider.enabled = true;
	}

	public virtual void DodgeRightTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 6;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		TP_Animator.Instance.DodgeRight();
		headTargetTom.collider.enabled = true;
	}

	public virtual void BlockUpTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 7;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		TP_Animator.Instance.BlockUpIdle();
		headTargetTom.collider.enabled = false;
	}

	public virtual void BlockDownTPA()
	{
		if (anyKey)
		{
			return;
		}
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).whichKey = 8;
		((GameManager)controlCenter.GetComponent(typeof(GameManager))).anyKey = true;
		TP_Animator.Instance.BlockDown();
		headTargetTom.collider.enabled = true;
	}

	/// <summary>
	/// Does nothing once there is a winner. Otherwise it marks that a get-up is under way and, if
	/// numGu is above zero, sets both recover flags. For example, one F10 press during a knockdown
	/// makes numGu 1, and the next Update call sets both flags.
	/// </summary>
	public virtual void GetUpMain()
	{
		if (winner)
		{
			return;
		}
		getupAttempts = true;
		if (numGu > 0)
		{
			mainRecoverOne = true;
			mainRecoverTwo = true;
		}
	}

	/// <summary>
	/// Clears only this copy; the next Update copies punchState from Enemy_Controller again.
	/// </summary>
	public virtual void ClearPunchState()
	{
		punchState = false;
	}

	/// <summary>
	/// Coroutine, so it must run through StartCoroutine. It stages the victory view once, then
	/// clears MenuManager.roundStartFlag so that Update stops its round handling.
	/// </summary>
	public virtual IEnumerator HarryVictory()
	{
		((Camera)GameObject.Find("Camera BoutView").GetComponent(typeof(Camera))).enabled = false;
		((Camera)victoryCam.GetComponent(typeof(Camera))).enabled = true;
		BoxerTom.animation.Play("OnCanvas");
		BoxerTom.animation.Stop();
		TP_Animator.Instance.Victory();
		dust.particleEmitter.emit = true;
		BoxerTom.animation.Play("OnCanvas");
		victoryAudio = GameObject.Find("VictoryMain");
		victoryAudio.audio.PlayDelayed(1);
		((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag = false;
		// After three seconds, IntroSequence is sent RunIntroClips. For the first opponent
		// (currentOpponent 0, as last copied in Update), it is first sent RunGameIntro and given
		// two more seconds.
		yield return new WaitForSeconds(3);
		if (currentOpponent == 0)
		{
			GameObject.Find("IntroSequence").SendMessage("RunGameIntro");
			yield return new WaitForSeconds(2);
		}
		GameObject.Find("IntroSequence").SendMessage("RunIntroClips");
	}

	public virtual void Main()
	{
	}
}
