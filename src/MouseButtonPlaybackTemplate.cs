/*
 * Runs the same playback loop as MouseButtonPlayback but has no start delay, so each event is due
 * at its raw eventTime on the level clock. Start finds the Player_PC and reads the first event
 * time, so stateList must already be filled at the marked spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class MouseButtonPlaybackTemplate : MonoBehaviour {

	public float nextPlayback;
	public int current;
	public Player_PC player;
	public RecordMouseState.MouseButtonState state;
	public List<RecordMouseState.MouseButtonState> stateList = new List<RecordMouseState.MouseButtonState>();
	
	// Use this for initialization
	void Start () {
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
		// GOES HERE
		// An empty stateList throws here, since current starts at 0.
		nextPlayback = stateList[current].eventTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(player.playingBack == false)
			return;
		// Several overdue events can fire in one frame, and nextPlayback stops changing after the
		// last event.
		while (nextPlayback <= Time.timeSinceLevelLoad && current < stateList.Count)
		{
			if(stateList[current].buttonNo == 0 & stateList[current].isDown == true)
				player.Fire1Pressed();
			else if(stateList[current].buttonNo == 1)
			{
				if(stateList[current].isDown == true)
				{
					player.Fire2Pressed();
					player.fire2Held = true;
				}	
				else
				{
					player.Fire2Released();
					player.fire2Held = false;
				}
			}
				
			current++;
			if(current < stateList.Count)
				nextPlayback = stateList[current].eventTime;
		}
	}
}
