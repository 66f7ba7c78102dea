using UnityEngine;

public class SimpleGoldCoin_PC : MonoBehaviour {

	public Player_PC player;

	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
	}

	public void Grab () {
		player.GrabCoin();
		//play the sound
		player.audio.PlayOneShot(player.coinSound);
		//destroy gameObject
		Destroy(gameObject);
	}
}
