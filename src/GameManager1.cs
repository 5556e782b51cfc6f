/*
 * Spawns thing at the CenterOfRingMat transform unless an object named Stool(Clone) exists, and
 * prints score each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameManager1 : MonoBehaviour
{
	public Transform thing;
	private Transform spot;
	public int score;
	public int health = 100;

	public virtual void Start ()
	{
		spot = GameObject.Find("CenterOfRingMat").transform;
		if (GameObject.Find("Stool(Clone)") == null)
		{
			UnityEngine.Object.Instantiate(thing, spot.position, spot.rotation);
		}
		// Runs after the spawn; an existing or new Stool(Clone) is destroyed five seconds later.
		if (GameObject.Find("Stool(Clone)") != null)
		{
			Destroy(GameObject.Find("Stool(Clone)"), 5);
		}
	}
	
	public virtual void Update ()
	{
		print(score);
	}
	
	public virtual void Main ()
	{
	}
}
