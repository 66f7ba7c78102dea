/*
 * The HUD hearts follow player.hearts whenever the value changes. Slots in heartList are walked in
 * order, one heart per slot: a slot holding at least one remaining heart has its renderers enabled
 * and its grow clip played, while a visible slot beyond the count plays heartDestroy. An oldHearts
 * of -1 forces the first refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeartMeter : MonoBehaviour {

	public Player_PC player;
	public List<Transform> heartList = new List<Transform>();
	public float oldHearts;
	public AnimationClip heartDestroy;
	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
		oldHearts = -1;
	}
	
	// Update is called once per frame
	void Update () {
		if(oldHearts != player.hearts){
			//exact comparison is fine, we know the value wasn't touched
			
			float hearts = player.hearts;
			foreach(Transform heartHolder in heartList){
				bool grow = false;
				bool shrink = false;
				foreach(Transform heart in heartHolder){
					// With 2.5 hearts the first two slots fill, and the third sees 0.5 and shrinks
					// if it was visible.
					if(hearts >= 1f){
						if(!heart.renderer.enabled){
							grow = true;
						}
						heart.renderer.enabled = true;
					}else{
						if(heart.renderer.enabled){
							shrink = true;
						}
					}
				}
				if(shrink){
					heartHolder.animation.Play(heartDestroy.name);
				}else if(grow){
					heartHolder.animation.Play();
				}
				hearts -= 1f;
			}
			
			oldHearts = player.hearts;
		}
	}
}
