using UnityEngine;

public class EnemyBody_PC : MonoBehaviour {

	public Enemy_PC enemy;

	// Use this for initialization
	void Start () {
		enemy = transform.parent.GetComponent<Enemy_PC>();
	}

	//the end event of the surfacing animation
	public void StoppedHiding () {
		enemy.StoppedHiding();
	}
}
