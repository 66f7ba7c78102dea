/*
 * Deals its damage to a Player-tagged collider it touches, then destroys itself.
 */
using UnityEngine;

public class Bullet_PC : MonoBehaviour {

	public int damage = 1;

	void OnTriggerEnter (Collider other){
		if(!other.CompareTag("Player")){return;}
		other.GetComponent<Player_PC>().TakeDamage(damage);
		Destroy(gameObject);
	}
}
