/*
 * Drives the main boxer's animation as a state machine polled every frame. Update refreshes scene
 * references and copies shared values from the clock, the score records, the controller and the
 * managers. It then calls DetermineMainCurrentstate, which maps MoveDirection onto Idle or
 * BlockUpIdle. ProcessMainCurrentState then runs the handler for TP_State, but only once the round
 * has started. Public action methods such as RightJab or LeftHit set TP_State and start a clip at
 * once. Most handlers wait until no clip is playing before they move to the next state, so each
 * state lasts at least one clip.
 */
using UnityEngine;

public class TP_Animator : MonoBehaviour {
       
	public enum CharacterState
	{
        Idle, JabRight, JabLeft, LeftPunchUp, RightPunchUp, KdLeft, KdRight, Tired, 
        KoFinal, GetUp1, GetUp2, GetUp3, BackDown1, BackDown2, BackDown3, BlockUp, BlockUpIdle, BlockDown, LeftDodge, RightDodge,
        HitLeft, HitRight, MainVictoryWIN, StopAnimations
		
	}
	public enum Direction
	{
		Stationary,Blocking
	}

    /// <summary>
    /// Set in Awake. DetermineMainCurrentstate reads TP_State through this reference, so with
    /// several instances it reads the one that ran Awake last.
    /// </summary>
    public static TP_Animator Instance;
    public   TP_Animator.CharacterState TP_State;
	public   TP_Animator.CharacterState 	TP_State_LastState;
    public   TP_Animator.Direction MoveDirection;
	private TP_Animator.CharacterState 	OpponentState;
    private TP_Animator.CharacterState lastState;

	
	private  float delayPunch;
    private float trailOffTime;
	
	private GameObject BoxerHarry;
	private GameObject BoxerTom;
	private GameObject clockGroup;
    private GameObject aniObject;
	private GameObject BscoreRecords;
	private GameObject controlCenter;
	private GameObject harryClothes;
	private GameObject mainHeadTarget;
	private GameObject opponentHeadTarget;
	private GameObject stomachTom;
	private GameObject bgloveLeft;
	private GameObject bgloveRight;
	
	/// <summary>
	/// Set when a hit turns into a knockdown. It is cleared by Idle and by GetUpFirst once the
	/// boxer has recovered.
	/// </summary>
	internal bool knockdownMain = false;
	internal bool mainDown = false;
    /// <summary>
    /// Read in blocks of four per opponent at index knockMainCount + currentOpponent*4. For
    /// example, opponent 1 after two knockdowns reads index 6.
    /// </summary>
    public   int[] kdThresholds_M;
    public   int[] punchStrength;
    
    private   int currentOpponent = 0;
    private   int ScorecardHarry = 0;
	private int ScorecardTom = 0;
	private int KdScorecardMain = 0;
	private int KdScorecardOpponent = 0;
	/// <summary>
	/// Incremented on each knockdown and capped at 3. KdLeft and KdRight go to KoFinal when it is
	/// above 2.
	/// </summary>
	internal int knockMainCount = 0;
	private int threeMinuteCount = 0;
	internal int numOfHits = 0;
	
    private bool missed = false;
	private bool countComplete = true;
	private bool mainRecoverOne = false;
	private bool mainRecoverTwo = false;
	private bool mainRecoverThree = false;
    private bool trailSwitch = false;
	private bool winner = false;
	private bool roundStartFlag = false;
	

	public virtual void Start () 
    {
		controlCenter = GameObject.Find("controlCenter");
        clockGroup = GameObject.Find("Clock Group");
		BoxerTom = GameObject.Find("Boxer_Tom");
		BoxerHarry = GameObject.Find("Boxer_Harry");
		BscoreRecords = GameObject.Find("BscoreRecords");
		harryClothes = GameObject.Find("Hips_001");
		
		mainHeadTarget = GameObject.Find("B_Head");
		opponentHeadTarget = GameObject.Find("B_Head_Tom");
		stomachTom = GameObject.Find("B_Stomach_Tom");
		bgloveLeft = GameObject.Find("B_Glove_Left");
		bgloveRight = GameObject.Find("B_Glove_Right");

        knockdownMain=false;
        mainDown = false;
        numOfHits=0;
        knockMainCount = 0;
        // Only used by StopAll. It defaults to this object when it has not been assigned.
        if (aniObject == null)
            aniObject = this.gameObject;

	
        missed = BscoreRecords.GetComponent<HitOpponent>().missed;
		
        trailSwitch = true;
        
	}

