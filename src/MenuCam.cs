using UnityEngine;

public class MenuCam : MonoBehaviour {

	void Awake () {
		AudioSettings.speakerMode = AudioSettings.driverCaps;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void AnimationHasStarted(){
		//start the theme
		audio.Play();
	}
}
