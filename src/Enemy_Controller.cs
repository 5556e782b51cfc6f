/*
 * Drives the computer opponent in a boxing bout. Each frame it gathers round, menu, knockdown and
 * miss flags from other scene components, and when the opponent's animator reports an idle or
 * block-up idle state it lets HandleOpponentActionInput draw a random move from the Brain_0 table.
 * A drawn move is mapped to a method that plays an animation clip and sets Enemy_Animator's state,
 * and the next decision waits until the per-opponent idle time has passed. Start must run before
 * Update, because it caches the scene objects and builds brainArray. Right and left jabs raise
 * HitOpponent's miss flag, which sends later frames through DelayWindow until that flag is
 * cleared.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Enemy_Controller : MonoBehaviour {

//Instance of the Enemy_Controller.
public static Enemy_Controller Instance;
private bool roundInProgress;

	/// <summary>
	/// Set here and again in every Update, so other scripts reach the controller through
	/// Enemy_Controller.Instance; if more than one instance exists, the one that ran last wins.
	/// </summary>
	public void Awake() { Instance = this; }

    /// <summary>
    /// Time after which DelayWindow may clear a pending miss; within this class it is set only in
    /// Start, one second after startup.
    /// </summary>
    internal float missedTimeWindow;
    //Max amount of choices that are available. Select from array.
	internal int Opponent_Response;
    /// <summary>
    /// True after an attacking move is drawn, false after a block, dodge or idle, and unchanged
    /// when the drawn value has no branch.
    /// </summary>
    internal bool punchState;
    bool intro;
    bool mainDown;
    bool knockdownMain;
    private bool countComplete = true;
    private bool missed;
    bool runDelay; //Failsafe locking system for the timewindow used to display if player has missed.
    bool roundStartFlag; //Main flag to tell if round has started or not

    //Local game objects for better performance.
    float fightDelay;
    float keyDelay;
    GameObject dustImpactHarry;
    GameObject introCam;
    GameObject boutCam;
    GameObject victoryAudio;
    GameObject speaker;
    GameObject BoxerHarry;
    GameObject BoxerTom;
    GameObject BscoreRecords;
    GameObject clockGroup;
    GameObject aniObject;
    GameObject controlCenter;
    bool startOfRound;
    GameObject headTarget;
    GameObject stomachTarget;
    GameObject Knuckle_Left_T;
    bool menuMode;
	bool winner; 

	bool punchLanded;

	bool introDone;


	int currentOpponent;		
	int whichRound;

	/// <summary>
	/// Seconds between opponent decisions, read each frame from HitOpponent's table for the current
	/// opponent.
	/// </summary>
	float idleBoxTime;
	bool enableScanEnemy;

    public void Start()
    {
        missedTimeWindow = Time.time + 1;
		
		// No opponent move is drawn during the first three seconds after Start.
		fightDelay = Time.time + 3;
		
        runDelay = false;
        intro = false;

        //Build the boxer array.
        brainArray[0] = new Array((IEnumerable)Brain_0);
        // Brain_0 must hold at least one entry here, or this read has nothing to return.
        drawnMove = (CharacterState)brainArray[0][0];

        if (aniObject == null)
            aniObject = gameObject;

        // Every lookup below is by scene object name, so renaming any of these objects leaves the
        // field null and later calls fail.
        controlCenter = GameObject.Find("controlCenter");
        speaker = GameObject.Find("Speaker");
        Knuckle_Left_T = GameObject.Find("Knuckle_Left_T");
        headTarget = GameObject.Find("B_Head_Tom");
        stomachTarget = GameObject.Find("B_Stomach_Tom");
        BoxerHarry = GameObject.Find("Boxer_Harry");
        BscoreRecords = GameObject.Find("BscoreRecords");
        clockGroup = GameObject.Find("Clock Group");
        introCam = GameObject.Find("CameraIntroForFight");
        boutCam = GameObject.Find("Camera BoutView");
        dustImpactHarry = GameObject.Find("DustImpact");

    }

    public void Update()
    {

        // Reasserts the singleton in every frame, not only in Awake.
        Instance = this;

		// All flags are copied fresh in each frame, so the branches below always act on the
		// current state of the menu, clock, hit and player-animator components.
		introDone = controlCenter.GetComponent<MenuManager>().introDone;
		roundInProgress = GameObject.Find("Clock Group").GetComponent<ClockThreeMinutes>().roundInProgress;
		whichRound =  GameObject.Find("Clock Group").GetComponent<ClockThreeMinutes>().whichRound;	
		winner = GameObject.Find("Clock Group").GetComponent<ClockThreeMinutes>().winner;
		menuMode = controlCenter.GetComponent<MenuManager>().menuMode;
		missed = BscoreRecords.GetComponent<HitOpponent>().missed;
        roundStartFlag = controlCenter.GetComponent<MenuManager>().roundStartFlag;
        startOfRound = controlCenter.GetComponent<MenuManager>().startOfRound;
        knockdownMain = BoxerHarry.GetComponent<TP_Animator>().knockdownMain;
        mainDown = BoxerHarry.GetComponent<TP_Animator>().mainDown;

        currentOpponent = controlCenter.GetComponent<GameManager>().currentOpponent;
        idleBoxTime = BscoreRecords.GetComponent<HitOpponent>().idleTime_FightAll[currentOpponent];
        enableScanEnemy = controlCenter.GetComponent<GameManager>().enableScanEnemy;


            if (roundStartFlag == true)
            {
                // While the player's boxer is knocked down, fightDelay keeps moving three seconds
                // ahead. The opponent therefore resumes three seconds after knockdownMain clears;
                // for example, if it clears at 20 s, the next move can come after 23 s.
                if ((knockdownMain) == true)
                {
                fightDelay = Time.time + 3;
                }
                
               //if block input fight button
               if( Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.IdleEnemy || Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyBlockUpIdle && roundStartFlag == true && menuMode == false )   //run fight idle check delay.
                {

                    // Reached when the animator is in IdleEnemy, or in EnemyBlockUpIdle with
                    // menuMode false. Because && binds tighter than ||, the idle case gets here
                    // whatever menuMode is, so menuMode is tested again at this point.
                    if (missed == false && menuMode == false && Time.time > fightDelay) 
					{
						// The menu intro and the start-of-round flag must both be set before any
						// move is drawn.
						if (introDone == true && startOfRound == true)
						{
							HandleOpponentActionInput();
							
							// Runs after the move has been dispatched, so these colliders end up
							// off, even when BlockingUp has already turned off the head collider.
							headTarget.collider.enabled = false;
							stomachTarget.collider.enabled = false;
							runDelay = false;

						}


					}
                    else if (menuMode == false && missed == true)
                    {
                        // While a miss is pending, the head and stomach targets are made hittable,
                        // and DelayWindow decides when the miss flag is cleared.
                        headTarget.collider.enabled = true;
                        stomachTarget.collider.enabled = true;

                        DelayWindow();

	            }
				
				
                //Missed bool is set false in HitAnalysis.

        }

		}
     }

    public void HandleOpponentActionInput()
    {

		// The dust emitters are turned off on every call, including frames where the idle-time
		// check below fails.
		dustImpactHarry.particleEmitter.emit = false;
		GameObject.Find("Dust Storm").particleEmitter.emit = false;		
        // This method runs every frame while Update's gate holds, and this check allows one
        // decision per idleBoxTime. For example, a decision at 10.0 s with idleBoxTime 1.5 sets
        // idleTime_Fight to 11.5, so frames before that do nothing more.
        if (Time.time > idleTime_Fight)
        {	
			countComplete = clockGroup.GetComponent<ClockThreeMinutes>().countComplete;

			missed = BscoreRecords.GetComponent<HitOpponent>().missed;
			
			// The integer Random.Range excludes its upper bound, so indices 0 to 34 are drawn, and
			// Brain_0 needs an element at each of them.
			Opponent_Response = Random.Range(0, 35);
			
			drawnMove = (CharacterState)brainArray[0][Opponent_Response];
			
			
			
			// This second draw has no effect on the chosen move.
			Opponent_Response = Random.Range(0, 35);



      // Of the 34 CharacterState values, only the 20 listed below trigger an action. A Brain_0
      // entry such as EnemyBlockUpIdle or EnemyStunned plays nothing, and punchState keeps its old
      // value.
      if( roundStartFlag == true )
      {
        if( drawnMove == CharacterState.EnemyBlockUp )
        {
                    punchState = false;
                    BlockingUp();        
        }
        else if( drawnMove == CharacterState.EnemyBlockDown )
        {
                    punchState = false;
                    BlockingDown();
        }
        else if( drawnMove == CharacterState.EnemyJabRight )
        {
                    punchState = true;
                    RightJab();
        }
        else if( drawnMove == CharacterState.EnemyJabLeft )
        {
                     punchState = true;
                     LeftJab();
        }
        else if( drawnMove == CharacterState.EnemyJabRightLeftCombo )
        {
                     punchState = true;
                     RightLeftCombo();
        }
        else if( drawnMove == CharacterState.EnemyJabSuperLeft )
        {
                    punchState = true;
                    SuperLeftJab();
        }
        else if( drawnMove == CharacterState.EnemyDodgeLeft )
        {
                    punchState = false;
                    DodgeLeft();
        }
        else if( drawnMove == CharacterState.EnemyDodgeRight )
        {
                    punchState = false;
                    DodgeRight();
        }
        else if( drawnMove == CharacterState.IdleEnemy )
        {
                    punchState = false;
                    IdleEnemyO();
        }
        else if( drawnMove == CharacterState.Punch5 )
        {
                    punchState = true;
                    Punch_5();
        }
        else if( drawnMove == CharacterState.Punch6 )
        {
                     punchState = true;
                     Punch_6();
        }
        else if( drawnMove == CharacterState.Punch7 )
        {
                     punchState = true;
                     Punch_7();
        }
        else if( drawnMove == CharacterState.Punch8 )
        {
                     punchState = true;
                     Punch_8();
        }
        else if( drawnMove == CharacterState.Punch9 )
        {
                     punchState = true;
                     Punch_9();
        }
        else if( drawnMove == CharacterState.SpecialMove10 )
        {
                     punchState = true;
                     SpecialMove10();
        }
        else if( drawnMove == CharacterState.Punch11 )
        {
                    punchState = true;
                    Punch_11();
        }
        else if( drawnMove == CharacterState.Punch12 )
        {
                    punchState = true;
                    Punch_12();
        }
        else if( drawnMove == CharacterState.Punch13 )
        {
                    punchState = true;
                    Punch_13();
        }
        else if( drawnMove == CharacterState.Punch14 )
        {
                    punchState = true;
                    Punch_14();
        }
        else if( drawnMove == CharacterState.Punch15 )
        {
                    punchState = true;
                    Punch_15();
		}
      }

			// Advanced even when no branch matched, so a draw with no action still uses up a full
			// idle interval.
			idleTime_Fight = Time.time + idleBoxTime;		
            Opponent_Response += 1;
		

        }
    }

    public int queuePosition;
    //Handles the window for showing when player has missed. Failsafe to keep bug away.
    public void DelayWindow()
    {

        // Clears HitOpponent's miss flag once missedTimeWindow has passed; until then Update keeps
        // taking the miss branch and calling this method every frame.
        if (Time.time >= missedTimeWindow)
        {
         
        		BscoreRecords.GetComponent<HitOpponent>().missed = false;
            runDelay = false;

        }
    }

	/// <summary>
	/// Stages the walk-on: it switches from the ring-girl camera to the bout view, starts the walk
	/// animation, and blocks opponent decisions for three seconds.
	/// </summary>
	public void WalkOnOpponent()
	{
		Opponent_Response = 0;
		
		GameObject.Find("CameraRingGirl").GetComponent<Camera>().enabled = false;
		GameObject.Find("Camera BoutView").GetComponent<Camera>().enabled = true;

        EnemyWalkToCentreRing();
		   fightDelay = Time.time + 3;	
		speaker.audio.Play();
	}

    //RightJab 
    public void RightJab()
    {
			// Raising the miss flag before the clip plays means that, once the animator is idle
			// again, Update takes the miss branch instead of drawing a new move.
			BscoreRecords.GetComponent<HitOpponent>().missed = true;
       		animation.Play(jab_A.name);
			Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyJabRight; 

    }

    //LeftJab
    public void LeftJab()
    {
		    BscoreRecords.GetComponent<HitOpponent>().missed = true;
       		animation.Play(jab_B.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyJabLeft;

    }

    //SuperLeftJab
    public void SuperLeftJab()
    {
        	// Unlike the right and left jabs, this method and the attacks below leave
        	// HitOpponent's miss flag untouched.
        	animation.Play(jab_C.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyJabSuperLeft;

    }

    //RightLeftCombo
    public void RightLeftCombo()
    {
        	animation.Play(jab_D.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyJabRightLeftCombo;

    }

	//HarryPunches*************************************************************************HARRY
    public void Punch_5()
    {
        	// Plays jab_D, the same clip as RightLeftCombo, so only the Enemy_Animator state tells
        	// these two moves apart.
        	animation.Play(jab_D.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch5;

    }

    //HarryPunch6
    public void Punch_6()
    {
        	animation.Play(jab_E.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch6;

    }

    //Punch7
    public void Punch_7()
    {
        	animation.Play(jab_F.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch7;

    }

    //Punch8
    public void Punch_8()
    {
        	animation.Play(jab_G.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch8;

    }
	
	//Punch9
    public void Punch_9()
    {
        	animation.Play(jab_H.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch9;

    }

    //SpecialMove10
    public void SpecialMove10()
    {
        	animation.Play(jab_I.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.SpecialMove10;

    }
	//Punch11
    public void Punch_11()
    {
        	animation.Play(jab_J.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch11;

    }

    //Punch12
    public void Punch_12()
    {
        	animation.Play(jab_K.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch12;

    }

    //Punch13
    public void Punch_13()
    {
        	animation.Play(jab_L.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch13;

    }
	
	//Punch14
    public void Punch_14()
    {
        	animation.Play(jab_M.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch14;

    }

	//Punch15
    public void Punch_15()
    {
        	animation.Play(jab_N.name);
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.Punch15;

    }

    //Dodge Left
    public void DodgeLeft()
    {
        	// The dodge clips are played by name, so the Animation component must hold clips named
        	// exactly as written here.
        	animation.Play("DodgeLeftO");
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyDodgeLeft;

    }

    //Dodge Right
    public void DodgeRight()
    {
        	animation.Play("DodgeRightO");
        	Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyDodgeRight;

    }

    //Stance to Combat
    public void EnemyWalkToCentreRing()
    {
        // The speed is set before Play, so the walk-on runs at twice the clip's normal rate.
        animation["WalktoCentre"].speed = 2f;
        animation.Play("WalktoCentre");
        Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.EnemyWalkOn;
    }

    //Blocking
    public void BlockingUp()
    {
        	// Only the head target is turned off; the stomach collider is left as it was.
        	headTarget.collider.enabled = false;
        	Enemy_Animator.Instance.EnemyBlockUpIdle();

    }

    //Blocking Down
    public void BlockingDown()
    {
        	// Blocking down and idling hand off entirely to Enemy_Animator and touch no collider.
        	Enemy_Animator.Instance.EnemyBlockDown(); 

    }

    //Reset to Stance
    public void IdleEnemyO()
    {
        	Enemy_Animator.Instance.IdleEnemy();

    }

	//Coroutine for outro
	public System.Collections.IEnumerator TomVictory()
	{
		// Must be started with StartCoroutine; calling it directly only builds the iterator and
		// runs none of this body.
		GameObject.Find("CameraIntroOpponent").GetComponent<Camera>().enabled = false;
		GameObject.Find("CameraIntroMain").GetComponent<Camera>().enabled = false;
		GameObject.Find("CameraOpponentDown").GetComponent<Camera>().enabled = false;
		GameObject.Find("CameraMainPlayerDown").GetComponent<Camera>().enabled = false;
		GameObject.Find("Camera BoutView").GetComponent<Camera>().enabled = true;

		Enemy_Animator.Instance.EnemyVictory();
        BoxerHarry.animation.Play("OnCanvas_PA");
        TP_Animator.Instance.TP_State = TP_Animator.CharacterState.StopAnimations;
        victoryAudio = GameObject.Find("Ambient Victory");
        victoryAudio.audio.PlayDelayed(1);
        // Clearing roundStartFlag stops Update from drawing any more opponent moves.
        controlCenter.GetComponent<MenuManager>().roundStartFlag = false;
		// After the three-second pause, IntroSequence gets the RunIntroClips message, which begins
		// the next sequence.
		yield return new WaitForSeconds(3);
		{
	        GameObject.Find("IntroSequence").SendMessage("RunIntroClips");
        }
	}

    /// <summary>
    /// This is the value type stored in Brain_0 and tested in HandleOpponentActionInput. It is a
    /// separate enum from Enemy_Animator.CharacterState, which the move methods set.
    /// </summary>
    [System.Serializable]
    public enum CharacterState
    {  //Harry0
		//Main Bookings 
		IdleEnemy, //0 
        EnemyBlockUpIdle, //1 

        //Harry1
        EnemyJabRight, //2 
        EnemyJabLeft, //3 
        EnemyJabRightLeftCombo, //4
        EnemyJabSuperLeft, //5 
        Punch5 ,  //6 Attack5a
        Punch6 ,  //7 Attack6a
        Punch7 ,  //8 Attack7a
        Punch8 ,  //9 Attack8a
        Punch9 ,  //10 Attack9a
        SpecialMove10 ,  //11 Attack10a
        Punch11 ,  //12 Attack11a
        Punch12 ,  //13 Attack12a
        Punch13 ,  //14 Attack13a
        Punch14 ,  //15 Attack14a
        Punch15 ,  //16 Attack16a

        //Harry2
        EnemyStunned, //17
        EnemyGettingUp1, //18
        EnemyKdLeft, //19
        EnemyKdRight, //20
        EnemyKoFinal, //21

        //Harry3
        EnemyDodgeLeft, //22
        EnemyDodgeRight, //23
        EnemyBlockUp, //24
        EnemyBlockDown, //25

        //Harry4
        EnemyHitLeftHead, //26 
        EnemyHitRightHead, //27
        EnemyHitLeftBody, //28
        EnemyHitRightBody, //29

        //Outro Bookings
        EnemyTaunts1, //30 
        EnemyVictoryWIN, //31
		EnemyWalkOn, //32

        //Block other animations.
        ActionLocked //33

    }

	private CharacterState[] boxerMoves;

	private CharacterState brainAction;
	/// <summary>
	/// The move picked by the latest decision; Start sets it to Brain_0's first entry.
	/// </summary>
	private CharacterState drawnMove;
	/// <summary>
	/// Time before which HandleOpponentActionInput does not pick a new move; it starts at zero, so
	/// the first eligible frame decides at once.
	/// </summary>
	public float idleTime_Fight;
    public int currentState;

    //Jab Generic Animation
    public AnimationClip jab_A;
    public AnimationClip jab_B;
    public AnimationClip jab_C;
    public AnimationClip jab_D;
    public AnimationClip jab_E;
    public AnimationClip jab_F;
    public AnimationClip jab_G;
    public AnimationClip jab_H;
    public AnimationClip jab_I;
    public AnimationClip jab_J;
    public AnimationClip jab_K;
    public AnimationClip jab_L;
    public AnimationClip jab_M;
    public AnimationClip jab_N;
    public AnimationClip jab_O;


//Opponent Brains. Temp[] is the selection array
    public CharacterState[] Brain_0;
    /// <summary>
    /// One slot, filled from Brain_0 in Start; HandleOpponentActionInput always reads slot 0.
    /// </summary>
    public Array [] brainArray = new Array [1];
}
