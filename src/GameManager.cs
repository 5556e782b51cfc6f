/*
 * Runs a sequence of boxing bouts. Awake records the volume settings and collects every
 * Enemy_Controller. Start picks the opponent to show and works out the player's starting energy.
 * Each Update copies round state from the clock, score and menu components, and when the clock
 * reports a win for either side it sends ChooseNextOpponent to controlCenter. opponentBoxers and
 * opponentClones are parallel arrays up to maxOpponents. An opponent's currentState marks it for
 * showing (2) or setting aside (3), and ActivateOpponent shows the first one marked 2.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public  Texture defaultCursor;
	 internal Texture currentCursor;
	 internal int currentOpponent;
	 internal bool nextOpponent;
	 internal bool enableScanTP;
	 internal bool enableScanEnemy;
	 internal UnityScript.Lang.Array actionObjects = new UnityScript.Lang.Array();
	 internal UnityScript.Lang.Array playerSettings = new UnityScript.Lang.Array();
	 internal  bool activated;
	 internal string actionMsg = string.Empty;
	
	public  float soundFXVolume = 0.5f;
	public  float ambientSoundVolume = 1f;
	public  float backgroundMusicVolume = 1f;
	public  float voiceVolume = 1f;
	
	private  bool roundStartFlag;
	private  bool introDone;
	private  bool winner;
	private  bool mainWon;
	private  bool opponentWon;
	private  bool countComplete;
	private  bool menuMode;
	private  GameObject controlCenter;
	private  GameObject playerMain;
	
	public  UnityScript.Lang.Array boxerObjects = new UnityScript.Lang.Array();
	 internal bool useTextLoad;
	 internal bool useTextSave;
	
	private  int energyHarry;
	private  int  knockMainCount;
	private  int scoreHarry;
	private  int scoreTom;
	private  int threeMinuteCount;
	private  int downCounter;
	private  int kdCount;
	
	public  GameObject[] opponentBoxers;
	
	public  GameObject[] opponentClones;
	public  GameObject aObject;
	public  int maxOpponents;
	
	private  UnityScript.Lang.Array[] helpArray = new UnityScript.Lang.Array[3];
	
	public  UnityScript.Lang.Array[] boxersArray = new UnityScript.Lang.Array[2];
	private  string[] readString;
	
	public  GUITexture ContenderNew;
	public  GUIStyle customGUIStyle;
	public  GUISkin customSkin;
	public  GUISkin scoreSkin;
	private  float guiTimer;
	private  float keyPressTimer;
	public  string[] helpText0;
	 internal int whichKey;
	 internal bool anyKey;
	public  int helpIndex;
	 internal float scanTimeTP = 0.5f;
	 internal float scanTimeEnemy = 0.5f;
	
	public virtual void Awake ()
	{
		// Runs first so the settings list holds the inspector volumes at indexes 4 to 7 before
		// anything reads it.
		StorePlayerSettings();
		Screen.showCursor = false;
		// opponentBoxers must hold at least maxOpponents entries. They are all switched on here
		// because FindObjectsOfType below returns only active objects.
		for (int i = 0; i < maxOpponents; i++)
		{
			opponentBoxers[i].SetActive(true);
		}
		// Both branches add the controller, so boxerObjects gets every controller found; a
		// disabled one is enabled only for the add and ends disabled again.
		foreach (Enemy_Controller boxer in (Enemy_Controller[])UnityEngine.Object.FindObjectsOfType(typeof(Enemy_Controller)))
		{
			if (boxer.enabled == true)
			{
				this.boxerObjects.Add(boxer);
			}
			else
			{
				boxer.enabled = true;
				this.boxerObjects.Add(boxer);
				boxer.enabled = false;
			}
		}
	}
	
	public virtual void Start ()
	{
		Resolution[] boxerResolutions = Screen.resolutions;
		// Switches to full screen at the first entry Screen.resolutions reports.
		Screen.SetResolution(boxerResolutions[0].width, boxerResolutions[0].height, true);
		helpArray[0] = (UnityScript.Lang.Array)helpText0;
		// readString is overwritten on each pass, so actionMsg starts as the first comma field of
		// the last help line.
		IEnumerator helpEntries = UnityRuntimeServices.GetEnumerator(helpArray[0]);
		while (helpEntries.MoveNext())
		{
			object helpSingle = RuntimeServices.Coerce(helpEntries.Current, typeof(string));
			UnityRuntimeServices.Update(helpEntries, helpSingle);
			string helpString = (string)helpSingle;
			readString = helpString.Split(new char[]{','});
		}
		actionMsg = readString[0];
		useTextLoad = false;
		useTextSave = false;
		nextOpponent = false;
		currentCursor = defaultCursor;
		controlCenter = GameObject.Find("controlCenter");
		playerMain = GameObject.Find("Boxer_Harry");
		// Must run before the energy lookup, which needs the currentOpponent it sets.
		ActivateOpponent();
		 knockMainCount = ((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).knockMainCount;
		// Each opponent owns a block of four thresholds; for example, knockMainCount 1 and
		// opponent 2 read index 9, and a threshold of 6 gives energy 14.
		energyHarry = 20 - ((TP_Animator)playerMain.GetComponent(typeof(TP_Animator))).kdThresholds_M[knockMainCount + (currentOpponent * 4)];
		((HitOpponent)GameObject.Find("BscoreRecords").GetComponent(typeof(HitOpponent))).energyHarry = energyHarry;
		// Both scan deadlines start half a second ahead of the current time.
		scanTimeTP = Time.time + 0.5f;
		scanTimeEnemy = Time.time + 0.5f;
		enableScanTP = false;
		enableScanEnemy = false;
	}
	
	public virtual void Update ()
	{
		// Every clock field is fetched again each frame through a fresh GameObject.Find.
		winner = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).winner;
		mainWon = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).mainWon;
		opponentWon = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).opponentWon;
		countComplete = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).countComplete;
		threeMinuteCount = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).threeMinuteCount;
		downCounter = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).downCounter;
		kdCount = ((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).count;
		controlCenter = GameObject.Find("controlCenter");
		scoreHarry = ((HitOpponent)GameObject.Find("BscoreRecords").GetComponent(typeof(HitOpponent))).Scorecard_Harry;
		scoreTom = ((HitOpponent)GameObject.Find("BscoreRecords").GetComponent(typeof(HitOpponent))).Scorecard_Opponent;
		roundStartFlag = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).roundStartFlag;
		introDone = ((MenuManager)controlCenter.GetComponent(typeof(MenuManager))).introDone;
		// The clock's win flags are cleared after the message, so the next frame does not send it
		// again for the same win.
		if ( mainWon == true || opponentWon == true )
		{
			controlCenter.SendMessage("ChooseNextOpponent");
			((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).mainWon = false;
			((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).opponentWon = false;
		}
		// guiTimer starts at 0, so the first frame resets whichKey; after that it resets at most
		// once a second, which hides the help label.
		if (!(Time.time <= guiTimer))
		{
			whichKey = 0;
			guiTimer = Time.time + 1;
		}
		if (!(Time.time <= keyPressTimer))
		{
			anyKey = false;
			keyPressTimer = Time.time + 0.2f;
		}
		// After the first half second the TP scan interval is 0.05 s, while the enemy interval
		// stays 0.5 s.
		if (!(Time.time <= scanTimeTP))
		{
			enableScanTP = false;
			scanTimeTP = Time.time + 0.05f;
		}
		if (!(Time.time <= scanTimeEnemy))
		{
			enableScanEnemy = false;
			scanTimeEnemy = Time.time + 0.5f;
		}
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = customSkin;
		if ( roundStartFlag == true && introDone == true )
		{
			// Positions use integer arithmetic; at a width of 1920, 1920 * 38 / 80 gives 912 for
			// the counter.
			GUI.Label(new Rect(Screen.width * 38 / 80, Screen.height * 6 / 80, Screen.width / 8, Screen.height / 16), string.Empty + downCounter);
			GUI.Label(new Rect(Screen.width * 8 / 80, Screen.height * 6 / 80, Screen.width / 8, Screen.height / 16), string.Empty + scoreHarry);
			GUI.Label(new Rect(Screen.width * 68 / 80, Screen.height * 6 / 80, Screen.width / 8, Screen.height / 16), string.Empty + scoreTom);
		}
		// whichKey must stay below the length of helpText0. Entry 0 is never drawn, because the
		// label needs whichKey > 0.
		actionMsg = helpText0[whichKey];
		GUI.skin = scoreSkin;
		if ( roundStartFlag == true && whichKey > 0 )
		{
			GUI.Label(new Rect(Screen.width * 60 / 80, Screen.height * 30 / 80, Screen.width * 10 / 80, Screen.height / 10), actionMsg);
		}
		if ( useTextLoad )
		{
			// Load and save boxes share one rectangle, so with both flags set the save box is
			// drawn over it.
			GUI.Box(new Rect(Screen.width * 20 / 80, Screen.height * 30 / 80, Screen.width / 2, Screen.height / 10), "Loading Saved Game");
		}
		if ( useTextSave )
		{
			GUI.Box(new Rect(Screen.width * 20 / 80, Screen.height * 30 / 80, Screen.width / 2, Screen.height / 10), "Saving Game,");
		}
	}
	
	public virtual void ChooseNextOpponent ()
	{
		// Uses the copies Update made this frame. Nothing happens until countComplete, and
		// nextOpponent being true blocks any further handling.
		if ( mainWon == true && !nextOpponent && countComplete == true )
		{
			GameObject.Find("controlCenter").SendMessage("ResetPlayerVariables");
			((Enemy_Controller)opponentBoxers[currentOpponent].GetComponent(typeof(Enemy_Controller))).currentState = 3;
			// With maxOpponents 3 and currentOpponent 1, boxer 2 is marked 2 and becomes current;
			// the next win wraps back to opponent 0 and clears the clock's winner.
			if (currentOpponent + 1 < maxOpponents)
			{
				((Enemy_Controller)opponentBoxers[currentOpponent + 1].GetComponent(typeof(Enemy_Controller))).currentState = 2;
				currentOpponent++;
			}
			else
			{
				currentOpponent = 0;
				nextOpponent = false;
				((ClockThreeMinutes)GameObject.Find("Clock Group").GetComponent(typeof(ClockThreeMinutes))).winner = false;
				((Enemy_Controller)opponentBoxers[currentOpponent].GetComponent(typeof(Enemy_Controller))).currentState = 2;
			}
			// Either branch leaves nextOpponent true.
			nextOpponent = true;
		}
		else
		{
			// A loss only resets player variables; the current opponent stays.
			if ( opponentWon == true && !nextOpponent && countComplete == true )
			{
				GameObject.Find("controlCenter").SendMessage("ResetPlayerVariables");
			}
		}
	}
	
	public virtual void StorePlayerSettings ()
	{
		// Indexes 4 to 7 hold sound effects, ambient, music and voice volume in that order; other
		// indexes are not touched.
		playerSettings[4] = soundFXVolume;
		playerSettings[5] = ambientSoundVolume;
		playerSettings[6] = backgroundMusicVolume;
		playerSettings[7] = voiceVolume;
	}
	
	public virtual void NewSettings (UnityScript.Lang.Array newSettings)
	{
		// The caller's array is kept by reference, so later StorePlayerSettings calls write into
		// it. It must hold numbers at indexes 4 to 7.
		playerSettings = newSettings;
		soundFXVolume = RuntimeServices.UnboxSingle(playerSettings[4]);
		ambientSoundVolume = RuntimeServices.UnboxSingle(playerSettings[5]);
		backgroundMusicVolume = RuntimeServices.UnboxSingle(playerSettings[6]);
		voiceVolume = RuntimeServices.UnboxSingle(playerSettings[7]);
	}
	
	public virtual void ActivateOpponent ()
	{
		// activated stays false while boxers are being switched.
		activated = false;
		int gotOne = 0;
		for (int i = 0; i < maxOpponents; i++)
		{
			// Only the first boxer with state 2 is shown; with states [3, 2, 2], index 1 is shown
			// and 0 and 2 are hidden.
			if (((Enemy_Controller)opponentBoxers[i].GetComponent(typeof(Enemy_Controller))).currentState == 2 && gotOne == 0)
			{
				opponentBoxers[i].SetActive(true);
				opponentClones[i].SetActive(true);
				currentOpponent = i;
				gotOne++;
			}
			else
			{
				opponentBoxers[i].SetActive(false);
				opponentClones[i].SetActive(false);
			}
		}
		// If no boxer has state 2, opponent 0 is shown and marked with state 2.
		if (gotOne == 0)
		{
			opponentBoxers[0].SetActive(true);
			((Enemy_Controller)opponentBoxers[0].GetComponent(typeof(Enemy_Controller))).currentState = 2;
			opponentClones[0].SetActive(true);
			currentOpponent = 0;
		}
		activated = true;
	}
	
	public virtual void DeactivateOpponent (int whichOpponent)
	{
		// Hides the boxer and its clone but leaves its currentState unchanged.
		opponentBoxers[whichOpponent].SetActive(false);
		opponentClones[whichOpponent].SetActive(false);
	}
	
	public virtual void InitOpponents ()
	{
		// Every boxer is marked 3 and hidden, so a later ActivateOpponent falls back to opponent
		// 0.
		for (int i = 0; i < maxOpponents; i++)
		{
			((Enemy_Controller)opponentBoxers[i].GetComponent(typeof(Enemy_Controller))).currentState = 3;
			opponentBoxers[i].SetActive(false);
			opponentClones[i].SetActive(false);
		}
		currentOpponent = 0;
	}
	
	public virtual void Main ()
	{
	}
}
