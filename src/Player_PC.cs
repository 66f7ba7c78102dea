using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class Player_PC : MonoBehaviour {

	public List<Transform> objectsOfInterest = new List<Transform> ();
	public Transform actionText;
	public TextMesh actionTextMesh;
	public ObjectOfInterest target;
	public Transform targetTransform;	
	/// <summary>
	/// The action text is rebuilt only when the nearest object of interest changes.
	/// </summary>
	public Transform oldTargetTransform;	//only change the text when this changes, bb;
	public SmoothLookAt_PC sla;
	public Transform slaTarget;
	public float minMouseDistance = 2f;
	public float maxMouseDistance = 4f;
	public AnimationClip quickStab;
	public AnimationClip raiseShield;
	public Animation bodyAnimation;
	public Animation shieldAnimation;
	public float walkSpeed;
	public float maxWalkSpeedWithShield;
	public float minWalkSpeedWithShield;
	public float minWalkSpeed = 0.1f;	//stops the player from pivoting on the spot
	public float maxWalkSpeed = 3f;
	public bool shielded;
	public bool swordIsDangerous;
	public CharacterController controller;
	public float hearts = 3f;
	public float deathCountdown = 1.5f;
	public bool dead;
	public AudioClip coinSound;
	public AudioClip hitSound;
	public AudioClip heartSound;
	public float invincibilityTimeAfterHit = 0.25f;
	public float invincibilityRemaining;
	public List<Renderer> rendererList = new List<Renderer>();
	public AudioSource swordAudio;
	public float fallingSpeed;
	public float gravity = -9.8f;
	public Wallet wallet;
	//recording vars
	public bool recording;
	//where the recorders read their templates and write the generated scripts
	public string recordingFolder = "E:\\Users\\Administrator\\Documents\\Potato of Time LD26\\Assets\\Post-Compo Version\\Scripts\\Recording";
	public bool playingBack;
	public List<Vector3> recordingMovementList = new List<Vector3>();
	public bool fire2Held;
	//layer indexes
	public int playerLayer = 11;
	public int swordLayer = 9;
	public int shieldLayer = 10;
	public int transparentFXLayer = 1;
	public int ignoreRaycastLayer = 2;


	// Use this for initialization
	void Start () {
		//get all those objects and add them to the list
		ObjectOfInterest[] foundObjectsOfInterest = FindObjectsOfType(typeof(ObjectOfInterest)) as ObjectOfInterest[];
		foreach (ObjectOfInterest objectOfInterest in foundObjectsOfInterest){
			objectsOfInterest.Add(objectOfInterest.transform);
		}
		//locked into the xz
		Vector3 newPos = slaTarget.position;
		newPos.y = transform.position.y;
		slaTarget.position = newPos;

		wallet = GetComponent<Wallet>();
		
		if(Application.loadedLevel == 0){
			//disable sounds for the level editor
			audio.enabled = false;
			swordAudio.enabled = false;
		}
	}

	void FaceMouse () {
		//face the mouse
		Vector3 mousePoint = Input.mousePosition;
		mousePoint.z = 100;

		//now raycast baby!
		Ray camRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		
		// Check the scene if the ray hits anything.
		// TIL that maxDistance is a default parameter in Physics.Raycast(camera.ray, hit) this is a hateful hack
		// Notice we are omitting our own layers
		if(Physics.Raycast (camRay, out hit, Mathf.Infinity,~(1<<playerLayer|1<<shieldLayer|1<<swordLayer|1<<ignoreRaycastLayer|1<<transparentFXLayer))){
			mousePoint = hit.point;
		}else{
			//just use a shitty flat angle
			mousePoint = Camera.main.ScreenToWorldPoint(mousePoint);
		}

		//but still lock this guy in the xz
		mousePoint.y = transform.position.y;
		slaTarget.position = mousePoint;


		// Any real angle is at most 180, so the first object always wins; with an empty list
		// targetTransform stays null and the lookup below would fail.
		float angle = 361f;
		foreach (Transform objectOfInterest in objectsOfInterest){
			Vector3 displacement = objectOfInterest.position - transform.position;
			float proposedAngle = Vector3.Angle(displacement, transform.forward);
			objectOfInterest.GetComponent<ObjectOfInterest>().UpdateTempMesh(proposedAngle.ToString());
			if(proposedAngle < angle){
				targetTransform = objectOfInterest;
				angle = proposedAngle;
			}
		}
		if(targetTransform != oldTargetTransform){
			target = targetTransform.GetComponent<ObjectOfInterest>();
			actionText.position = target.actionTextAnchor.position;
			actionTextMesh.text = target.actionText;
			oldTargetTransform = targetTransform;
		}
	}

	void Walk (){
		float mouseDistance = (slaTarget.transform.position - transform.position).magnitude;
		//if the mouseDistance is greater than
		Vector3 displacement = Vector3.zero;
		if(mouseDistance > minMouseDistance){
			Vector3 direction = transform.forward;
			// Speed rises with how far the cursor is past minMouseDistance; e.g. 4 away with min 2
			// and max 4 gives strength 0.5.
			float strength = (mouseDistance - minMouseDistance)/maxMouseDistance;
			
			if(Input.GetButton("Fire2")){
				float walkSpeedWithShield = Mathf.Lerp(minWalkSpeedWithShield,maxWalkSpeedWithShield,strength);
				walkSpeed = Mathf.Lerp(minWalkSpeed,maxWalkSpeed,strength);
				if(!shielded){
					// While raising, speed blends by how far the clip's time is from its middle:
					// full walk speed at the start and end, shield speed at the midpoint.
					walkSpeed = Mathf.Lerp(walkSpeedWithShield,walkSpeed,Mathf.Abs(shieldAnimation[raiseShield.name].time - raiseShield.length/2f)/(raiseShield.length/2f));
				}else{
					walkSpeed = minWalkSpeedWithShield;
				}
			}else{	
				walkSpeed = Mathf.Lerp(minWalkSpeed,maxWalkSpeed,strength);
			}
			
			displacement = direction * walkSpeed;
			// The cap holds even when the shield values are set above maxWalkSpeed.
			if(displacement.magnitude > maxWalkSpeed){
				displacement = displacement.normalized * maxWalkSpeed;
			}
		}
		//set falling speed to zero if grounded, 
		if(controller.isGrounded){
			fallingSpeed = 0;
		}else{	//increment the falling speed by GRAVITY... if not grounded.
			fallingSpeed += gravity * Time.deltaTime;
		}
		displacement.y += fallingSpeed;
		//means we can't insert cinematic pauses later, but keeps player controller simple
		controller.SimpleMove(displacement);
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Application.loadedLevel == 0){
				Application.Quit();
			}else{
				Application.LoadLevel(0);
			}
		}
		if(dead){
			deathCountdown -= Time.deltaTime;
			if(deathCountdown <= 0){
				// On death the current level reloads once the countdown runs out.
				Application.LoadLevel(Application.loadedLevel);
			}
			return;
		}

		//update invincibilityRemaining
		invincibilityRemaining -= Time.deltaTime;
		//colour to reflect invincibilityRemaining
		if(invincibilityRemaining > 0){
			foreach(Renderer renderer in rendererList){
				renderer.material.color = Color.Lerp (Color.white, Color.clear, (invincibilityRemaining/invincibilityTimeAfterHit));
			}
		}else{
			foreach(Renderer renderer in rendererList){
				renderer.material.color = Color.white;
			}
		}


		// Walking still runs during playback, but facing and attacks come only from live input.
		if(!playingBack){
			FaceMouse();
		}
		Walk();

		if(playingBack){return;}
		//attack
		if(Input.GetButtonDown("Fire1")){
			Fire1Pressed();
		}
		if(Input.GetButtonDown("Fire2")){
			Fire2Pressed();
		}
		if(Input.GetButtonUp("Fire2")){
			Fire2Released();
		}
	}
	public void Fire1Pressed () {
		// Rewinding first lets a new stab start over while one is already playing.
		bodyAnimation.Rewind();
		bodyAnimation.Play(quickStab.name);
		swordAudio.Play();
	}
	public void Fire2Pressed (){
		shieldAnimation.Rewind();
		shieldAnimation.Play(raiseShield.name);
	}
	public void Fire2Released() {
		shielded = false;
		shieldAnimation[raiseShield.name].speed = 1;
		fire2Held = false;
	}
	/// <summary>
	/// Called by the shield animation's event. While Fire2 is held the clip freezes with the shield
	/// up and the player counts as shielded; if the button is already released the clip plays on.
	/// </summary>
	public void ShieldUp(){
		if(Input.GetButton("Fire2") || fire2Held){
			shieldAnimation[raiseShield.name].speed = 0f;
			shielded = true;
		}
	}
	void OnControllerColliderHit(ControllerColliderHit hit) {
		if(hit.collider.CompareTag("gold")){
			SimpleGoldCoin_PC coin = hit.collider.gameObject.GetComponent<SimpleGoldCoin_PC>();
			if(!coin){Debug.Log("gold component not found!");return;}
			coin.Grab();
		}
	}

	public void TakeDamage(float damage) {
		// Zero still counts as invincible, so a hit landing exactly as the time runs out is
		// ignored.
		if(invincibilityRemaining >= 0){	//should be less than zero
			return;
		}
		hearts -= damage;
		foreach(Renderer renderer in rendererList){
			renderer.material.color = Color.red;
		}
		//play a hit sound
		Debug.Log("Ow! " + hearts);
		audio.PlayOneShot(hitSound,1f);
		//check for a player death
		if(hearts <= 0){
			dead = true;
		}
		invincibilityRemaining = invincibilityTimeAfterHit;
	}
	public void GrabCoin() {
		wallet.AddGold(1);
	}
	void LateUpdate (){
		if(!recording){return;}
		//record my freakin movements
		recordingMovementList.Add(transform.position);
	}

	void OnApplicationQuit() {
		if(!recording){return;}
		//copy the RecordedPlayerMovement template
		string template = File.ReadAllText(Path.Combine(recordingFolder, "RecordedPlayerMovementTemplate.cs"));
		template = template.Replace("RecordedPlayerMovementTemplate", "RecordedPlayerMovement");
		int startIndex = template.IndexOf("// GOES HERE");
		string injectedString = "\n";
		foreach(Vector3 position in recordingMovementList){
			injectedString += "\t\tplayer.recordingMovementList.Add( new Vector3(" + position.x.ToString(CultureInfo.InvariantCulture) + "f, " + position.y.ToString(CultureInfo.InvariantCulture) + "f, " + position.z.ToString(CultureInfo.InvariantCulture) + "f) );\n";
		}
		//inject the code into the template and write it out
		template = template.Insert(startIndex + "// GOES HERE".Length, injectedString);
		File.WriteAllText(Path.Combine(recordingFolder, "RecordedPlayerMovement.cs"), template);
	}
}
