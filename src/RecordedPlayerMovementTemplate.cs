using UnityEngine;

/// <summary>
/// Base for generated copies. Points placed after the marker fill the player's list.
/// </summary>
public class RecordedPlayerMovementTemplate : MonoBehaviour 
{
    public Player_PC player;

    // Use this for initialization
    void Start ()
    {
		player = FindObjectOfType( typeof( Player_PC ) ) as Player_PC;
		// Lines after the marker run only during playback.
		if ( player.playingBack == false )
		{
			return;
		}

	// GOES HERE

    }

    // Update is called once per frame
    void Update ()
    {
        
    }
}
