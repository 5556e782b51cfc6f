/*
 * Each frame, finds one boxer's bones and helper objects by name and copies positions onto them so
 * the helpers follow the animation. The impact object goes onto "Nose" and "B_Head" onto "Head".
 * The two "B_Glove" objects go onto the feet or the knuckles, depending on the TP_Animator state.
 */
using UnityEngine;
[System.Serializable]
public class MandcM : MonoBehaviour{
	internal GameObject leftFoot;
	internal GameObject rightFoot;
	internal GameObject PunchLeft;
	internal GameObject PunchRight;
	internal GameObject gloveLeft;
	internal GameObject gloveRight;
	internal GameObject head;
	internal GameObject b_head;
	internal GameObject impactObject;
	internal GameObject impactTarget;
	public MandcM() {
	}
	public virtual void  Update (){
		// If any of these names is absent, Find returns null and the position copies below throw
		// on that frame.
		impactTarget = GameObject.Find("Nose");
		impactObject = GameObject.Find("ImpactHarry");
		head = GameObject.Find("B_Head");
		gloveLeft = GameObject.Find("B_Glove_Left");
		gloveRight = GameObject.Find("B_Glove_Right");
		PunchRight = GameObject.Find("Knuckle_Right");
		PunchLeft = GameObject.Find("Knuckle_Left");
		b_head = GameObject.Find("Head");
		leftFoot = GameObject.Find("LeftFoot");
		rightFoot = GameObject.Find("RightFoot");
		impactObject.transform.position = impactTarget.transform.position;
		head.transform.position = b_head.transform.position;
		// While Idle each glove follows the opposite foot bone; in any other state they follow
		// the knuckles.
		if (TP_Animator.Instance.TP_State == TP_Animator.CharacterState.Idle) {
			gloveRight.transform.position = leftFoot.transform.position;
			gloveLeft.transform.position = rightFoot.transform.position;
			}
			else {
			gloveLeft.transform.position = PunchLeft.transform.position;
			gloveRight.transform.position = PunchRight.transform.position;
			}
		}
	public virtual void  Main (){
	}
}
