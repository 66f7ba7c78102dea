using UnityEngine;

public class PlayerBody_PC : MonoBehaviour {

	public Player_PC player;
	
	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShieldUp (){
		player.ShieldUp();
	}
	
	public void ThrustingSword () {
		// Set on and off by animation events, so the sword only hurts during the thrust.
		player.swordIsDangerous = true;
	}
	public void NotThrustingSword () {
		player.swordIsDangerous = false;
	}
}
