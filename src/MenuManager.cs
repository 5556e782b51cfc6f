/*
 * Runs the menu and round flow of the fight scene as a hub that reads and resets state on other
 * components. Start caches scene objects by name, reads the volume settings and clears match
 * counters, then enters menu mode. Update copies the round, winner, knockdown and opponent values
 * from the clock, the main boxer's animator and GameManager each frame, and the button handlers
 * act on those copies. The buttons flip the menuMode and miniMenu flags and either reset a round,
 * quit, or start save and load coroutines that message the "SystemIO" object.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class MenuManager : MonoBehaviour{
	public Texture2D[] healthValue;
	internal bool roundStartFlag = false;
	internal bool startOfRound = false;
	internal bool menuMode;
	internal bool miniMenu = true;
	internal bool introDone;
	private bool roundInProgress;
	private float roundCount = 1f;
	private float nextRound = 1f;
	private bool mainMenu;
	private bool winner;
	private bool countComplete;
	private Rect buttnRect = new Rect(0, 140, 150, 60);
	private float fXVolume;
	private float ambVolume;
	private float musicVolume;
	private float voiceVolume;
	private GameObject controlCenter;
	private GameObject introSequence;
	private GameObject BoxerHarry;
	private GameObject BoxerTom;
	private GameObject scores;
	private GameObject clockGroup;
	/// <summary>
	/// LoadPlayerSettings replaces this with the GameManager's own array object, so writes in
	/// UpdateSettings land in that shared array; slots 4 to 7 hold the effects, ambient, music and
	/// voice volumes.
	/// </summary>
	private UnityScript.Lang.Array playerSettings = new UnityScript.Lang.Array(12);
	private int level;
	private int whichRound;
	private int knockMainCount;
	private int currentOpponent;
	private GUITexture[] currentTitle;
	public virtual  void  Start (){
		controlCenter = GameObject.Find("controlCenter");
		introSequence = GameObject.Find("IntroSequence");
		BoxerHarry = GameObject.Find("Boxer_Harry");
		BoxerTom = GameObject.Find("Boxer_Tom");
		scores = GameObject.Find("BscoreRecords");
		clockGroup = GameObject.Find("Clock Group");
		// Must follow the controlCenter lookup above, because it reads from that object.
		LoadPlayerSettings();
		level = Application.loadedLevel;
		startOfRound = false;
		roundStartFlag = false;
		introDone = false;
		miniMenu = false;
		// Needs scores, both boxers, controlCenter and the clock found above; it zeroes match
		// scores and sets the round back to 0.
		ResetPlayerVariables();
		MenuMode(true);
		}
	public virtual  void  Update (){
		// These copies are refreshed only here, so the button handlers act on the values from the
		// last Update.
		roundInProgress = (clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).roundInProgress;
		whichRound = (clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).whichRound;
		winner = (clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).winner;
		knockMainCount = (BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockMainCount;
		// Re-found every frame, so the reset methods act on whichever object currently carries
		// that name.
		BoxerTom = GameObject.Find("Boxer_Tom");
		currentOpponent = (controlCenter.GetComponent(typeof(GameManager)) as GameManager).currentOpponent;
		}
	public virtual  void  MenuMode ( bool state  ){
		if (state) {
			menuMode = true;
			}
			else {
			menuMode = false;
			}
		}
	public virtual IEnumerator  SaveGame ( bool quitAfter  ){
		GameObject.Find("SystemIO").SendMessage("WriteFile","SavedGame");
		yield return new WaitForSeconds(1f);
		}
	/// <summary>
	/// The one-second wait gives the ReadFile message time to act before the opponent is activated.
	/// </summary>
	public virtual IEnumerator  LoadGame (){
		GameObject.Find("SystemIO").SendMessage("ReadFile","SavedGame");
		yield return new WaitForSeconds(1f);
		GameObject.Find("controlCenter").SendMessage("ActivateOpponent");
		}
	public virtual  void  LoadPlayerSettings (){
		playerSettings = (controlCenter.GetComponent(typeof(GameManager)) as GameManager).playerSettings;
		fXVolume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(playerSettings[4]);
		ambVolume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(playerSettings[5]);
		musicVolume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(playerSettings[6]);
		voiceVolume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(playerSettings[7]);
		}
	public virtual  void  UpdateSettings (){
		playerSettings[4] = fXVolume;
		playerSettings[5] = ambVolume;
		playerSettings[6] = musicVolume;
		playerSettings[7] = voiceVolume;
		// NewSettings is sent before the volumes are applied to the scene's audio sources below.
		controlCenter.SendMessage("NewSettings",playerSettings);
		GameObject[] goArray = GameObject.FindGameObjectsWithTag("ActionObject");
		goArray = GameObject.FindGameObjectsWithTag("Ambient");
		// Each tagged object must carry an AudioSource, because the result is used without a
		// check.
		foreach (GameObject go in goArray) {
			(go.GetComponent(typeof(AudioSource)) as AudioSource).volume = ambVolume;
			}
		goArray = GameObject.FindGameObjectsWithTag("Music");
		foreach (GameObject go in goArray) {
			(go.GetComponent(typeof(AudioSource)) as AudioSource).volume = musicVolume;
			}
		goArray = GameObject.FindGameObjectsWithTag("FX");
		foreach (GameObject go in goArray) {
			(go.GetComponent(typeof(AudioSource)) as AudioSource).volume = fXVolume;
			}
		goArray = GameObject.FindGameObjectsWithTag("Voice");
		foreach (GameObject go in goArray) {
			(go.GetComponent(typeof(AudioSource)) as AudioSource).volume = voiceVolume;
			}
		}
	public virtual  void  ResetRoundVariables (){
		// Returns the clock to a fresh in-progress round with no winner and zero counts, stops the
		// dust effects, and clears knockdown state on both boxers and the round's scorecards. It
		// then refills both energies.
		GameObject.Find("Clock Group").SendMessage("ResetTextures");
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).roundInProgress = true;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).winner = false;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).mainWon = false;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).opponentWon = false;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).count = 0;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).threeMinuteCount = 0;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).countComplete = true;
		GameObject.Find("DustImpact").particleEmitter.emit = false;
		GameObject.Find("Dust Storm").particleEmitter.emit = false;
		(BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockdownMain = false;
		(BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockMainCount = 0;
		(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockOpponentCount = 0;
		(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownOpponent = false;
		(controlCenter.GetComponent(typeof(GameManager)) as GameManager).nextOpponent = false;
		(GameObject.Find("Ambient Victory").GetComponent(typeof(AudioSource)) as AudioSource).enabled = true;
		(GameObject.Find("CameraIntroOpponent").GetComponent(typeof(Camera)) as Camera).enabled = false;
		(GameObject.Find("CameraIntroMain").GetComponent(typeof(Camera)) as Camera).enabled = false;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).missed = false;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).energyUpdates = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).numOfKnockdownsOpponent = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).numOfKnockdownsMain = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).KdScorecardOpponent = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).KdScorecardHarry = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).energyHarry = 20 - (BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).kdThresholds_M[knockMainCount + (currentOpponent * 4)];
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).energyOpponent = 20 - (BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownThresholdsO[0];
		}
	/// <summary>
	/// Clears match-wide totals, unlike ResetRoundVariables, which clears the state of one round.
	/// </summary>
	public virtual  void  ResetPlayerVariables (){
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).KdScorecardOpponent = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).KdScorecardHarry = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).Scorecard_Harry = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).Scorecard_Opponent = 0;
		(scores.GetComponent(typeof(HitOpponent)) as HitOpponent).heartDigit = 0;
		(controlCenter.GetComponent(typeof(MenuManager)) as MenuManager).introDone = false;
		(GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).whichRound = 0;
		(BoxerHarry.GetComponent(typeof(TP_Animator)) as TP_Animator).knockMainCount = 0;
		(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockOpponentCount = 0;
		(BoxerTom.GetComponent(typeof(Enemy_Animator)) as Enemy_Animator).knockdownOpponent = false;
		}
	public virtual  void  StartButton (){
		(GameObject.Find("Camera BoutView").GetComponent(typeof(Camera)) as Camera).enabled = true;
		// Both branches need introDone; without it, only the bout camera is enabled. Neither
		// branch changes the local winner copy, so at most one of them runs.
		if (!winner && (introDone == true)) {
			ResetRoundVariables();
			Enemy_Controller.Instance.SendMessage("WalkOnOpponent");
			menuMode = false;
			startOfRound = true;
			miniMenu = false;
			Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.IdleEnemy;
			roundStartFlag = true;
			(BoxerHarry.GetComponent(typeof(TP_Controller)) as TP_Controller).fightDelay = Time.time + 3f;
			currentTitle = (clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).currentTitle;
			// currentOpponent indexes the title array, so it must be within its range.
			currentTitle[currentOpponent].guiTexture.enabled = false;
			clockGroup.SendMessage("PlayButtonsOn");
			clockGroup.SendMessage("EnergyAndScores");
			}
		if ((winner == true) && (introDone == true)) {
			(GameObject.Find("Camera BoutView").GetComponent(typeof(Camera)) as Camera).enabled = false;
			ResetRoundVariables();
			MenuMode(false);
			miniMenu = false;
			Enemy_Animator.Instance.State = Enemy_Animator.CharacterState.IdleEnemy;
			roundStartFlag = false;
			}
		}
	public virtual  void  QuitButton (){
		roundStartFlag = false;
		(clockGroup.GetComponent(typeof(ClockThreeMinutes)) as ClockThreeMinutes).roundInProgress = false;
		MenuMode(false);
		miniMenu = false;
		// The flags are cleared first; Application.Quit is ignored in the editor, so there the
		// scene keeps running with the menu closed.
		Application.Quit();
		}
	public virtual  void  SaveButton (){
		// Returns only when the intro is not done and no round is in progress; if either one is
		// true, the save goes ahead.
		if (!introDone && (!roundInProgress)) {
			return ;
			}
		miniMenu = false;
		MenuMode(false);
		StartCoroutine(SaveGame(true));
		}
	public virtual  void  LoadButton (){
		if (!introDone && (!roundInProgress)) {
			return ;
			}
		mainMenu = false;
		// StartCoroutine runs LoadGame up to its first wait, so the ReadFile message is sent
		// before LoadPlayerSettings reads the settings on the next line.
		StartCoroutine(LoadGame());
		LoadPlayerSettings();
		(introSequence.GetComponent(typeof(IntroPreFight)) as IntroPreFight).introClips = 0;
		MenuMode(false);
		miniMenu = false;
		}
	public virtual  void  Main (){
	}
}
