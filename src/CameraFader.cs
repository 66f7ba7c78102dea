using UnityEngine;

public class CameraFader : MonoBehaviour {

	public float fadeTime = 1f;
	public float fadeTimeLeft;
	public bool fading;
	public int levelToLoad = -1;	//-1 loads nothing

	public void FadeOut () {
		FadeOut(-1);
	}

	public void FadeOut (int level) {
		levelToLoad = level;
		fadeTimeLeft = fadeTime;
		fading = true;
	}

	// Update is called once per frame
	void Update () {
		if(!fading){return;}
		fadeTimeLeft -= Time.deltaTime;
		// The renderer's own colour goes from clear to opaque as the time runs out.
		Color color = renderer.material.color;
		color.a = Mathf.Lerp(1f, 0f, fadeTimeLeft/fadeTime);
		renderer.material.color = color;
		if(fadeTimeLeft <= 0){
			fading = false;
			if(levelToLoad >= 0){
				Application.LoadLevel(levelToLoad);
			}
		}
	}
}
