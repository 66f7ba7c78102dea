/*
 * This menu item scales its parent up by 1.125 while hovered. On click it optionally lowers
 * quality, then fades out both faders, and only the HUD fader is given the level to load.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public Vector3 smallScale;
	public Vector3 bigScale;
	public int levelToLoad;

	public CameraFader fader;
	public CameraFader hudFader;
	public bool lessenQuality;
	
	// Use this for initialization
	void Start () {
		smallScale = transform.parent.localScale;
		bigScale = smallScale * 1.125f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter() {
		transform.parent.localScale = bigScale;
	}
	void OnMouseExit() {
		transform.parent.localScale = smallScale;
	}

	void OnMouseDown() {
		if(lessenQuality){
			// Uses quality index 3 from the project's quality list.
			QualitySettings.SetQualityLevel(3);
		}
		fader.FadeOut();
		hudFader.FadeOut(levelToLoad);
	}
	
}
