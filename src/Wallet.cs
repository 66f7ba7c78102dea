using UnityEngine;

public class Wallet : MonoBehaviour {

	public int gold;
	public FollowCam_PC followCam;

	// Use this for initialization
	void Start () {
		followCam = FindObjectOfType(typeof(FollowCam_PC)) as FollowCam_PC;
	}

	public void AddGold (int amount) {
		gold += amount;
		//show the new count on the HUD
		followCam.goldTextMesh.text = gold.ToString();
	}
}