    public virtual void Awake()
    {
        Instance = this;
    }
	
 /// <summary>
 /// Runs the lookups and copies every frame, so the handlers act on this frame's clock, score and
 /// recovery values. Determination runs even before the round starts, so hitMainBlock stays
 /// current, but no handler runs until roundStartFlag is true.
 /// </summary>
 public  virtual void Update () 
    {
		BoxerTom = GameObject.Find("Boxer_Tom");
		BoxerHarry = GameObject.Find("Boxer_Harry");
		BscoreRecords = GameObject.Find("BscoreRecords");
		harryClothes = GameObject.Find("Hips_001");
		
		mainHeadTarget = GameObject.Find("B_Head");
		bgloveLeft = GameObject.Find("B_Glove_Left");
		opponentHeadTarget = GameObject.Find("B_Head_Tom");
		stomachTom = GameObject.Find("B_Stomach_Tom");
		
        threeMinuteCount = clockGroup.GetComponent<ClockThreeMinutes>().threeMinuteCount;
		countComplete = clockGroup.GetComponent<ClockThreeMinutes>().countComplete;
		roundStartFlag = controlCenter.GetComponent<MenuManager>().roundStartFlag;
		KdScorecardMain = BscoreRecords.GetComponent<HitOpponent>().KdScorecardHarry;
		KdScorecardOpponent = BscoreRecords.GetComponent<HitOpponent>().KdScorecardOpponent;
		missed = BscoreRecords.GetComponent<HitOpponent>().missed;
		mainRecoverOne = BoxerHarry.GetComponent<TP_Controller>().mainRecoverOne;
        mainRecoverTwo = BoxerHarry.GetComponent<TP_Controller>().mainRecoverTwo;
        

        currentOpponent = controlCenter.GetComponent<GameManager>().currentOpponent;
		winner = clockGroup.GetComponent<ClockThreeMinutes>().winner;
		
         DetermineMainCurrentstate();
         if (roundStartFlag == true)
             ProcessMainCurrentState();
	
	}
	
    /// <summary>
    /// States with no case here, such as GetUp2, BackDown2 or Tired's siblings GetUp3 and
    /// BackDown3, are left unchanged and play nothing.
    /// </summary>
    public  virtual void ProcessMainCurrentState()
    {
		  switch(TP_State)
		    {		
	     	case TP_Animator.CharacterState.Idle:
			  Idle();
			  break;
			  
	     	case  TP_Animator.CharacterState.JabRight:
			  GoToIdleMain();
			  break;
			  
	   		case  TP_Animator.CharacterState.JabLeft:
			  GoToIdleMain();
			  break;
			  
		    case TP_Animator.CharacterState.LeftPunchUp:
             // Uppercuts return to idle only when Time.time has passed delayPunch and the clip has
             // also ended.
             if(Time.time > delayPunch)
				GoToIdleMain();
			  break;
				
		    case TP_Animator.CharacterState.RightPunchUp:
             if(Time.time > delayPunch)
				GoToIdleMain();
				break;
			  
	   		case  TP_Animator.CharacterState.KdLeft:
			  KdLeft();
			  break;
			  
     		case  TP_Animator.CharacterState.KdRight:
			  KdRight();
			  break;
				
			case TP_Animator.CharacterState.Tired:
			  GoToIdleMain();
			  break;
			  
			case TP_Animator.CharacterState.LeftDodge:
		    GoToIdleMain();
			  break;
			  
			case TP_Animator.CharacterState.RightDodge:
		    GoToIdleMain();
			  break;
			  
			case TP_Animator.CharacterState.BlockUp:
			  UpBlock();
			  break;
				
			case TP_Animator.CharacterState.BlockUpIdle:
			  UpBlockIdle();
			  break;
				
			case TP_Animator.CharacterState.BlockDown:
			  DownBlock();
			  break;
			  
			case TP_Animator.CharacterState.HitLeft:
			  HitLeft();
              break;
			  
			case TP_Animator.CharacterState.HitRight:
			  HitRight();
			  break;
              
            case TP_Animator.CharacterState.KoFinal:
              KoFinal();
              break;
              
            case TP_Animator.CharacterState.GetUp1:
              GetUpFirst();
              break;
              
            case TP_Animator.CharacterState.BackDown1:
              BackDownFirst();
              break;
                        
       		case TP_Animator.CharacterState.MainVictoryWIN:
			  GoToIdleMain();
			  break;

			case TP_Animator.CharacterState.StopAnimations:
			  StopAll();
			  break;
			}
		
	}
	
	
	 public   virtual void DetermineMainCurrentstate()
	 {
	
		 // Only acts from a resting state, so block input never overwrites a punch, hit or
		 // knockdown state. It also tells HitOpponent whether the boxer is blocking.
		 if (Instance.TP_State == TP_Animator.CharacterState.Idle || Instance.TP_State == TP_Animator.CharacterState.BlockUpIdle)
		 {


			switch(MoveDirection)
			{
			case TP_Animator.Direction.Stationary:
				BscoreRecords.GetComponent<HitOpponent>().hitMainBlock = false;
                TP_State = TP_Animator.CharacterState.Idle;
				break;
				
			case TP_Animator.Direction.Blocking:
				BscoreRecords.GetComponent<HitOpponent>().hitMainBlock = true;
				TP_State = TP_Animator.CharacterState.BlockUpIdle;
				break;
           
			}
		}	
	}
	
