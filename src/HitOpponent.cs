/*
 * Keeps the fight's score, energy and penalty bookkeeping for both boxers. Each frame Update
 * copies knockdown counts, punch strengths, the current opponent and other flags from the boxers'
 * animator components and the control center's GameManager and MenuManager. The strike handlers
 * then work on those copies. Strike_H and Strike_O add points and energy for landed punches.
 * No_Strike_O handles an opponent punch that did not land and may charge a block penalty.
 * EnergyBarsUpdate resets both energy values from knockdown thresholds once a new knockdown has
 * been counted.
 */
using UnityEngine;

[System.Serializable]
public class HitOpponent : MonoBehaviour
{
	internal int Scorecard_Opponent;																
	internal int Scorecard_Harry;	

	internal int KdScorecardOpponent;														
	internal int KdScorecardHarry;	
	
	internal int energyHarry;
	internal int energyOpponent;
	
	/// <summary>
	/// Counts Harry's scoring hits from 0 to 4; the fifth hit wraps it to 0 and adds a stun.
	/// </summary>
	internal int punchThreshold_T;														
	/// <summary>
	/// Kept in the range 0 to 3; reaching 4 wraps it back to 0.
	/// </summary>
	internal int numOfStuns_T;																									

	private GameObject playerMain;
	private GameObject playerOpponent;
	internal GameObject BscoreRecords;																
	private GameObject clockGroup;

	internal int punchesThrown;															
	private int tomPunches;
	/// <summary>
	/// Knockdown counts already applied to the energy values; EnergyBarsUpdate compares them with
	/// the animators' counts to spot a new knockdown.
	/// </summary>
	internal int numOfKnockdownsMain;
	internal int numOfKnockdownsOpponent;

	internal int penaltyPoints;
	/// <summary>
	/// Rises by one per block penalty and stops at 14, where noHearts turns true.
	/// </summary>
	internal int heartDigit;
	internal bool noHearts;
	internal bool missed;																
	internal float noHeartTime;
	internal bool punchLanded;
	internal bool hitMainBlock;
	
	private int knockMainCount;
	private int thresholdIndex;
	private int knockOpponentCount;	
	private int currentOpponent;
	private bool nextOpponent;
	private int[] punchStrength;
	internal int energyUpdates;
	private bool knockdownMain;
	private bool knockdownOpponent;
	private bool introDone;
	private int introClips;
	private bool throwPunch;
	
	private GameObject controlCenter;
	
