/// <summary>
/// Drives the opponent boxer's animation state machine on the legacy Animation component. Each
/// frame, Update copies scoring, clock and menu flags from components on other scene objects
/// (HitOpponent, GameManager, MenuManager, ClockThreeMinutes). It then folds the two idle states
/// together by MoveDirection and, once the round has started, dispatches on State to a handler.
/// Most handlers do nothing until the current clip stops, then advance State. Punch handlers raise
/// throwPunch, and ValidateHit settles it against HitOpponent's landed and blocked flags. The
/// public hit, block and victory methods set State and start a clip at once, and the per-frame
/// handlers then carry the reaction on. Start must have found the scene objects before Update reads
/// them.
/// </summary>
[System.Serializable]
public class Enemy_Animator : UnityEngine.MonoBehaviour
{
    [System.Serializable]
    public enum CharacterState : int
    {
        IdleEnemy = 0,
        EnemyBlockUpIdle = 1,
        EnemyJabRight = 2,
        EnemyJabLeft = 3,
        EnemyJabRightLeftCombo = 4,
        EnemyJabSuperLeft = 5,
        Punch5 = 6,
        Punch6 = 7,
        Punch7 = 8,
        Punch8 = 9,
        Punch9 = 10,
        SpecialMove10 = 11,
        Punch11 = 12,
        Punch12 = 13,
        Punch13 = 14,
        Punch14 = 15,
        Punch15 = 16,
        EnemyStunned = 17,
        EnemyGettingUp1 = 18,
        EnemyKdLeft = 19,
        EnemyKdRight = 20,
        EnemyKoFinal = 21,
        EnemyDodgeLeft = 22,
        EnemyDodgeRight = 23,
        EnemyBlockUp = 24,
        EnemyBlockDown = 25,
        EnemyHitLeftHead = 26,
        EnemyHitRightHead = 27,
        EnemyHitLeftBody = 28,
        EnemyHitRightBody = 29,
        EnemyTaunts1 = 30,
        EnemyVictoryWIN = 31,
        EnemyStop = 32,
        EnemyWalkOn = 33,
        ActionLocked = 34,
    }
    
    [System.Serializable]
    public enum Direction : int
    {
        Stationary = 0,
        Blocking = 1,
    }
    
    [System.NonSerialized]
    public static Enemy_Animator Instance = null;
    
    /// <summary>
    /// Declared but not read or written by any method here.
    /// </summary>
    private Enemy_Animator.CharacterState[] lastState;
    
    /// <summary>
    /// The state ProcessCurrentState dispatches on each frame. A handler either keeps it while its
    /// clip plays or replaces it once the clip has stopped.
    /// </summary>
    public Enemy_Animator.CharacterState State;
    
    /// <summary>
    /// Chooses between IdleEnemy and EnemyBlockUpIdle in DetermineCurrentstate. EnemyBlockUp and
    /// EnemyBlockUpIdle set it to Blocking, and EnemyBlockDown sets it to Stationary.
    /// </summary>
    public Enemy_Animator.Direction MoveDirection;
    
    internal int Opponent_Response;
    
    /// <summary>
    /// Set when a head hit becomes a knockdown. It is cleared only in IdleEnemy, when the idle clip
    /// is restarted.
    /// </summary>
    internal bool knockdownOpponent;
    
    /// <summary>
    /// Number of knockdowns so far and the index into knockdownThresholdsO. The head-hit handlers
    /// stop raising it at 3, so the index ranges from 0 to 3.
    /// </summary>
    internal int knockOpponentCount;
    
    internal int next_Response;
    
    /// <summary>
    /// Set by a punch handler when its clip ends. It is cleared by ValidateHit in the same call,
    /// once the hit has been scored as landed, blocked or missed.
    /// </summary>
    internal bool throwPunch;
    
    /// <summary>
    /// A knockdown handler keeps the boxer down while knockOpponentCount is greater than this
    /// value.
    /// </summary>
    public int maxKds;
    
    /// <summary>
    /// Copied from GameManager each frame. The ProcessCurrentState method writes to GameManager's
    /// field directly and never to this copy.
    /// </summary>
    private bool enableScanEnemy;
    
