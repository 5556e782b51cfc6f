/*
 * Plays the first clip of animationClip on this object, then a coroutine waits two seconds and
 * loads the GameTitle scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroMain : MonoBehaviour
{
 	private GameObject aniObject;
	
	private float idleTime_Fight;
	private float idleTime_Wait;
	
	internal AnimationClip currentAnimationClip;
	
	public AnimationClip[] animationClip;

	private int introClips;
	
	// Use this for initialization
	void Start()
	{
		if (aniObject == null)
			aniObject = gameObject;
			
		introClips = 0;
		
		idleTime_Fight = 0;
		idleTime_Wait = 0;
		
		// animationClip needs at least one element.
		currentAnimationClip = animationClip[0];
		aniObject.animation.Play(currentAnimationClip.name);
		
		StartCoroutine(IntroExtraTasks());
	}

	// Update is called once per frame
	void Update()
	{
		
	}
	
	IEnumerator IntroExtraTasks()
	{
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel("GameTitle");
	}
}
