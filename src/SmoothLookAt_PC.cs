using UnityEngine;

public class SmoothLookAt_PC : MonoBehaviour {

	public Transform target;
	public float damping = 6f;
	/// <summary>
	/// When set, the target's height is ignored so the object only turns flat.
	/// </summary>
	public bool sameHeight;

	// LateUpdate turns toward where the target ended up this frame
	void LateUpdate () {
		if(!target){return;}
		Vector3 lookPoint = target.position;
		if(sameHeight){
			lookPoint.y = transform.position.y;
		}
		Vector3 direction = lookPoint - transform.position;
		if(direction.magnitude < 0.001f){return;}
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), Time.deltaTime * damping);
	}
}
