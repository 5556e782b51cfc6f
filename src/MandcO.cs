/*
 * Each frame, finds the opponent's bones and helper objects by name and copies positions so the
 * helpers follow the animation. The gloves go onto the knuckles in every state, "B_Head_Tom" onto
 * "Nose_D", the object named "B_Stomach_Tom" onto "HipsBadguy", and the impact object onto
 * "Head_T".
 */
using UnityEngine;
[System.Serializable]
public class MandcO : MonoBehaviour{
	internal GameObject impactObject;
	internal GameObject impactTarget;
	internal GameObject PunchLeft_T;
	internal GameObject PunchRight_T;
	internal GameObject gloveLeft_T;
	internal GameObject gloveRight_T;
	internal GameObject headTom;
	internal GameObject b_headTom;
	internal GameObject hipsTom;
	internal GameObject stomachTom;
	internal GameObject stomachTom_L;
	internal GameObject stomachTom_R;
	internal GameObject b_hipsTom;
	internal GameObject b_stomachTom;
	internal GameObject b_stomachTom_Left;
	internal GameObject b_stomachTom_Right;
	public MandcO() {
	}
	public virtual void  Update (){
		impactTarget = GameObject.Find("Head_T");
		impactObject = GameObject.Find("Impact");
		headTom = GameObject.Find("B_Head_Tom");
		gloveLeft_T = GameObject.Find("B_Glove_Left_Tom");
		gloveRight_T = GameObject.Find("B_Glove_Right_Tom");
		// hipsTom holds the object named "B_Stomach_Tom", which the trigger script treats as the
		// opponent's stomach hit zone.
		hipsTom = GameObject.Find("B_Stomach_Tom");
		PunchRight_T = GameObject.Find("Knuckle_Right_T");
		PunchLeft_T = GameObject.Find("Knuckle_Left_T");
		gloveLeft_T.transform.position = PunchLeft_T.transform.position;
		gloveRight_T.transform.position = PunchRight_T.transform.position;
		// Each copy needs only its own pair found beforehand, so these lookups can come after the
		// glove copy.
		b_headTom = GameObject.Find("Nose_D");
		b_stomachTom = GameObject.Find("StomachCentre_T");
		b_hipsTom = GameObject.Find("HipsBadguy");
		headTom.transform.position = b_headTom.transform.position;
		hipsTom.transform.position = b_hipsTom.transform.position;
		impactObject.transform.position = impactTarget.transform.position;
		}
	public virtual void  Main (){
	}
}
