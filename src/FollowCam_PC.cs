/*
 * The camera is kept within a ring around its target, no closer than minDistance and no farther
 * than maxDistance in the horizontal plane, at the height it started from. The HUD parent is
 * positioned by interpolating between anchor transforms chosen by the camera's aspect ratio, and
 * it is placed again whenever the aspect changes. Outside level 0 the theme audio starts on Awake.
 */
using UnityEngine;

public class FollowCam_PC : MonoBehaviour {

	public Transform target;
	public float dampening = 1f;
	public float minDistance = 3f;
	public float maxDistance = 5f;
	private Vector3 fromTarget;
	public float distance;
	public float desiredHeight;
	public float aspect;

	public Transform goldTextMeshTransform;
	public Transform gtParent12;
	public Transform gtParent54;
	public Transform gtParent43;
	public Transform gtParent32;
	public Transform gtParent1610;
	public Transform gtParent169;
	public Transform gtParent51;
	public TextMesh goldTextMesh;
	public Transform hudParentTransform;

	/// <summary>
	/// The constants ascend, and PlaceGUI's chain of checks relies on that order to pick a bracket.
	/// </summary>
	public const float aspect1_2 = 1f/2f;	//.5
	public const float aspect5_4 = 5f/4f;	//1.25
	public const float aspect4_3 = 1.333333f;	// 1.33333
	public const float aspect3_2 = 3f/2f;	// 1.5
	public const float aspect16_10 = 16f/10f;	// 1.6	
	public const float aspect16_9 = 1.777778f;	// 1.77778
	public const float aspect5_1 = 5f/1f;	// 5

	void Awake () {
		AudioSettings.speakerMode = AudioSettings.driverCaps;
		//start the theme
		if(Application.loadedLevel != 0){
			audio.Play();
		}
	}

	// Use this for initialization
	void Start () {
		// Captured once; every distance correction restores this height.
		desiredHeight = transform.position.y;
		aspect = camera.aspect;
		PlaceGUI();
	}
	
	/// <summary>
	/// Each bracket lerps from its upper anchor toward the next lower one by how far the aspect
	/// sits below the upper bound; at aspect 1.4 the 3:2 bracket gives 0.1 / 0.1667 = 0.6, so 60%
	/// of the way toward the 4:3 anchor.
	/// </summary>
	void PlaceGUI(){
		aspect = camera.aspect;
		Debug.Log("Aspect: " + aspect);
		// Aspects of 0.5 or less snap to the 1:2 anchor.
		if(aspect <= aspect1_2){
			Debug.Log("Using 1:2 aspect");
			hudParentTransform.position = gtParent12.position;
		}else if(aspect <= aspect5_4){
			Debug.Log("Using 5:4 aspect");
			float offset = aspect5_4 - aspect;
			// The bracket is 0.75 wide, so an aspect of 0.875 lands halfway between the 5:4 and 1:2
			// anchors.
			hudParentTransform.position = Vector3.Lerp(gtParent54.position,gtParent12.position,offset/(aspect5_4 - aspect1_2));
		}else if(aspect <= aspect4_3){
			Debug.Log("Using 4:3 aspect");
			float offset = aspect4_3 - aspect;
			hudParentTransform.position = Vector3.Lerp(gtParent43.position,gtParent54.position,offset/(aspect4_3 - aspect5_4));
		}else if(aspect <= aspect3_2){
			Debug.Log("Using 3:2 aspect");
			float offset = aspect3_2 - aspect;
			hudParentTransform.position = Vector3.Lerp(gtParent32.position,gtParent43.position,offset/(aspect3_2 - aspect4_3));
		}else if(aspect <= aspect16_10){
			Debug.Log("Using 16:10 aspect");
			float offset = aspect16_10 - aspect;
			hudParentTransform.position = Vector3.Lerp(gtParent1610.position,gtParent32.position,offset/(aspect16_10 - aspect3_2));
		}else if(aspect <= aspect16_9){
			Debug.Log("Using 16:9 aspect");
			float offset = aspect16_9 - aspect;
			hudParentTransform.position = Vector3.Lerp(gtParent169.position,gtParent1610.position,offset/(aspect16_9 - aspect16_10));
		}else{
			Debug.Log("Using 5:1 aspect");
			float offset = aspect5_1 - aspect;
			hudParentTransform.position = Vector3.Lerp(gtParent51.position,gtParent169.position,offset/(aspect5_1 - aspect16_9));
		}
	}
	
	// Update is called once per frame
	void Update () {
		//MAINTAIN DISTANCE
		Vector3 flatTarget = target.position;
		// Flattening the target to the camera's height measures distance in the XZ plane only.
		flatTarget.y = transform.position.y;
		fromTarget = transform.position - flatTarget;
		distance = fromTarget.magnitude;
		if(distance < minDistance){
			
			fromTarget.Normalize();
			fromTarget *= minDistance;
			// The position is built from the target and then its y is replaced by desiredHeight;
			// with minDistance 3, a camera 2 units away is pushed out to 3 along the same
			// direction.
			transform.position = fromTarget + target.position;
			Vector3 newPos = transform.position;
			newPos.y = desiredHeight;
			transform.position = newPos;
		}
		if(distance > maxDistance){

			fromTarget.Normalize();
			fromTarget *= maxDistance;
			transform.position = fromTarget + target.position;
			Vector3 newPos = transform.position;
			newPos.y = desiredHeight;
			transform.position = newPos;
		}
		
		// PlaceGUI stores the new aspect, so it reruns only after a change.
		if(aspect != camera.aspect){
			PlaceGUI();
		}
	}
}