    /// <summary>
    /// Shared exit for jabs, uppercuts, dodges, Tired and victory. It is polled each frame and only
    /// switches to idle after the current clip stops.
    /// </summary>
    public  virtual void GoToIdleMain()
    {
        if(!animation.isPlaying)
        {
            // Turns the head collider back on once the clip has ended; the uppercut methods switch
            // it off for the length of the punch.
            mainHeadTarget.collider.enabled = true;
            TP_State = TP_Animator.CharacterState.Idle;
            animation.Play("idle_main");
			
        }
    }
	
 public  virtual void StopAll()
	{
        aniObject.animation.Stop();
	}
	
 /// <summary>
 /// Re-enables the head collider and clears knockdownMain on every call. It restarts idle_main at
 /// half speed whenever the clip ends, so idle keeps looping.
 /// </summary>
 public  virtual void Idle()
    {
        knockdownMain = false;
		mainHeadTarget.collider.enabled = true;
		if(!animation.isPlaying)
        {
            animation["idle_main"].speed = 0.5f;
            TP_State = TP_Animator.CharacterState.Idle;
            animation.Play("idle_main");
        }
	}
	
     public virtual void mainIntro()
     {
		 
         if(!animation.isPlaying)
        {
            TP_State = TP_Animator.CharacterState.Idle;
            animation.Play("mainIntro");
        }
     }
	
     /// <summary>
     /// Sets mainDown and waits for the knockdown clip to end. On the third knockdown (count above
     /// 2) it clears the controller's mainRecoverTwo and goes to KoFinal. Otherwise it goes to
     /// GetUp1 unless there is already a winner, in which case the state stays KdLeft and nothing
     /// more plays.
     /// </summary>
     public virtual void KdLeft()
{
    mainDown = true;
	if(!animation.isPlaying)
    {
		if(knockMainCount >2)
		    {
                BoxerHarry.GetComponent<TP_Controller>().mainRecoverTwo = false;
                TP_State = TP_Animator.CharacterState.KoFinal;
                animation.Play("OnCanvas_PA"); 
            }
         else
             if(!winner)
             {
                 TP_State = TP_Animator.CharacterState.GetUp1;
                 animation.Play("OnCanvas_PA");
             }
    }
        
}

	
/// <summary>
/// Same logic as KdLeft, ending in the same states.
/// </summary>
public  virtual void KdRight()
{
   mainDown = true;
		
		if(!animation.isPlaying)
		{
           if(knockMainCount >2)
           {
                BoxerHarry.GetComponent<TP_Controller>().mainRecoverTwo = false;
                TP_State = TP_Animator.CharacterState.KoFinal;
                animation.Play("OnCanvas_PA"); 
            }
         else
             if(!winner)
             {
                 TP_State = TP_Animator.CharacterState.GetUp1;
                 animation.Play("OnCanvas_PA");
             }
		}	

}

/// <summary>
/// After the canvas clip ends, plays the getting-up clip forward and hands over to BackDown1.
/// </summary>
public  virtual void KoFinal()
{
     if(!animation.isPlaying)
     {
        animation["GettingUP_PA"].speed = 1.0f;
        animation.Play("GettingUP_PA");
        TP_State = TP_Animator.CharacterState.BackDown1;
     }
                
}


/// <summary>
/// If mainRecoverOne (copied each frame from TP_Controller) is false, it replays the getting-up
/// clip and goes to BackDown1, which returns here unless there is a winner. This loop repeats until
/// recovery. On recovery the speed is reset to 1, since MainStopOne may have left it at -1, and
/// both down flags are cleared.
/// </summary>
public  virtual void GetUpFirst()
{
        if(!animation.isPlaying)
        {
            if(!mainRecoverOne)
            {
                animation["GettingUP_PA"].speed = 1.0f;
                animation.Play("GettingUP_PA");
                TP_State = TP_Animator.CharacterState.BackDown1;
            }
            else
            {
                animation["GettingUP_PA"].speed = 1.0f;
                TP_State = TP_Animator.CharacterState.Idle;
                knockdownMain = false;
                mainDown = false;
            }
        }
	
}

/// <summary>
/// Closes the get-up loop. It goes back to GetUp1 while there is no winner, or to StopAnimations
/// once there is one.
/// </summary>
public  virtual void BackDownFirst()
{
    
    if(!animation.isPlaying)
    { 
        if(!winner)
            TP_State = TP_Animator.CharacterState.GetUp1;
        else
            TP_State = TP_Animator.CharacterState.StopAnimations;
    }
      
}

/// <summary>
/// Waits for the lowering clip to end, then returns to idle.
/// </summary>
public  virtual void DownBlock() 
	{
		
		if(!animation.isPlaying)
		{
			TP_State = TP_Animator.CharacterState.Idle;		
			animation.Play("idle_main");
	   }
	}
	
