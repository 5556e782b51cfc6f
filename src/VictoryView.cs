/*
 * Each frame, finds Camera BoutView and moves it to targetPos's position, leaving its rotation
 * unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class VictoryView : MonoBehaviour
{
	public GameObject boutCamera;

	public Transform targetLook;

	public Transform targetPos;

	public virtual void Update()
	{
		boutCamera = GameObject.Find("Camera BoutView");
		boutCamera.transform.position = targetPos.transform.position;
	}

	public virtual void Main()
	{
	}
}
