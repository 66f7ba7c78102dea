using UnityEngine;

public class Sword_PC : MonoBehaviour {

	public int damage = 1;
	public Player_PC player;

	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
	}

	void OnTriggerEnter (Collider other){
		OnTriggerStay(other);
	}

	void OnTriggerStay (Collider other){
		//only mid-thrust, and once a thrust
		if(!player.swordIsDangerous){return;}
		Enemy_PC enemy = other.GetComponent<Enemy_PC>();
		if(!enemy){return;}
		enemy.TakeDamage(damage);
		player.swordIsDangerous = false;
	}
}
