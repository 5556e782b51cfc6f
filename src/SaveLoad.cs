/*
 * Saves and restores a game as a text file with one value per line: the loaded level index, the
 * four volumes from playerSettings slots 4 to 7, then one state number per opponent. WriteFile and
 * ReadFile are coroutines reached through SendMessage, and they share the taskDone flag so that
 * one start is refused while another task is running. Each raises a GameManager flag, useTextSave
 * or useTextLoad, while it works, and ReadFile consumes lines in the order WriteFile writes them.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class SaveLoad : MonoBehaviour
{
	private string filePath;
	/// <summary>
	/// WriteFile builds its path from this field and ignores its argument, while ReadFile uses its
	/// argument; the shown callers both pass "SavedGame".
	/// </summary>
	private string filename = "SavedGame";
	private string extension = ".txt";		
	private int maxOpponents;
	private GameObject opponent;
	private UnityScript.Lang.Array boxerObjects = new UnityScript.Lang.Array();
	private int currentState;
	internal bool taskDone;
	
	public virtual void  Start ()
	{
		// FilePath has to be adjusted for the platform deployed to
		filePath = "/mnt/sdcard/Android/";
		taskDone = true;
		maxOpponents = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).maxOpponents;
	}
	
	public virtual IEnumerator WriteFile (string fileName)
	{
		((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).useTextSave = true;
		// If another save or load is running, this call ends at once without writing.
		if(!taskDone) yield break;
		taskDone = false;
		
		// The finally part ends the task even when writing fails, so later saves and loads still run.
		StreamWriter sw = null;
		try {
			sw = new StreamWriter(filePath + filename + extension);		
			int level = Application.loadedLevel;		
			sw.WriteLine(level);

			UnityScript.Lang.Array ps = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).playerSettings;		
			sw.WriteLine(ps[4]);
			sw.WriteLine(ps[5]);
			sw.WriteLine(ps[6]);
			sw.WriteLine(ps[7]);

			int x;
			// Every opponent is activated first so that each Enemy_Controller can be read;
			// opponents in state 3 are switched off again after their line is written.
			for(x = 0; x < maxOpponents; x++)
				((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).opponentBoxers[x].SetActive(true);
			boxerObjects = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).boxerObjects;		

			int i;
			for(i = 0; i < boxerObjects.length; i++) {			
				opponent = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).opponentBoxers[i];
				currentState = ((Enemy_Controller)opponent.GetComponent(typeof(Enemy_Controller))).currentState;
				sw.WriteLine(currentState);
				// The 0.1 s wait per opponent means that three opponents, for example, take at
				// least 0.3 s before the file is closed.
				yield return new WaitForSeconds(0.1f);
				opponent = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).opponentBoxers[i];
				currentState = ((Enemy_Controller)opponent.GetComponent(typeof(Enemy_Controller))).currentState;
				if(currentState == 3)
					opponent.SetActive(false);
			}

			sw.Flush();
			sw.Close();			
			yield return new WaitForSeconds(1);	
		}
		finally {
			// A second Close after the one above has no further effect; this one covers an
			// exception thrown before that point.
			if(sw != null) sw.Close();
			((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).useTextSave = false;
			taskDone = true;
		}
	}
	
	public virtual IEnumerator ReadFile (string fileName)
	{	
		((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).useTextLoad = true;
		if(!taskDone) yield break;
			
		taskDone=false;
		
		// The finally part ends the task even when the file is missing or a line fails to parse, so
		// later saves and loads still run.
		StreamReader sRead = null;
		try {
			sRead = File.OpenText(filePath + fileName + extension);
			int level = UnityBuiltins.parseInt(sRead.ReadLine());
			if(level != Application.loadedLevel)
				Application.LoadLevel(level);

			UnityScript.Lang.Array ps = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).playerSettings;
			// Lines two to five are read in the same order in which WriteFile wrote slots 4 to 7.
			ps[4] = UnityBuiltins.parseFloat(sRead.ReadLine());
			ps[5] = UnityBuiltins.parseFloat(sRead.ReadLine());
			ps[6] = UnityBuiltins.parseFloat(sRead.ReadLine());
			ps[7] = UnityBuiltins.parseFloat(sRead.ReadLine());
			GameObject.Find("controlCenter").SendMessage("NewSettings",ps);

			boxerObjects = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).boxerObjects;

			int x;
			for(x = 0; x < boxerObjects.length; x++) {
				opponent = ((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).opponentBoxers[x];			
				opponent.SetActive(true);
				((Enemy_Controller)opponent.GetComponent(typeof(Enemy_Controller))).currentState = UnityBuiltins.parseInt(sRead.ReadLine());			
			}
			sRead.Close();
			GameObject.Find("controlCenter").SendMessage("LoadPlayerSettings");

			yield return new WaitForSeconds(1);
		}
		finally {
			if(sRead != null) sRead.Close();
			((GameManager)GameObject.Find("controlCenter").GetComponent(typeof(GameManager))).useTextLoad = false;
			taskDone = true;
		}
	}

	/// <summary>
	/// Case-sensitive: only "True" gives true, so "true" or null give false.
	/// </summary>
	public virtual bool ParseBool ( string value  ){ 
		if(value == "True")
			return true;
		else
			return false;
	}
	public virtual void Main (){}
}