    private bool punchLanded;
    
    private bool hitMainBlock;
    
    private UnityEngine.GameObject BoxerHarry;
    
    private UnityEngine.GameObject BoxerTom;
    
    private UnityEngine.GameObject BscoreRecords;
    
    private UnityEngine.GameObject aniObject;
    
    private UnityEngine.GameObject headTarget;
    
    private UnityEngine.GameObject stomachTarget;
    
    private UnityEngine.GameObject mainHeadTarget;
    
    private UnityEngine.GameObject opponentHeadTarget;
    
    private UnityEngine.GameObject clockGroup;
    
    private UnityEngine.GameObject controlCenter;
    
    private bool missed;
    
    private bool countComplete;
    
    private bool winner;
    
    /// <summary>
    /// This field and the fields that follow are per-frame copies of values owned by other
    /// components, refreshed at the top of Update. Writes to them would not reach those components.
    /// </summary>
    private int threeMinuteCount;
    
    private int ScorecardHarry;
    
    private int ScorecardTom;
    
    private int KdScorecardMain;
    
    private int punchThreshold;
    
    private float idleTime_Fight;
    
    private float idleTime_Wait;
    
    private float scanTime;
    
    private int whichClip;
    
    private int count;
    
    private int kdCountMax;
    
    private bool roundStartFlag;
    
    public UnityEngine.AnimationClip[] animationClip;
    
    public UnityEngine.AnimationClip[] responses;
    
    /// <summary>
    /// Per-knockdown score thresholds, indexed by knockOpponentCount. A head hit becomes a
    /// knockdown once KdScorecardMain reaches the entry for the current count.
    /// </summary>
    public int[] knockdownThresholdsO;
    
    public int thresholdIndex;
    
    public UnityEngine.AnimationClip Punch_A;
    
    public UnityEngine.AnimationClip Punch_B;
    
    public UnityEngine.AnimationClip Punch_C;
    
    public UnityEngine.AnimationClip Punch_D;
    
    /// <summary>
    /// Looks up the scene objects by name once. BscoreRecords, controlCenter and clockGroup are
    /// never looked up again, so Update depends on these lookups having succeeded.
    /// </summary>
    public virtual void Start()
    {
        this.throwPunch = false;
        this.knockOpponentCount = 0;
        this.controlCenter = UnityEngine.GameObject.Find("controlCenter");
        this.BoxerHarry = UnityEngine.GameObject.Find("Boxer_Harry");
        this.BoxerTom = UnityEngine.GameObject.Find("Boxer_Tom");
        this.BscoreRecords = UnityEngine.GameObject.Find("BscoreRecords");
        this.stomachTarget = UnityEngine.GameObject.Find("B_Stomach_Tom");
        this.clockGroup = UnityEngine.GameObject.Find("Clock Group");
        // Falls back to this object when no animation object was assigned earlier.
        if (this.aniObject == null)
        {
            this.aniObject = this.gameObject;
        }
    }
    
    public virtual void Awake()
    {
        Enemy_Animator.Instance = this;
    }
    
