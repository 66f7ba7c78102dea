using UnityEngine;

public class PowerupHeart : MonoBehaviour {

	public Player_PC player;
	public float smallTimeLeft;
	public float smallTimeTotal = 1f;
	public float bigScale = 0.2665943f;
	public float smallScale = 0.00001f;
	public int groundLayer = 17;	//layer index for earth* layer
	public Transform bottom;
	public float heightFromGround;
	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
		smallTimeLeft = smallTimeTotal;
		RaycastHit hit;
		// The ray starts 10 units up so ground just under the pickup's origin is still found.
		if(Physics.Raycast(transform.position+Vector3.up*10,Vector3.down,out hit,Mathf.Infinity,1<<groundLayer)){
			bottom.transform.position = hit.point + Vector3.up * heightFromGround;
		}
	}
	
	// Update is called once per frame
	void Update () {
		smallTimeLeft -= Time.deltaTime;
		// The heart grows from smallScale to bigScale over smallTimeTotal seconds; Lerp clamps it
		// once the time is up.
		float scale = Mathf.Lerp(bigScale, smallScale, smallTimeLeft/smallTimeTotal);
		bottom.localScale = Vector3.one * scale;
	}
	
	void OnTriggerEnter (Collider other){
		//player collision!
		if(!other.CompareTag("Player")){return;}
		//inceremnt heart count
		player.hearts++;
		//play the sound
		player.audio.PlayOneShot(player.heartSound);
		//destroy gameObject
		Destroy(gameObject);
	}
}
