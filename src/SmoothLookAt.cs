using UnityEngine;
[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour{
	/** What the camera should look at. */
	public Transform target;
	/** How fast should the glide-rotation of the camera be. */
	public float damping = 6f;
	/** Decides if the (glide-)rotation should accur. */
	public bool smooth = true;
	public SmoothLookAt() {
	}
	/** Called after each update of all attached script's. */
	public virtual  void  LateUpdate (){
		// If target is set. Rotates towards the target's position.
		if (target) {
			// Slerp with deltaTime * damping eases toward the target; at 60 fps and damping 6 each
			// frame covers about a tenth of the remaining angle.
			if (smooth) {
				// Rotation towards target desired. Savin goal.
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// Gradially rotating over time to goal rotation.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
				else {
				// Without smoothing the camera snaps to the target every frame.
				transform.LookAt(target);
				}
			}
		}
	/** Called after loading this scipt. */
	public virtual  void  Start (){
		// Freezes the rotation of any existing rigidbody on this gameobject.
		if (rigidbody) {
			// Stops physics from turning the object so it does not fight the rotation set in
			// LateUpdate.
			rigidbody.freezeRotation = true;
			}
		}
	public virtual  void  Main (){
	}
}
