/*
 * Every frame, finds a fixed set of scene objects by name and moves each target object (heads,
 * gloves, stomach pieces) onto the position of its paired source object, for two sets named with
 * and without a Tom/T suffix.
 */
using UnityEngine;

[System.Serializable]
public class BoxerTest : MonoBehaviour
{
	/// <summary>
	/// Every field below is reassigned at the start of each Update, so a value set on them
	/// elsewhere lasts at most until the next frame.
	/// </summary>
	internal GameObject PunchLeft;
	internal GameObject PunchRight;
	internal GameObject gloveLeft;
	internal GameObject gloveRight;
	internal GameObject head;
	internal GameObject b_head;
	internal GameObject PunchLeft_T;
	internal GameObject PunchRight_T;
	internal GameObject gloveLeft_T;
	internal GameObject gloveRight_T;
	internal GameObject headTom;
	internal GameObject b_headTom;
	internal GameObject stomachTom;
	internal GameObject stomachTom_L;
	internal GameObject stomachTom_R;
	internal GameObject b_stomachTom;
	internal GameObject b_stomachTom_Left;
	internal GameObject b_stomachTom_Right;
	
	public virtual void Update()
	{
		// If a name has no active match, Find returns null and the matching assignment below
		// throws, skipping the remaining moves for that frame.
		head = GameObject.Find("B_Head");
		gloveLeft = GameObject.Find("B_Glove_Left");
		gloveRight = GameObject.Find("B_Glove_Right");
		PunchRight = GameObject.Find("Knuckle_Right");
		PunchLeft = GameObject.Find("Knuckle_Left");
		headTom = GameObject.Find("B_Head_Tom");
		gloveLeft_T = GameObject.Find("B_Glove_Left_Tom");
		gloveRight_T = GameObject.Find("B_Glove_Right_Tom");
		stomachTom = GameObject.Find("B_Stomach_Tom");
		stomachTom_L = GameObject.Find("B_Stomach_Tom_L");
		stomachTom_R = GameObject.Find("B_Stomach_Tom_R");
		PunchRight_T = GameObject.Find("Knuckle_Right_T");
		PunchLeft_T = GameObject.Find("Knuckle_Left_T");
		b_head = GameObject.Find("Head");
		b_headTom = GameObject.Find("Head_T");
		b_stomachTom = GameObject.Find("StomachCentre_T");
		b_stomachTom_Left = GameObject.Find("Stomach_Left_T");
		b_stomachTom_Right = GameObject.Find("Stomach_Right_T");
		
		// Only position is copied, so rotation and scale stay as they are.
		head.transform.position = b_head.transform.position;
		
		gloveLeft.transform.position = PunchLeft.transform.position;
		gloveRight.transform.position = PunchRight.transform.position;
		
		gloveLeft_T.transform.position = PunchLeft_T.transform.position;
		gloveRight_T.transform.position = PunchRight_T.transform.position;
		
		headTom.transform.position = b_headTom.transform.position;
		// Only the suffixed set has stomach pieces: one centre, one left and one right.
		stomachTom.transform.position = b_stomachTom.transform.position;
		stomachTom_L.transform.position = b_stomachTom_Left.transform.position;
		stomachTom_R.transform.position = b_stomachTom_Right.transform.position;
	}
	
	public virtual void Main()
	{
	}
}