 /// <summary>
 /// Plays blockH once, then hands over to BlockUpIdle, which replays blockUpIdleH each time it
 /// ends.
 /// </summary>
 public  virtual void UpBlock() 
	{
		
		if(!animation.isPlaying)
		{
			TP_State = TP_Animator.CharacterState.BlockUpIdle;		
			animation.Play("blockH");
	   }
	}
	
 public  virtual void UpBlockIdle() 
	{
		
		if(!animation.isPlaying)
		{
			TP_State = TP_Animator.CharacterState.BlockUpIdle;		
			animation.Play("blockUpIdleH");
	     }
	}
	
public virtual void HitLeft()
{
        if(!animation.isPlaying)
        {
           // A hit becomes a knockdown when the opponent's knockdown score reaches the threshold
           // and the clock count is below 169. For example, with a threshold of 5 the score must
           // be above 4, i.e. at least 5. It also marks the clock's count as not complete.
           if(KdScorecardOpponent > kdThresholds_M[knockMainCount + currentOpponent*4] - 1 && threeMinuteCount < 169)
            {
                clockGroup.GetComponent<ClockThreeMinutes>().countComplete = false;
                knockdownMain = true;
                animation.Play("kd_right");
                TP_State = TP_Animator.CharacterState.KdLeft;
                // The cap of 3 keeps the threshold index inside the current opponent's block of
                // four.
                if(knockMainCount<3)
                    knockMainCount++;
            }
        	else
            {
                animation.Play("idle_main");
                TP_State= TP_Animator.CharacterState.Idle;
            }
        }
}

public virtual void HitRight()
{
        if(!animation.isPlaying)
        {
            // Same test as HitLeft. On a knockdown it plays kd_left and goes to KdRight.
            if(KdScorecardOpponent > kdThresholds_M[knockMainCount + currentOpponent*4] - 1 && threeMinuteCount < 169)
            {
                clockGroup.GetComponent<ClockThreeMinutes>().countComplete = false;
				knockdownMain = true;
                animation.Play("kd_left");
                TP_State = TP_Animator.CharacterState.KdRight;
                if(knockMainCount<3)
                    knockMainCount++;
            }
            else
            {
                TP_State = TP_Animator.CharacterState.Idle;
                animation.Play("idle_main");
            }
        }
}

/// <summary>
/// Makes the getting-up clip play forward when mainRecoverOne is true and backward when it is
/// false. MainStopTwo does the same with mainRecoverTwo.
/// </summary>
public virtual void MainStopOne()
{
    if(mainRecoverOne == true)
            animation["GettingUP_PA"].speed =  1;
    if(!mainRecoverOne)
            animation["GettingUP_PA"].speed = -1;
}

public virtual void MainStopTwo()
{
    if(mainRecoverTwo == true)
            animation["GettingUP_PA"].speed =  1;
    if(!mainRecoverTwo)
            animation["GettingUP_PA"].speed = -1;
}

/// <summary>
/// Action methods interrupt the current clip at once. Resetting MoveDirection to Stationary makes
/// DetermineMainCurrentstate choose Idle when the action ends.
/// </summary>
public virtual void RightJab()
	{
		TP_State = TP_Animator.CharacterState.JabRight;
		animation.Play("jab_right");
		MoveDirection = TP_Animator.Direction.Stationary;
	}
	
public  virtual void LeftJab()
	{
		TP_State = TP_Animator.CharacterState.JabLeft;
		animation.Play("jab_left");
		MoveDirection = TP_Animator.Direction.Stationary;
	}
	
public  virtual void UpPunchLeft()
	{
			
		TP_State = TP_Animator.CharacterState.LeftPunchUp;
		// Turns the head collider off for the uppercut. GoToIdleMain or Idle turns it back on.
		mainHeadTarget.collider.enabled = false;
		animation.Play("punch_up_left");
		MoveDirection = TP_Animator.Direction.Stationary;
	}
	
