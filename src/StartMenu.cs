/*
 * Draws the start screen with Unity's immediate-mode GUI on every OnGUI call: a titled box, an
 * intro label, one of three text labels picked by show, and a column of three buttons. Continue
 * loads "MainLevel". Load Game sends "ProcessLoad" to the object found as "Starter" in Start, then
 * loads the same level. Quit exits the application.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour 
{
	public GUISkin startSkin;
	public GUIStyle simpleText;
	public GUIStyle hoverOver;
	
	private string introText = "";
	private string infoText = " ";
	private string storyText = "";
	private string navText = " ";
	/// <summary>
	/// Picks which of storyText, infoText or navText is drawn (1, 2 or 3); any other value draws
	/// none of them.
	/// </summary>
	private int show = 1;
	private int groupWidth = 1200;
	
	
	private Rect buttnRect = new Rect(0,0, 200, 50);
	private int menuLevel;
	
	private GameObject Starter;

	public virtual void Start() 
	{
		menuLevel = 0;
        Starter = GameObject.Find("Starter");
		
	}
	
	public virtual void OnGUI() 
	{
		GUI.skin = startSkin;
		GUI.BeginGroup(new Rect(0,0,1024,768));
		GUI.Box (new Rect(0, 0, Screen.width, Screen.height), " Zalvivex 2012");
		
		// Centres the buttons on groupWidth: 1200/2 - 200/2 gives x = 500. The y steps below place
		// the buttons at 240, 290 and 340.
		Rect buttonRect = new Rect (groupWidth/2 - buttnRect.width/2 ,40,buttnRect.width,buttnRect.height);
		GUI.Label (new Rect (0, 40, 620, 100), introText);
		if(show == 1) { GUI.Label (new Rect (15, 130, 280, 140), storyText, simpleText); }
		if(show == 2) { GUI.Label (new Rect (15, 130, 280, 140), infoText, simpleText); }
		if(show == 3) { GUI.Label (new Rect (15, 130, 280, 140), navText, simpleText); }	
		
		buttonRect.y+=200;
		if(GUI.Button (buttonRect, "Continue"))
		    Application.LoadLevel ("MainLevel");
		
        buttonRect.y+=50;
		if(GUI.Button (buttonRect, "Load Game"))	
		{
			// Starter is only set in Start, so this relies on Start having found an object named
			// "Starter".
			Starter.SendMessage("ProcessLoad");
            Application.LoadLevel ("MainLevel");
		}
		
		buttonRect.y+=50;
		if(GUI.Button (buttonRect, "Quit the Game "))		
			Application.Quit();
		
		GUI.EndGroup ();
	}
	
	
	
}
