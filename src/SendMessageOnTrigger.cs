/*
 * Turns glove contacts on the head and stomach hit zones into hit reactions, score messages,
 * sounds and dust. Update re-finds every referenced object by name each frame. OnTriggerEnter uses
 * the name of the host object to decide which gloves count.
 */
using UnityEngine;
[System.Serializable]
public class SendMessageOnTrigger : MonoBehaviour{
	private GameObject dust;
	private GameObject dustImpactHarry;
	private GameObject stomachTom;
	private GameObject leftGloveTom;
	private GameObject rightGloveTom;
	private GameObject leftGloveMain;
	private GameObject rightGloveMain;
	private GameObject player_A;
	private GameObject player_B;
	private Material originalMaterial;
	private GameObject aniObject;
	private GameObject harryClothes;
	private GameObject tomClothes;
	internal GameObject mainHeadTarget;
	internal GameObject opponentHeadTarget;
	private GameObject BscoreRecords;
	public SendMessageOnTrigger() {
	}
	public virtual  void  Update (){
		mainHeadTarget = GameObject.Find("B_Head");
		opponentHeadTarget = GameObject.Find("B_Head_Tom");
		stomachTom = GameObject.Find("B_Stomach_Tom");
		tomClothes = GameObject.Find("BadguyRootbone");
		player_B = GameObject.Find("Boxer_Tom");
		leftGloveTom = GameObject.Find("B_Glove_Left_Tom");
		rightGloveTom = GameObject.Find("B_Glove_Right_Tom");
		leftGloveMain = GameObject.Find("B_Glove_Left");
		rightGloveMain = GameObject.Find("B_Glove_Right");
		BscoreRecords = GameObject.Find("BscoreRecords");
		dust = GameObject.Find("Dust Storm");
		dustImpactHarry = GameObject.Find("DustImpact");
		}
	public virtual  void  OnTriggerEnter ( Collider  collider  ){
		// Runs before any check, so even a contact that is ignored below switches off all three
		// hit-zone colliders.
		mainHeadTarget.collider.enabled = false;
		opponentHeadTarget.collider.enabled = false;
		stomachTom.collider.enabled = false;
		// The host object is cached on first contact, and its name selects the branch.
		if (aniObject == null) {
			aniObject = this.gameObject;
			}
		if (aniObject.name == "B_Head_Tom") {
			// The sides are crossed: a left glove on the head triggers EnemyRightHitHead, and a
			// right glove on the stomach triggers EnemyLeftHitBody.
			if (collider == leftGloveMain.collider) {
				Enemy_Animator.Instance.EnemyRightHitHead();
				}
				else if (collider == rightGloveMain.collider) {
				Enemy_Animator.Instance.EnemyLeftHitHead();
				}
				else {
				// Any other collider ends here with no score or sound.
				return ;
				}
			}
			else if (aniObject.name == "B_Stomach_Tom") {
			if (collider == rightGloveMain.collider) {
				Enemy_Animator.Instance.EnemyLeftHitBody();
				}
				else if (collider == leftGloveMain.collider) {
				Enemy_Animator.Instance.EnemyRightHitBody();
				}
				else {
				return ;
				}
			}
			else if (aniObject.name == "B_Head") {
			// A collider that matches none of the four gloves does not return here but falls
			// through; the name checks below then match nothing.
			if (collider == leftGloveTom.collider) {
				TP_Animator.Instance.LeftHit();
				}
				else if (collider == rightGloveTom.collider) {
				TP_Animator.Instance.RightHit();
				}
				else if (collider == rightGloveMain.collider) {
				return ;
				}
				else if (collider == leftGloveMain.collider) {
				return ;
				}
			}
		// These run after the reaction and match by collider name: opponent gloves on "B_Head"
		// send Strike_O, and main gloves on the opponent's zones send Strike_H.
		if (aniObject.name == "B_Head") {
			if ((collider.name == "B_Glove_Left_Tom") || (collider.name == "B_Glove_Right_Tom")) {
				BscoreRecords.SendMessage("Strike_O");
				this.audio.Play();
				dustImpactHarry.particleEmitter.emit = true;
				return ;
				}
			}
		if (aniObject.name == "B_Head_Tom") {
			if ((collider.name == "B_Glove_Left") || (collider.name == "B_Glove_Right")) {
				BscoreRecords.SendMessage("Strike_H");
				dust.particleEmitter.emit = true;
				this.audio.Play();
				return ;
				}
			}
		// Stomach contacts play the sound but start no dust.
		if (aniObject.name == "B_Stomach_Tom") {
			if ((collider.name == "B_Glove_Left") || (collider.name == "B_Glove_Right")) {
				BscoreRecords.SendMessage("Strike_H");
				this.audio.Play();
				return ;
				}
			}
		}
	public virtual  void  Main (){
	}
}