 public virtual void UpPunchRight()
	{
		TP_State = TP_Animator.CharacterState.RightPunchUp;
		mainHeadTarget.collider.enabled = false;
		animation.Play("punch_up_right");
	    MoveDirection = TP_Animator.Direction.Stationary;
	}
	
public  virtual void LeftKd()
	{
		TP_State = TP_Animator.CharacterState.KdLeft;
		animation.Play("knockdown_left");
	}

public virtual void RightKd()
	{
		TP_State = TP_Animator.CharacterState.KdRight;
		animation.Play("knockdown_right");
	}
	
public virtual void DodgeLeft()
	{
		TP_State = TP_Animator.CharacterState.LeftDodge;
		animation["dodge_left"].speed = 1.0f;
		animation.Play("dodge_left");
		MoveDirection = TP_Animator.Direction.Stationary;
	}
	
public virtual void DodgeRight()
	{
		TP_State = TP_Animator.CharacterState.RightDodge;
		animation["dodge_right"].speed = 1.0f;
		animation.Play("dodge_right");
		MoveDirection = TP_Animator.Direction.Stationary;
	}
	
/// <summary>
/// Sets BlockUpIdle but plays the lowering clip. UpBlockIdle replaces that clip with blockUpIdleH
/// once it ends.
/// </summary>
public virtual void BlockUp()
{
		TP_State = TP_Animator.CharacterState.BlockUpIdle;
		animation.Play("blockBackToIdleH");
}
	
	
/// <summary>
/// Setting Blocking keeps DetermineMainCurrentstate in BlockUpIdle, with hitMainBlock true, until
/// BlockDown or an action resets MoveDirection.
/// </summary>
public virtual void BlockUpIdle()
	{
		TP_State = TP_Animator.CharacterState.BlockUpIdle;
		MoveDirection = TP_Animator.Direction.Blocking;
		animation.Play("blockUpIdleH");
	}
	
public virtual void BlockDown()
	{
		TP_State = TP_Animator.CharacterState.BlockDown;
		MoveDirection = TP_Animator.Direction.Stationary;
		animation.Play("blockBackToIdleH");
	}
	
public virtual void LeftHit()
	{
		TP_State = TP_Animator.CharacterState.HitLeft;
		animation.Play("hit_by_left");
	}
	
public	virtual void RightHit()
	{
		TP_State = TP_Animator.CharacterState.HitRight;
		animation.Play("hit_by_right");
	}

public virtual void Victory()
	{
		TP_State = TP_Animator.CharacterState.MainVictoryWIN;
		animation.Play("victoryH");
	}

	/// <summary>
	/// Returns parent itself if its name matches. Otherwise it returns the first Transform from
	/// Unity's GetComponentsInChildren whose name matches, or null if none does. The array is
	/// fetched again on every loop pass.
	/// </summary>
	public static Transform FindTransform(Transform parent, string name)
	 {
        Transform tfrm = null;
        
		 if (parent.name == name)
		 {
            tfrm = parent;
		 }
		 else if (0 < parent.GetComponentsInChildren(typeof(Transform)).Length)
	 	 {
	   	    for (int i = 0; i < parent.GetComponentsInChildren(typeof(Transform)).Length; ++i)
		    {
		       if (((Transform)parent.GetComponentsInChildren(typeof(Transform))[i]).name == name)
			   {
                   tfrm =  ((Transform)parent.GetComponentsInChildren(typeof(Transform))[i]);
                   break;
			   }
			   else 
                   tfrm = null;
		    }
	 	 }
		 else
             tfrm = null;
    
         return tfrm;
	   }
}
