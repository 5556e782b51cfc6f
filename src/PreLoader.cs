using UnityEngine;
using System.Collections;

[System.Serializable]
public class PreLoader : MonoBehaviour
{
	/// <summary>
	/// Keeps this object alive across scene loads, so a level change from a saved game does not
	/// remove it.
	/// </summary>
	public virtual void Awake ()
	{
		// Prevent the GameObject that this script is attached to from being destroyed when we load a new scene
		GameObject.DontDestroyOnLoad(transform.gameObject);
	}
	
	public virtual IEnumerator ProcessLoad(){
		// The first wait gives other objects a second to start before the save file is read.
		yield return new WaitForSeconds(1);	
		GameObject.Find("SystemIO").SendMessage("ReadFile","SavedGame");
		yield return new WaitForSeconds(1);
	}

	public virtual void Main (){}
}
