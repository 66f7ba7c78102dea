using UnityEngine;

public class HUD_Heart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides every child renderer once the shrink animation ends, so the heart stays hidden until
	/// it regrows.
	/// </summary>
	public void DoneShrinking (){
		foreach (Transform rendererHolder in transform){
			rendererHolder.renderer.enabled = false;
		}
	}
}