	public float[] opponentCntrPunchWindow;			// read in opponent window for each opponent
	public float[] idleTime_FightAll;
	public float counterPunchWindow;
	// Use this for initialization
	void Start()
	{
		noHearts = false;
		punchesThrown = 0;
		punchLanded = false;
		hitMainBlock = false;
		
		punchThreshold_T = 0;
		Scorecard_Opponent = 0;
		Scorecard_Harry = 0;
		KdScorecardOpponent = 0;
		KdScorecardHarry = 0;
		
		penaltyPoints = 0;
		energyUpdates = 0;
		
		numOfStuns_T = 0;
		thresholdIndex = 0;
	
	
		playerOpponent = GameObject.Find("Boxer_Tom");
		playerMain = GameObject.Find("Boxer_Harry");
		BscoreRecords = GameObject.Find("BscoreRecords");
		clockGroup = GameObject.Find("Clock Group");
		controlCenter = GameObject.Find("controlCenter");
		currentOpponent = ((GameManager)controlCenter.GetComponent(typeof(GameManager))).currentOpponent;
		
		// knockMainCount is still 0 here and the index steps by 4 per opponent, so with
		// currentOpponent 2 this reads kdThresholds_M[8]; a threshold of 15 would give energy 5.
		energyHarry = 20-(((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).kdThresholds_M[knockMainCount + 4*currentOpponent]);
		
		// The opponent's thresholds are indexed by knockdown count alone, with no per-opponent
		// offset.
		energyOpponent = 20-(((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).knockdownThresholdsO[knockOpponentCount]);
	
	
		missed = false;
		numOfKnockdownsMain = 0;
		numOfKnockdownsOpponent = 0;

	}

	// Update is called once per frame
	void Update()
	{
		// The strike and energy methods read these cached copies, not the live components.
		introDone										= ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;
		
		playerOpponent = GameObject.Find("Boxer_Tom");
		knockdownOpponent								= ((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).knockdownOpponent;
		throwPunch										= ((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).throwPunch;
		thresholdIndex									= ((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).thresholdIndex;
		knockOpponentCount								= ((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).knockOpponentCount;
		punchStrength									= ((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).punchStrength;
		
		knockMainCount									= ((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).knockMainCount;
		knockdownMain									= ((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).knockdownMain;
		
		currentOpponent									= ((GameManager)controlCenter.GetComponent(typeof(GameManager))).currentOpponent;
		nextOpponent									= ((GameManager)controlCenter.GetComponent(typeof(GameManager))).nextOpponent;
		
		// While no miss is flagged, any sound started by No_Strike_O is stopped on the next frame.
		if(!missed)
			audio.Stop();
	}
	
	/// <summary>
	/// Scores a punch by Harry. It is ignored while the opponent is walking on, idle, celebrating
	/// or blocking, and while Harry is idle, knocked down or being hit.
	/// </summary>
	void Strike_H()
	{
		if((Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyWalkOn)			|| 
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.IdleEnemy)			|| 
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyVictoryWIN)		||
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyBlockUp)
			)
			return;
			
	
		if((TP_Animator.Instance.TP_State == TP_Animator.CharacterState.Idle) 				||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.KdLeft) 			||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.KdRight) 			||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.HitLeft) 			||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.HitRight) 
		)
			return;

		// Opponents with index 3 or higher give two points per hit instead of one.
		if(currentOpponent < 3)
			Scorecard_Harry++;
		else
			Scorecard_Harry+=2;
			
		KdScorecardHarry++;
		
		// Energy only builds while no opponent knockdown is waiting for EnergyBarsUpdate; past 19
		// the scorecard jumps to the energy, e.g. energy 20 sets KdScorecardHarry to 20.
		if(knockOpponentCount == numOfKnockdownsOpponent)
		{
			if(currentOpponent < 3)
				energyOpponent++;
			else
				energyOpponent+=2;
				
			if(energyOpponent > 19)
				KdScorecardHarry = energyOpponent;
		}
		
		punchThreshold_T++;

		// E.g. the fifth counted hit takes this from 4 to 5, resets it to 0 and raises
		// numOfStuns_T.
		if (punchThreshold_T > 4)
		{
			punchThreshold_T = 0;
			numOfStuns_T++;
		}
		if (numOfStuns_T > 3)
			numOfStuns_T = 0;
	}
	
	/// <summary>
	/// Scores an opponent punch on Harry unless the opponent is walking on, idle, celebrating,
	/// reeling from a hit or blocking, or Harry is knocked down or dodging.
	/// </summary>
	void Strike_O()
	{
		missed = false;
		
		if((Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyWalkOn)			|| 
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.IdleEnemy)			|| 
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyVictoryWIN) 	||
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyHitLeftHead) 	||
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyHitRightHead)	|| 
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyBlockUp)		||
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyHitRightBody)	||
		   (Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyHitLeftBody)
		  )
			return;	
			
		
		if((TP_Animator.Instance.TP_State == TP_Animator.CharacterState.KdLeft) 			 ||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.KdRight) 			 ||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.RightDodge)  		 ||
		   (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.LeftDodge) 
		  )
			return;	
		
		punchLanded = true;
		missed = false;
		
		// Damage comes from Harry's punchStrength table indexed by current opponent, so it needs
		// an entry per opponent.
		Scorecard_Opponent += punchStrength[currentOpponent];
		KdScorecardOpponent += punchStrength[currentOpponent];
		
		punchesThrown = tomPunches;
		// Harry's energy only grows while no knockdown of his is waiting for EnergyBarsUpdate.
		if(knockMainCount == numOfKnockdownsMain)
			energyHarry += punchStrength[currentOpponent];
	}
	
	
	/// <summary>
	/// Handles an opponent punch that did not land: plays this object's audio, flags the miss and
	/// sets the opponent's counter-punch window to end opponentCntrPunchWindow[currentOpponent]
	/// seconds from now.
	/// </summary>
	void No_Strike_O()
	{
		audio.Play();
		missed = true;
		
		((Enemy_Controller)playerOpponent.GetComponent(typeof(Enemy_Controller))).missedTimeWindow = Time.time + opponentCntrPunchWindow[currentOpponent];
		
		throwPunch = false;
			
		tomPunches 		= ((HitOpponent)BscoreRecords.GetComponent(typeof(HitOpponent))).Scorecard_Opponent;
			
		punchesThrown++;

		if(TP_Animator.Instance.TP_State != TP_Animator.CharacterState.BlockUpIdle)
			missed = true;
		
		// If Harry was holding a block, the punch also costs a block penalty.
		if(TP_Animator.Instance.TP_State == TP_Animator.CharacterState.BlockUpIdle)
			BlockPenaltyPoints();
			
	}

	/// <summary>
	/// Adds a penalty point on every call. Below 15 the heart timer is pushed four seconds ahead
	/// and noHearts cleared. From 13, heartDigit becomes 14 and noHearts is set in the same call.
	/// </summary>
	void BlockPenaltyPoints()
	{
		if(heartDigit < 15)
		{
			noHeartTime = Time.time + 4.0f;
			noHearts = false;
			if(heartDigit < 14)
				heartDigit++;
		}

		if(heartDigit == 14)
			noHearts = true;
			
		penaltyPoints++;
	}
	
	/// <summary>
	/// Each side's energy is reset once per new knockdown, after the animator's count exceeds the
	/// applied count and its knockdown flag is off. Harry must also be Idle.
	/// </summary>
	void EnergyBarsUpdate()
	{

		energyUpdates++;
		
		if(knockMainCount > numOfKnockdownsMain && !knockdownMain && TP_Animator.Instance.TP_State == TP_Animator.CharacterState.Idle)
		{
			energyHarry =  20-(((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).kdThresholds_M[knockMainCount + 4*currentOpponent]);
			// A negative result is raised to 2 for Harry but to 0 for the opponent.
			if(energyHarry < 0)
				energyHarry = 2;
				
			numOfKnockdownsMain = knockMainCount;
			KdScorecardOpponent = 0;
		}
		
		if(knockOpponentCount > numOfKnockdownsOpponent && !knockdownOpponent)
		{
			energyOpponent = 20-(((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).knockdownThresholdsO[knockOpponentCount]);
			if(energyOpponent < 0)
				energyOpponent = 0;
				
			// Recording the count stops the reset from repeating; it also clears Harry's knockdown
			// scorecard and advances the opponent's thresholdIndex.
			numOfKnockdownsOpponent = knockOpponentCount;
			KdScorecardHarry = 0;
					
			((Enemy_Animator)playerOpponent.GetComponent(typeof(Enemy_Animator))).thresholdIndex++;
		}
	}
	
}
