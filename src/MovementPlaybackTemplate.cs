using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves this object along positionList, reaching one point per interval seconds. A list with fewer
/// than two points never moves it.
/// </summary>
public class MovementPlaybackTemplate : MonoBehaviour
{
    public float interval = 0;
    public List<Vector3> positionList = new List<Vector3>();
	public Vector3 position = new Vector3();
	public float nextPlayback = 0;
	public int current = 0;
    public Player_PC player;

	// Use this for initialization
	void Start () 
    {
		player = FindObjectOfType( typeof( Player_PC ) ) as Player_PC;
		// GOES HERE
		nextPlayback = interval;
    }
	
	// Update is called once per frame
	void Update () 
    {
	}
    void LateUpdate()
    {
		// If it's NOT playing back or if don't have enough position records, skip playing back
		if ( !player.playingBack || current >= positionList.Count-1 )
		{
			return;
		}

		nextPlayback -= Time.deltaTime;
		if ( current < (positionList.Count-2) && nextPlayback <= 0 )
		{
			current++;
			nextPlayback += interval;
		}
		// t falls from 1 to 0 as the timer runs down. With interval 0.5 and timer 0.125, t is
		// 0.25: three quarters of the way from current to current+1. Lerp clamps t, so a negative
		// timer keeps the object on the last point.
		position = Vector3.Lerp( positionList[current+1], positionList[current], nextPlayback/interval );
		transform.position = position;
    }
}
