/*
 * Runs the round clock, knockdown count and on-screen scoreboard for a bout of up to three rounds.
 * Each frame, Update copies state from the menu, game, boxer, score and intro components into
 * fields. Between rounds it plays the footsteps audio and, once the intro clips reach 3, resets
 * the clock and shows menu buttons 10–13. During a round it redraws the energy and heart textures
 * when a value rises, runs CountOfTen while a knockdown count is open, ticks one second at a time
 * up to 180, and then either starts the next round or calls DeclareWinner. The texture arrays hold
 * one image per shown value, and the code turns on one index of a set at a time.
 */
using UnityEngine;

public class ClockThreeMinutes : MonoBehaviour {
GameObject BoxerHarry;
GameObject BoxerTom;
GameObject BscoreRecords;
GameObject controlCenter;
GameObject ring;
GameObject introSequence;
/// <summary>
/// Time before which CountOfTen will not take its next step; each step pushes it one second ahead,
/// or to now when mainRecoverTwo is set.
/// </summary>
float refTime_Count=0;
float scoreRefresh;
/// <summary>
/// Time.time at which the next clock second may be counted.
/// </summary>
float nextFire;
int energyOpponent;
int energyHarry;
int Scorecard_Harry;
int Scorecard_Tom;
/// <summary>
/// Last scores Update acted on, so EnergyAndScores runs only when a live score or energyUpdates
/// grows; DeclareWinner sets both back to 0.
/// </summary>
int ScoreNew_Harry;
int ScoreNew_Tom;
int introClips;
int heartDigit;
int energyLevel_M;
int energyLevel_O;
int knockdownCount;
int oneMinuteCount;
bool roundStartFlag;
bool knockdownOpponent;
bool knockdownMain;
/// <summary>
/// CountOfTen is entered only while this is false, and the round clock only ticks while it is true.
/// </summary>
internal bool countComplete;
internal bool lastHarry=false;
internal bool lastTom=false;
bool downUp;
bool mainDown;
bool mainRecoverTwo;
internal bool winner=false;
bool buttonOnFlag=false;
int knockMainCount;
int knockOpponentCount;
int currentOpponent;
bool menuMode;
/// <summary>
/// Zero-based round index; round 2 is the last, and ResetTextures uses it to pick the currentRound
/// digit.
/// </summary>
internal int whichRound=0;
internal bool mainWon;
internal bool opponentWon;
/// <summary>
/// Seconds elapsed in the current round; 180 ends it.
/// </summary>
internal int threeMinuteCount=0;
internal int downCounter;
bool introDone;
int energyUpdates;
int energyUpdatesNew;

/// <summary>
/// Steps shown in the current ten-count; when it reaches 10, DeclareWinner runs.
/// </summary>
internal int count=0;
internal int kdCount;
internal int kdCountMax;
internal bool roundInProgress;
/// <summary>
/// Indices used here: energy bars 0–20, hearts 0–14, referee digits 0–9, control buttons 0–14,
/// winLose 0–3.
/// </summary>
public GUITexture[] tomEnergy;
public GUITexture[] harryEnergy;
public GUITexture[] harryHearts;
public GUITexture[] refCount;
public GUITexture[] harryPoints;
public GUITexture[] winLose;
public GUITexture[] harryPointsTens;
public GUITexture[] tomPoints;
public GUITexture[] tomPointsTens;
public GUITexture[] roundNumber;
public GUITexture[] controlButtons;
public GUITexture[] nextContenderNum;
public GUITexture[] currentRound;
public GUITexture[] currentTitle;
public GUISkin customSkin;
public int i;
public int scrW;
public int scrH;
public int num;

/// <summary>
/// Screen size is cached here and again in Awake; button widths and heights are fractions of these
/// values.
/// </summary>
public ClockThreeMinutes(){
	scrW = Screen.width;
	scrH = Screen.height;
}
// Use this for initialization
public void Start () {
	// Resets the counters and finds scene objects by name; GameObject.Find returns null for a
	// missing name, so later GetComponent calls on it would fail.
	refTime_Count=0;
	lastHarry=false;
	lastTom=false;
	knockdownCount=0;
		oneMinuteCount=0;
		threeMinuteCount=0;
		countComplete=true;
		count=0;
		whichRound=0;
		BoxerHarry = GameObject.Find("Boxer_Harry");		
		BoxerTom = GameObject.Find("Boxer_Tom");
		BscoreRecords = GameObject.Find("BscoreRecords");
		controlCenter = GameObject.Find("controlCenter");
		introSequence = GameObject.Find("IntroSequence");
		GameObject[] clearals = GameObject.FindGameObjectsWithTag("Numerals");
		tomEnergy[0].guiTexture.enabled=false;
		tomEnergy[1].guiTexture.enabled=false;
		int i=0;
		buttonOnFlag=false;
		// The first clock second cannot be counted until one second after Start.
		nextFire = Time.time+1; // <-- countdown
}
//added awake because screen was moving in game play on Android
// could be related to starting games with play button whereas computer play started with clapper
public void Awake () {
	scrW = Screen.width;
	scrH = Screen.height;
}   
// Update is called once per frame
public void Update () {
		// Copies every value Update needs into fields, so the rest of this frame and the methods
		// it calls work from one snapshot.
		BoxerTom = GameObject.Find("Boxer_Tom");
		menuMode = (controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).menuMode;
		currentOpponent = (controlCenter.GetComponent(typeof(GameManager)) as GameManager).currentOpponent;
		roundStartFlag = (controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).roundStartFlag;
		introDone = (controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).introDone;
		knockdownOpponent = (BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownOpponent;
		knockOpponentCount = (BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockOpponentCount;
		knockdownMain = (BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockdownMain;
		mainRecoverTwo = (BoxerHarry.GetComponent(typeof(TP_Controller)) as TP_Controller).mainRecoverTwo;
		mainDown = (BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).mainDown;
		knockMainCount = (BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockMainCount;
		heartDigit = (GameObject.Find("BscoreRecords").GetComponent(typeof(HitOpponent)) as HitOpponent).heartDigit;
		energyUpdates = (BscoreRecords.GetComponent(typeof(HitOpponent)) as HitOpponent).energyUpdates;
		Scorecard_Harry = (BscoreRecords.GetComponent(typeof(HitOpponent)) as HitOpponent).Scorecard_Harry;
		Scorecard_Tom = (BscoreRecords.GetComponent(typeof(HitOpponent)) as HitOpponent).Scorecard_Opponent;
		energyOpponent = (BscoreRecords.GetComponent(typeof(HitOpponent)) as HitOpponent).energyOpponent;
		energyHarry = (BscoreRecords.GetComponent(typeof(HitOpponent)) as HitOpponent).energyHarry;
		introClips = (introSequence.GetComponent(typeof(IntroPreFight)) as IntroPreFight).introClips;
		
		// Between rounds: no clock. Once the intro reaches its third clip, the clock is cleared,
		// downCounter is set to a full 180, and the menu buttons are shown.
		if(roundStartFlag==false){	
			roundInProgress=false;
			ring = GameObject.Find("Footsteps");
			if(!ring.audio.isPlaying) ring.audio.Play();
			harryHearts[heartDigit].guiTexture.pixelInset = new Rect(Screen.width*30/80,Screen.height*22/80,scrW/65,scrH/8);
			buttonOnFlag=false;
			if(introClips==3){
			downCounter=180;
			ResetThreeMinClock();
			ControlButtonsOn();
			}
		}
		// Asks the score object to update its energy bars every frame, in and out of a round.
		GameObject.Find("BscoreRecords").SendMessage("EnergyBarsUpdate");
		if(roundStartFlag==true){
			BoxerHarry.animation.enabled = true;
			BoxerTom.animation.enabled = true;
		if(whichRound<3)
			if((ScoreNew_Harry < Scorecard_Harry)||(ScoreNew_Tom < Scorecard_Tom)||(energyUpdatesNew < energyUpdates)){
				ScoreNew_Harry = Scorecard_Harry;
				ScoreNew_Tom = Scorecard_Tom;
				energyUpdatesNew = energyUpdates;
				EnergyAndScores();// <--See below
			}
				
			// Called every frame while a count is open; CountOfTen limits itself to one step per
			// second through refTime_Count.
			if(knockdownOpponent == true || knockdownMain == true)
				if(countComplete == false){
				buttonOnFlag=true;
				downUp=true;
				CountOfTen();}// see below...
	
			// At the end of the final round, the opponent is flagged down, and DeclareWinner picks
			// the result from knockdowns or scorecards.
			if(whichRound ==2 && threeMinuteCount > 179) {
				(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownOpponent = true;
				DeclareWinner();
			}
			// With nobody down, the count restarts at zero and the last referee digit is hidden.
			if(knockdownOpponent == false && knockdownMain == false){
				count=0;
				refCount[knockdownCount].guiTexture.enabled = false;
			}
			// End of round 0 or 1: advance the round, clear the intro flags and clear
			// roundStartFlag, so the next frame takes the between-rounds branch while the intro
			// clips replay.
			if(threeMinuteCount > 179 && whichRound < 2){
					if(whichRound < 2){
					whichRound+=1;
					ResetThreeMinClock();
					(controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).introDone=false;
					(introSequence.GetComponent(typeof(IntroPreFight)) as IntroPreFight).introClips = 0;
					roundInProgress=false;
					(controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).roundStartFlag=false; // <<- send game back to start
					GameObject.Find("IntroSequence").SendMessage("RunIntroClips");
					PlayButtonsOff();
					}
			}
			else if(menuMode == false && winner == false && threeMinuteCount < 180){
					// Live round: mark it in progress, turn off the intro cameras and tick the
					// clock.
					if(winner == false){if(buttonOnFlag== false){buttonOnFlag=true;}}
					roundInProgress=true;
					(GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera)) as Camera).enabled = false;
					(GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera)) as Camera).enabled = false;
				// One tick per second while no count is running; at 179 a tick makes it 180 and
				// downCounter 0, and on the next frame the round-end branch runs.
				if(Time.time > nextFire && countComplete == true){ 
					nextFire = Time.time + 1; // <-- countdown
					threeMinuteCount+=1;
					downCounter=180 - threeMinuteCount;//< auto-KO timer
				}
			}
		}
}
///END Update.................
	
public void EnergyAndScores(){
	scoreRefresh = Time.time+0.2f;
	// Once either boxer is in a victory state, the bars and hearts are left as they are.
	if(Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyVictoryWIN ||TP_Animator.Instance.TP_State == TP_Animator.CharacterState.MainVictoryWIN) return;
	// All 21 opponent bar images are hidden, then the one at the energy value is shown; an energy
	// of 7 shows tomEnergy[7].
	if(energyOpponent < 21){
		i=0;
		while(i<21){
			tomEnergy[i].guiTexture.enabled = false;
			i+=1;
		}
		energyLevel_O=(energyOpponent)%21;
			tomEnergy[energyLevel_O].guiTexture.enabled = true;
			tomEnergy[energyLevel_O].guiTexture.pixelInset = new Rect(Screen.width*6/80,Screen.height*27/80, scrW/3, scrH/7);
	}
	if(energyHarry < 21){
		i=0;
		while(i<21){
			harryEnergy[i].guiTexture.enabled = false;
			i+=1;
		}
		// Same scheme for Harry's bar, with the index capped at 20.
		energyLevel_M = energyHarry;
		if(energyLevel_M > 20){energyLevel_M = 20;}
			harryEnergy[energyLevel_M].guiTexture.enabled = true;
			harryEnergy[energyLevel_M].guiTexture.pixelInset = new Rect(-Screen.width*31/80,Screen.height*27/80, scrW/3, scrH/7);
	}
	// Hearts show only while the opponent's scorecard is below 60; heartDigit is wrapped into
	// 0–14, so 17 shows image 2. This changes only the local copy, which Update reads again next
	// frame.
	if(Scorecard_Tom < 60){
		i=0;
		while(i<15)
			{harryHearts[i].guiTexture.enabled=false;
			i+=1;}
		heartDigit%=15;
		harryHearts[heartDigit].guiTexture.enabled=true;
		harryHearts[heartDigit].guiTexture.pixelInset = new Rect(Screen.width*28/80,Screen.height*20/80, scrW/16, scrH/10);
	}
	// These two flags are only ever set to true in this class.
	lastTom=true;
	lastHarry=true;
}


/// <summary>
/// Hides the energy bars and hearts, zeroes the round clock, marks no count in progress, returns
/// Harry to Idle, turns off both knockdown cameras and hides the current referee digit.
/// </summary>
public void ResetThreeMinClock(){
	float scrW = 1366;
	float scrH = 768;
	for(int j=0; j < 21; j++){
		harryEnergy[j].guiTexture.enabled = false;	
		tomEnergy[j].guiTexture.enabled = false;
	}	
	for(int j=0; j < 15; j++)
		{harryHearts[j].guiTexture.enabled=false;}
	
	roundInProgress=false;
	threeMinuteCount=0;
	countComplete=true;
	TP_Animator.Instance.TP_State = TP_Animator.CharacterState.Idle;
	(GameObject.Find("CameraOpponentDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
	(GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
	kdCount = 0;
	refCount[knockdownCount].guiTexture.enabled=false;
	count=0;
}

//***************************************************************************************************************
public void CountOfTen(){
	// Each step shows the next referee digit and switches to the downed boxer's camera. The else
	// branch ends the count once the boxer rises (Harry through mainRecoverTwo or Idle, the
	// opponent through EnemyGettingUp1): it clears both knockdown flags on the boxers, restores
	// the play buttons and the bout camera, and marks the count complete.
	PlayButtonsOff();
	if(Time.time > refTime_Count){
		if(knockdownOpponent == true || knockdownMain == true && menuMode == false)
			if(whichRound<3)
			{
			if(knockdownOpponent == true){
				BoxerHarry.animation.Stop();
				controlButtons[9].guiTexture.enabled=false;
				(GameObject.Find("CameraOpponentDown").GetComponent(typeof(Camera)) as Camera).enabled = true;
				(GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
				(GameObject.Find("Camera BoutView").GetComponent(typeof(Camera)) as Camera).enabled = false;				
			}
			else if(knockdownMain == true){
				controlButtons[9].guiTexture.enabled=true;
				controlButtons[9].guiTexture.pixelInset = new Rect(-Screen.width*38/80,Screen.height*7/80, scrW/5, scrH/6);
				(GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera)) as Camera).enabled = true;
				(GameObject.Find("Camera BoutView").GetComponent(typeof(Camera)) as Camera).enabled = false;
				(GameObject.Find("CameraOpponentDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
				}
			// kdCount is fixed at 10, so a count always runs at most ten steps.
			kdCount = 10; //<Sets the counter value so kdCount can be random
			kdCountMax = Random.Range(1, 8); //<number of 5 second intervals (0:1,1:10,2:15,3:20:,4:25....7:40)
			if(count < kdCount && knockdownMain == true && mainRecoverTwo == false && TP_Animator.Instance.TP_State != TP_Animator.CharacterState.Idle){
				refCount[knockdownCount].guiTexture.enabled = false;
				// For example, with count at 3 the previous digit is hidden, refCount[3] is shown
				// and count becomes 4.
				knockdownCount= count%10;
				refCount[knockdownCount].guiTexture.enabled = true;			
				refCount[knockdownCount].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/9, scrH/3);
				count += 1;
			}
			else if(count < kdCount && knockdownOpponent == true && Enemy_Animator.Instance.State != Enemy_Animator.CharacterState.EnemyGettingUp1){
				refCount[knockdownCount].guiTexture.enabled = false;
				knockdownCount= count%10;
				refCount[knockdownCount].guiTexture.enabled = true;			
				refCount[knockdownCount].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/9, scrH/3);
				count += 1;
			}
			else{
				(GameObject.Find("CameraOpponentDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
				(GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
				refCount[knockdownCount].guiTexture.enabled = false;
				count=0;
				(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownOpponent = false;
				(BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockdownMain = false;
				countComplete = true;
				PlayButtonsOn();
				(GameObject.Find("Camera BoutView").GetComponent(typeof(Camera)) as Camera).enabled = true;
				}
			// While mainRecoverTwo is set, the next step may run on the next frame; otherwise it
			// waits one second.
			if(mainRecoverTwo == true)refTime_Count = Time.time;
			else refTime_Count = Time.time+1;
			}
		}
	
	// Ten steps with no recovery mean a knockout; this check runs on every call, including the
	// ones the time gate skips.
	if(count == 10){
		refCount[knockdownCount].guiTexture.enabled=false;
	//Knockdown 10 count met, so declare the winner
		DeclareWinner();
	}
}
//********************************************************************
public void DeclareWinner(){
	(GameObject.Find("CameraOpponentDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
	(GameObject.Find("CameraMainPlayerDown").GetComponent(typeof(Camera)) as Camera).enabled = false;
	// Clears the HUD and sets winner, which stops the clock branch in Update. Order of tests:
	// Harry down means an opponent win (winLose[0]); otherwise, in the final round, an opponent
	// scorecard at least equal to Harry's means an opponent win on points (winLose[3]); otherwise
	// Harry wins. The intro is then reset and its timer set 3.5 s ahead.
	ResetTextures();
	ScoreNew_Harry=0;
	ScoreNew_Tom=0;
	winner=true;
	count=10;
	if(knockdownMain == true && whichRound < 3){
		BoxerHarry.animation.Play("OnCanvas_PA");
		countComplete=true;
		opponentWon = true;
		BoxerTom.SendMessage("TomVictory");
		winLose[0].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/3, scrH/3);
		winLose[0].guiTexture.enabled=true;
		}
	else if(whichRound == 2 && Scorecard_Tom >= Scorecard_Harry){
		countComplete=true;
		opponentWon = true;
		BoxerTom.SendMessage("TomVictory");
		winLose[3].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/3, scrH/3);
		winLose[3].guiTexture.enabled=true;
	}
	else{
		mainWon = true;
		BoxerHarry.SendMessage("HarryVictory");
		// Opponent 6 gets winLose[2] and no canvas animation; any other opponent is dropped to the
		// canvas and winLose[1] is shown.
		if(currentOpponent == 6){
		winLose[2].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/3, scrH/3);
		winLose[2].guiTexture.enabled=true;
		}
		else{
		BoxerTom.animation.Play("OnCanvas");
		winLose[1].guiTexture.pixelInset = new Rect(Screen.width*2/80,0, scrW/3, scrH/3);
		winLose[1].guiTexture.enabled=true;
		}
		countComplete=true;
	}
	roundInProgress=false;
	ScoreNew_Harry=0;
	ScoreNew_Tom=0;
	(controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).introDone=false;
	(introSequence.GetComponent(typeof(IntroPreFight)) as IntroPreFight).introClips = 0;
	(introSequence.GetComponent(typeof(IntroPreFight)) as IntroPreFight).introTime = Time.time + 3.5f; 
}

	/// <summary>
	/// Shows play buttons 0–7 and 9, and hides 8 and the menu buttons 11–13. Offsets are eightieths
	/// of the screen: on a 1280-wide screen, 20/80 puts button 0 at x 320.
	/// </summary>
	public void PlayButtonsOn(){
		controlButtons[0].guiTexture.enabled=true;
		controlButtons[0].guiTexture.pixelInset = new Rect(Screen.width*20/80,-Screen.height*22/80, scrW/10, scrH/6);
		controlButtons[1].guiTexture.enabled=true;
		controlButtons[1].guiTexture.pixelInset = new Rect(Screen.width*20/80,-Screen.height*37/80, scrW/10, scrH/6);
		controlButtons[2].guiTexture.enabled=true;
		controlButtons[2].guiTexture.pixelInset = new Rect(Screen.width*29/80,-Screen.height*22/80, scrW/10, scrH/6);
		controlButtons[3].guiTexture.enabled=true;
		controlButtons[3].guiTexture.pixelInset = new Rect(Screen.width*29/80,-Screen.height*37/80, scrW/10, scrH/6);
		controlButtons[4].guiTexture.enabled=true;
		controlButtons[4].guiTexture.pixelInset = new Rect(-Screen.width*31/80,-Screen.height*19/80, scrW/10, scrH/6);
		controlButtons[5].guiTexture.enabled=true;
		controlButtons[5].guiTexture.pixelInset = new Rect(-Screen.width*31/80,-Screen.height*39/80, scrW/10, scrH/6);
		controlButtons[6].guiTexture.enabled=true;
		controlButtons[6].guiTexture.pixelInset = new Rect(-Screen.width*24/80,-Screen.height*30/80, scrW/10, scrH/6);
		controlButtons[7].guiTexture.enabled=true;
		controlButtons[7].guiTexture.pixelInset = new Rect(-Screen.width*38/80,-Screen.height*30/80, scrW/10, scrH/6);
		controlButtons[8].guiTexture.enabled=false;
		controlButtons[9].guiTexture.enabled=true;
		controlButtons[9].guiTexture.pixelInset = new Rect(-Screen.width*38/80,Screen.height*7/80, scrW/5, scrH/6);
	    controlButtons[11].guiTexture.enabled=false;
		controlButtons[12].guiTexture.enabled=false;
		controlButtons[13].guiTexture.enabled=false;
	}
	
	/// <summary>
	/// Hides only buttons 0–7; button 9 keeps its state, and CountOfTen sets it on its own.
	/// </summary>
	public void PlayButtonsOff(){
		for(int j=0; j <8; j++) controlButtons[j].guiTexture.enabled=false;
	}
	
	/// <summary>
	/// Stacks menu buttons 10–13 in one column, each 10/80 of the screen height below the last.
	/// </summary>
	public void ControlButtonsOn(){
		controlButtons[10].guiTexture.enabled=true;
		controlButtons[10].guiTexture.pixelInset = new Rect(Screen.width*27/80,-Screen.height*5/80, scrW/7, scrH/10);
		controlButtons[11].guiTexture.enabled=true;
		controlButtons[11].guiTexture.pixelInset = new Rect(Screen.width*27/80,-Screen.height*15/80, scrW/7, scrH/10);
		controlButtons[12].guiTexture.enabled=true;
		controlButtons[12].guiTexture.pixelInset = new Rect(Screen.width*27/80,-Screen.height*25/80, scrW/7, scrH/10);
		controlButtons[13].guiTexture.enabled=true;
		controlButtons[13].guiTexture.pixelInset = new Rect(Screen.width*27/80,-Screen.height*35/80, scrW/7, scrH/10);
	}
	
	/// <summary>
	/// Hides the buttons, bars, hearts, contender numbers, round digits and result images. Referee
	/// digits are hidden only once a boxer is in a victory state. The current round digit is shown
	/// again when the intro is done.
	/// </summary>
	public void ResetTextures(){
		for(int i = 0; i < 9; i++) controlButtons[i].guiTexture.enabled = false;
		controlButtons[14].guiTexture.enabled=false;
		for(int i=0; i < 21; i++){
			tomEnergy[i].guiTexture.enabled = false;
			harryEnergy[i].guiTexture.enabled = false;
		}
		if(Enemy_Animator.Instance.State == Enemy_Animator.CharacterState.EnemyVictoryWIN || TP_Animator.Instance.TP_State == TP_Animator.CharacterState.MainVictoryWIN){
			for(int i=0; i < 10; i++) refCount[i].guiTexture.enabled=false;
		}
		for(int i=0; i < 15; i++) harryHearts[i].guiTexture.enabled=false;
		for(int i=0; i < 8; i++) nextContenderNum[i].guiTexture.enabled=false;
		for(int i=0; i < 3; i++) currentRound[i].guiTexture.enabled=false;
		if(whichRound < 3  && introDone == true){currentRound[whichRound].guiTexture.enabled=true;
		currentRound[whichRound].guiTexture.pixelInset = new Rect(-Screen.width*35/80,Screen.height*28/80, scrW/30, scrH/9);}
		for(int i=0; i < 4; i++) winLose[i].guiTexture.enabled=false;
	}
}
