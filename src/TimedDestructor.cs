/*
 * Main destroys this component's game object 1.5 seconds after it is called.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedDestructor : MonoBehaviour
{
	public virtual void Main()
	{
		UnityEngine.Object.Destroy(gameObject, 1.5f);
	}
}
