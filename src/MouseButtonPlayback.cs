/*
 * Replays a fixed script of mouse button events against the scene's Player_PC. Start fills
 * stateList by setting the fields of state and adding it after each set, then schedules the first
 * event. Update waits for the player's playback flag and for delayLeft to run out, then fires
 * every event whose time has passed. Button 0 presses call Fire1Pressed, while button 1 presses
 * and releases also keep player.fire2Held in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class MouseButtonPlayback : MonoBehaviour {

	public float nextPlayback;
	public int current;
	public Player_PC player;
	public RecordMouseState.MouseButtonState state;
	public float delayLeft;
	public List<RecordMouseState.MouseButtonState> stateList = new List<RecordMouseState.MouseButtonState>();
	public float initialDelay = 13.3f;
	
	// Use this for initialization
	void Start () {
		delayLeft = initialDelay;
		player = FindObjectOfType(typeof(Player_PC)) as Player_PC;
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 1.412528f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 1.538364f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 1.790599f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 1.911794f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = true;
		state.eventTime = 6.561441f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = false;
		state.eventTime = 14.16934f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = true;
		state.eventTime = 16.21626f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = false;
		state.eventTime = 20.85393f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 31.20895f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 31.36572f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 31.8017f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 31.92806f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 32.3364f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 32.44975f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 55.02452f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 55.13502f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 55.50761f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 55.62428f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = true;
		state.eventTime = 57.27107f;
		stateList.Add(state);
		state.buttonNo = 0;
		state.isDown = false;
		state.eventTime = 57.41396f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = true;
		state.eventTime = 57.6399f;
		stateList.Add(state);
		state.buttonNo = 1;
		state.isDown = false;
		state.eventTime = 58.54267f;
		stateList.Add(state);
		// Each event is due at its eventTime plus initialDelay on the level clock, so the first
		// one comes due at 1.412528 + 13.3 = 14.712528 seconds since level load.
		nextPlayback = stateList[current].eventTime + initialDelay;
	}
	
	// Update is called once per frame
	void Update () {
		if(player.playingBack == false)
			return;
		// delayLeft only counts down on frames where playback is on, so this pause starts with
		// playback, while nextPlayback is measured from level load.
		delayLeft -= Time.deltaTime;
		if(delayLeft > 0)
			return;
		// The loop fires all events that came due since the last frame, so a slow frame can fire
		// several at once. The count check ends the loop once the list is used up.
		while (nextPlayback <= Time.timeSinceLevelLoad && current < stateList.Count)
		{
			// Button 0 releases match neither check and do nothing.
			if(stateList[current].buttonNo == 0 & stateList[current].isDown == true)
				player.Fire1Pressed();
			
			if(stateList[current].buttonNo == 1)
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
			// When current reaches the end, nextPlayback keeps its last value and the count check
			// in the loop ends playback for good.
			if(current < stateList.Count)
				nextPlayback = stateList[current].eventTime + initialDelay;
		}
	}
}
