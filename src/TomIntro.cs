/*
 * Plays animationClip entries 0 to 3 on aniObject, one every 1.5 seconds, then keeps replaying
 * entry 3 at that pace, so at least four clips are needed. IntroExtraTasks, run as a coroutine,
 * loads MainLevel after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TomIntro : MonoBehaviour
{
	internal AnimationClip currentAnimationClip;

	public AnimationClip[] animationClip;

	private float idleTime_Fight;

	private float idleTime_Wait;

	private int introClips;

	private GameObject aniObject;

	public virtual void Start()
	{
		if (aniObject == null)
		{
			aniObject = gameObject;
		}
		introClips = 0;
		idleTime_Fight = 0f;
		idleTime_Wait = 0f;
	}

	public virtual void Update()
	{
		if (!(Time.time <= idleTime_Fight))
		{
			currentAnimationClip = animationClip[introClips];
			aniObject.animation.Play(currentAnimationClip.name);
			if (introClips < 3)
			{
				introClips++;
			}
			idleTime_Fight = Time.time + 1.5f;
		}
	}

	public virtual IEnumerator IntroExtraTasks()
	{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("MainLevel");
	}

	public virtual void Main()
	{
	}
}