    public virtual void Update()
    {
        // Instance is reassigned every frame as well as in Awake, so it points to whichever
        // instance ran Update last.
        Enemy_Animator.Instance = this;
        // The opponent and hit-target objects are looked up again each frame, so the collider
        // toggles below use whatever objects currently carry these names.
        this.BoxerTom = UnityEngine.GameObject.Find("Boxer_Tom");
        this.stomachTarget = UnityEngine.GameObject.Find("B_Stomach_Tom");
        this.opponentHeadTarget = UnityEngine.GameObject.Find("B_Head_Tom");
        this.mainHeadTarget = UnityEngine.GameObject.Find("B_Head");
        // Takes a fresh copy of each external flag every frame. The handlers below make their
        // decisions on these copies, not on the live component fields.
        this.hitMainBlock = ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).hitMainBlock;
        this.ScorecardHarry = ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).Scorecard_Harry;
        this.ScorecardTom = ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).Scorecard_Opponent;
        this.KdScorecardMain = ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).KdScorecardHarry;
        this.punchLanded = ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).punchLanded;
        this.enableScanEnemy = ((GameManager)this.controlCenter.GetComponent(typeof(GameManager))).enableScanEnemy;
        this.roundStartFlag = ((MenuManager)this.controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
        this.winner = ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).winner;
        this.threeMinuteCount = ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).threeMinuteCount;
        this.count = ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).count;
        this.kdCountMax = ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).kdCountMax;
        // Runs before the roundStartFlag check, so idle and blocking states are brought in line
        // with MoveDirection even before the round begins.
        this.DetermineCurrentstate();
        if (this.roundStartFlag == true)
        {
            this.ProcessCurrentState();
        }
    }
    
    /// <summary>
    /// Rewrites State only when it is one of the two idle states, so an action or reaction in
    /// progress is never overridden. Example: with State EnemyBlockUpIdle and MoveDirection
    /// Stationary, State becomes IdleEnemy. It reads State through Instance, which Update has just
    /// set to this object.
    /// </summary>
    public virtual void DetermineCurrentstate()
    {
        if (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.IdleEnemy || Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyBlockUpIdle)
        {
            switch (this.MoveDirection)
            {
                case Enemy_Animator.Direction.Stationary:
                {
                    this.State = Enemy_Animator.CharacterState.IdleEnemy;
                    break;
                }
                case Enemy_Animator.Direction.Blocking:
                {
                    this.State = Enemy_Animator.CharacterState.EnemyBlockUpIdle;
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Calls the handler for the current state. States with no case here, such as ActionLocked and
    /// EnemyTaunts1, do nothing for that frame.
    /// </summary>
    public virtual void ProcessCurrentState()
    {
        switch (this.State)
        {
            case Enemy_Animator.CharacterState.IdleEnemy:
            {
                this.IdleEnemy();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyJabRight:
            {
                this.EnemyJabRight();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyJabLeft:
            {
                this.EnemyJabLeft();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyJabRightLeftCombo:
            {
                this.EnemyJabRightLeft();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyJabSuperLeft:
            {
                this.EnemyJabSuperLeft();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyKdLeft:
            {
                this.EnemyKdLeft();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyKdRight:
            {
                this.EnemyKdRight();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyKoFinal:
            {
                this.EnemyKoFinal();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyHitLeftHead:
            {
                this.EnemyHitLeftHead();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyHitRightHead:
            {
                this.EnemyHitRightHead();
                break;
            }
            // Reaction, block, dodge, getting-up, walk-on and victory states all wait for their
            // clip to finish and then return to idle.
            case Enemy_Animator.CharacterState.EnemyHitLeftBody:
            case Enemy_Animator.CharacterState.EnemyHitRightBody:
            case Enemy_Animator.CharacterState.EnemyDodgeRight:
            case Enemy_Animator.CharacterState.EnemyDodgeLeft:
            case Enemy_Animator.CharacterState.EnemyBlockUp:
            case Enemy_Animator.CharacterState.EnemyBlockDown:
            case Enemy_Animator.CharacterState.EnemyGettingUp1:
            case Enemy_Animator.CharacterState.EnemyStunned:
            case Enemy_Animator.CharacterState.EnemyWalkOn:
            case Enemy_Animator.CharacterState.EnemyVictoryWIN:
            {
                this.GoToIdle();
                break;
            }
            case Enemy_Animator.CharacterState.EnemyBlockUpIdle:
            {
                this.BlockingEnemyUpIdle();
                break;
            }
            case Enemy_Animator.CharacterState.Punch5:
            {
                this.Punch_5();
                break;
            }
            case Enemy_Animator.CharacterState.Punch6:
            {
                this.Punch_6();
                break;
            }
            case Enemy_Animator.CharacterState.Punch7:
            {
                this.Punch_7();
                break;
            }
            case Enemy_Animator.CharacterState.Punch8:
            {
                this.Punch_8();
                break;
            }
            case Enemy_Animator.CharacterState.Punch9:
            {
                this.Punch_9();
                break;
            }
            case Enemy_Animator.CharacterState.SpecialMove10:
            {
                this.SpecialMove_10();
                break;
            }
            case Enemy_Animator.CharacterState.Punch11:
            {
                this.Punch_11();
                break;
            }
            case Enemy_Animator.CharacterState.Punch12:
            {
                this.Punch_12();
                break;
            }
            case Enemy_Animator.CharacterState.Punch13:
            {
                this.Punch_13();
                break;
            }
            case Enemy_Animator.CharacterState.Punch14:
            {
                this.Punch_14();
                break;
            }
            case Enemy_Animator.CharacterState.Punch15:
            {
                this.Punch_15();
                break;
            }
            // EnemyStop deliberately does nothing, so the boxer stays in its last pose until State
            // is changed from outside.
            case Enemy_Animator.CharacterState.EnemyStop:
            {
                break;
            }
        }
        ((GameManager)this.controlCenter.GetComponent(typeof(GameManager))).enableScanEnemy = true;
    }
    
    /// <summary>
    /// Plays the idle clip at half speed and sets IdleEnemy once the clip has stopped. Nothing is
    /// interrupted mid-clip.
    /// </summary>
    public virtual void GoToIdle()
    {
        if (!this.animation.isPlaying)
        {
            this.animation["Idle"].speed = 0.5f;
            this.animation.Play("Idle");
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
        }
    }
    
    /// <summary>
    /// Restarts the idle clip each time it stops, so idle loops. It also turns the head and stomach
    /// colliders back on, which the hit reactions switch off, and clears knockdownOpponent.
    /// </summary>
    public virtual void IdleEnemy()
    {
        if (!this.animation.isPlaying)
        {
            this.animation["Idle"].speed = 0.4f;
            this.animation.Play("Idle");
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.opponentHeadTarget.collider.enabled = true;
            this.stomachTarget.collider.enabled = true;
            this.knockdownOpponent = false;
        }
    }
    
    public virtual void BlockingEnemyUpIdle()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.EnemyBlockUpIdle;
            this.animation.Play("BlockUpIdleO");
        }
    }
    
    /// <summary>
    /// A punch handler waits for the punch clip to end. It then returns to idle, raises throwPunch
    /// and sends No_Strike_O to the score object. ValidateHit runs every frame but acts only once
    /// throwPunch is set, so the outcome is settled on the frame the clip ends. The other punch and
    /// jab handlers follow the same pattern.
    /// </summary>
    public virtual void Punch_5()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_6()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_7()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_8()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_9()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void SpecialMove_10()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_11()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_12()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void Punch_13()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    /// <summary>
    /// Unlike the other punch handlers, it only returns to idle. It raises no throwPunch, sends no
    /// message and makes no ValidateHit call.
    /// </summary>
    public virtual void Punch_14()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
        }
    }
    
    public virtual void Punch_15()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
        }
    }
    
    public virtual void EnemyJabLeft()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void EnemyJabRight()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void EnemyJabRightLeft()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    public virtual void EnemyJabSuperLeft()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.IdleEnemy;
            this.throwPunch = true;
            this.BscoreRecords.SendMessage("No_Strike_O");
        }
        this.ValidateHit();
    }
    
    /// <summary>
    /// When the knockdown clip ends, the boxer stays down if knockOpponentCount exceeds maxKds or
    /// the clock count is still below kdCountMax. Because State is unchanged, this check runs again
    /// every frame after that. Example: with kdCountMax 10, a count of 7 keeps the boxer down. At
    /// 10, with no winner, State moves to EnemyKoFinal.
    /// </summary>
    public virtual void EnemyKdLeft()
    {
        if (!this.animation.isPlaying)
        {
            if (this.knockOpponentCount > this.maxKds || this.count < this.kdCountMax)
            {
                this.State = Enemy_Animator.CharacterState.EnemyKdLeft;
            }
            else
            {
                if (!this.winner)
                {
                    this.State = Enemy_Animator.CharacterState.EnemyKoFinal;
                }
            }
        }
    }
    
    public virtual void EnemyKdRight()
    {
        if (!this.animation.isPlaying)
        {
            if (this.knockOpponentCount > this.maxKds || this.count < this.kdCountMax)
            {
                this.State = Enemy_Animator.CharacterState.EnemyKdRight;
            }
            else
            {
                if (!this.winner)
                {
                    this.State = Enemy_Animator.CharacterState.EnemyKoFinal;
                    // Only the right-side knockdown plays the lying-down clip and stops the
                    // knockdown sound when moving to EnemyKoFinal.
                    this.animation.Play("OnCanvas");
                    this.audio.Stop();
                }
            }
        }
    }
    
    /// <summary>
    /// Starts the get-up clip 40% of the way in and moves to EnemyGettingUp1. That state is then
    /// handed to GoToIdle once the clip ends.
    /// </summary>
    public virtual void EnemyKoFinal()
    {
        if (!this.animation.isPlaying)
        {
            this.State = Enemy_Animator.CharacterState.EnemyGettingUp1;
            this.animation["GetUp1PartOne"].normalizedTime = 0.4f;
            this.animation.Play("GetUp1PartOne");
        }
    }
    
    /// <summary>
    /// The head collider is disabled on every frame of the reaction, so repeat hits cannot
    /// register. When the clip ends, a KdScorecardMain of exactly 15 leads to the stunned state.
    /// Otherwise a knockdown follows if the score has reached the current threshold and the clock
    /// count is under 179; if not, the boxer goes back to idle.
    /// </summary>
    public virtual void EnemyHitRightHead()
    {
        this.opponentHeadTarget.collider.enabled = false;
        if (!this.animation.isPlaying)
        {
            if (this.KdScorecardMain == 15)
            {
                this.State = Enemy_Animator.CharacterState.EnemyStunned;
                this.animation.Play("Stunned");
            }
            else
            {
                // Comparing with threshold minus 1 using > is the same as >= threshold for
                // integers. Example: with knockdownThresholdsO {5, 10, 15, 20} and
                // knockOpponentCount 0, a KdScorecardMain of 5 causes the first knockdown.
                if (this.KdScorecardMain > this.knockdownThresholdsO[this.knockOpponentCount] - 1 && this.threeMinuteCount < 179)
                {
                    ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).countComplete = false;
                    this.knockdownOpponent = true;
                    this.animation.Play("KnockDownHead1");
                    this.audio.Play();
                    this.State = Enemy_Animator.CharacterState.EnemyKdRight;
                    // The counter stops at 3, so later knockdowns keep using the last threshold
                    // entry.
                    if (this.knockOpponentCount < 3)
                    {
                        this.knockOpponentCount++;
                    }
                }
                else
                {
                    this.State = Enemy_Animator.CharacterState.IdleEnemy;
                    this.animation.Play("Idle");
                }
            }
        }
    }
    
    public virtual void EnemyHitLeftHead()
    {
        this.opponentHeadTarget.collider.enabled = false;
        if (!this.animation.isPlaying)
        {
            if (this.KdScorecardMain == 15)
            {
                this.State = Enemy_Animator.CharacterState.EnemyStunned;
                this.animation.Play("Stunned");
            }
            else
            {
                // Uses the same threshold rule as the right-head handler and also ends in the
                // EnemyKdRight state.
                if (this.KdScorecardMain > this.knockdownThresholdsO[this.knockOpponentCount] - 1 && this.threeMinuteCount < 179)
                {
                    ((ClockThreeMinutes)this.clockGroup.GetComponent(typeof(ClockThreeMinutes))).countComplete = false;
                    this.knockdownOpponent = true;
                    this.animation.Play("KnockDownHead1");
                    this.audio.Play();
                    this.State = Enemy_Animator.CharacterState.EnemyKdRight;
                    if (this.knockOpponentCount < 3)
                    {
                        this.knockOpponentCount++;
                    }
                }
                else
                {
                    this.State = Enemy_Animator.CharacterState.IdleEnemy;
                    this.animation.Play("Idle");
                }
            }
        }
    }
    
    /// <summary>
    /// Puts the boxer into the left-head hit state at once, with no wait for the current clip. It
    /// switches off the stomach and player-head colliders and starts the reaction clip.
    /// EnemyHitLeftHead then finishes the reaction frame by frame.
    /// </summary>
    public virtual void EnemyLeftHitHead()
    {
        this.State = Enemy_Animator.CharacterState.EnemyHitLeftHead;
        this.stomachTarget.collider.enabled = false;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("HitRightHead");
    }
    
    public virtual void EnemyRightHitHead()
    {
        this.State = Enemy_Animator.CharacterState.EnemyHitRightHead;
        this.stomachTarget.collider.enabled = false;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("HitLeftHead");
    }
    
    /// <summary>
    /// Puts the boxer into a body-hit reaction at once and switches off both head colliders.
    /// ProcessCurrentState sends it back to idle through GoToIdle when the clip ends.
    /// </summary>
    public virtual void EnemyRightHitBody()
    {
        this.State = Enemy_Animator.CharacterState.EnemyHitRightBody;
        this.opponentHeadTarget.collider.enabled = false;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("HitLeftBody");
    }
    
    public virtual void EnemyLeftHitBody()
    {
        this.opponentHeadTarget.collider.enabled = false;
        this.State = Enemy_Animator.CharacterState.EnemyHitLeftBody;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("HitRightBodyNew");
    }
    
    /// <summary>
    /// Raises the guard. Setting MoveDirection to Blocking keeps DetermineCurrentstate holding the
    /// blocking idle state until EnemyBlockDown is called.
    /// </summary>
    public virtual void EnemyBlockUp()
    {
        this.State = Enemy_Animator.CharacterState.EnemyBlockUpIdle;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("blockUpO");
        this.MoveDirection = Enemy_Animator.Direction.Blocking;
    }
    
    /// <summary>
    /// If the boxer is already blocking, only the blocking idle clip is replayed. Otherwise the
    /// block-up clip starts and the same blocking state and direction are set as in EnemyBlockUp.
    /// </summary>
    public virtual void EnemyBlockUpIdle()
    {
        if (this.State == Enemy_Animator.CharacterState.EnemyBlockUpIdle)
        {
            this.mainHeadTarget.collider.enabled = false;
            this.animation.Play("BlockUpIdleO");
        }
        else
        {
            this.animation.Play("blockUpO");
            this.mainHeadTarget.collider.enabled = false;
            this.MoveDirection = Enemy_Animator.Direction.Blocking;
            this.State = Enemy_Animator.CharacterState.EnemyBlockUpIdle;
        }
    }
    
    /// <summary>
    /// Lowers the guard. The EnemyBlockDown state goes to idle through GoToIdle, and Stationary
    /// then makes DetermineCurrentstate keep it at IdleEnemy.
    /// </summary>
    public virtual void EnemyBlockDown()
    {
        this.State = Enemy_Animator.CharacterState.EnemyBlockDown;
        this.mainHeadTarget.collider.enabled = false;
        this.animation.Play("Blocklow");
        this.MoveDirection = Enemy_Animator.Direction.Stationary;
    }
    
    /// <summary>
    /// Plays the victory clip at double speed. The EnemyVictoryWIN state returns to idle through
    /// GoToIdle once the clip ends.
    /// </summary>
    public virtual void EnemyVictory()
    {
        this.State = Enemy_Animator.CharacterState.EnemyVictoryWIN;
        this.animation["Victory"].speed = 2f;
        this.animation.Play("Victory");
    }
    
    public virtual void EnemyTaunt1()
    {
    }
    
    /// <summary>
    /// Settles a thrown punch. If it landed or was blocked, the landed and missed flags on
    /// HitOpponent are cleared. Otherwise HitOpponent is marked as missed. In both cases throwPunch
    /// is cleared, so each punch is scored only once. The local punchLanded copy is not updated
    /// until the next Update.
    /// </summary>
    public virtual void ValidateHit()
    {
        if (this.throwPunch == true)
        {
            if (this.punchLanded == true || this.hitMainBlock == true)
            {
                ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).punchLanded = false;
                ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).missed = false;
                this.throwPunch = false;
            }
            else
            {
                if (!this.punchLanded)
                {
                    ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).missed = true;
                    ((HitOpponent)this.BscoreRecords.GetComponent(typeof(HitOpponent))).punchLanded = false;
                    this.throwPunch = false;
                }
            }
        }
    }
}
