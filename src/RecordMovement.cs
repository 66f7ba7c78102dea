using UnityEngine;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Samples this object's position every recordingInterval seconds while recording. On quit it
/// writes the samples out as a playback script.
/// </summary>
public class RecordMovement : MonoBehaviour 
{
    public float recordingInterval = 0.5f;
    public List<Vector3>    positionList = new List<Vector3>();

    public float nextRecording = 0;
    public Player_PC player;


	void Start ()
    {
        nextRecording = recordingInterval;
        player = FindObjectOfType( typeof( Player_PC ) ) as Player_PC;
	}

    void Update()
    {
    }
    /// <summary>
    /// Sampling in LateUpdate records the position after this frame's Update movement.
    /// </summary>
    void LateUpdate()
    {
		// If it's NOT recording, skip recording
		if ( !player.recording )
		{
			return;
		}

        // The leftover past zero carries into the next wait, so samples keep the interval's spacing
        // on average whatever the frame times.
        nextRecording -= Time.deltaTime;
        if ( nextRecording <= 0 )
        {
            positionList.Add(transform.position);
            nextRecording += recordingInterval;
        }
    }
    void OnApplicationQuit()
    {
		// If it's NOT recording, skip recording
		if ( !player.recording )
		{
			return;
		}

		// CODE GENERATION HERE
		// Copy the MovementPlayback template
        string template = File.ReadAllText( Path.Combine( player.recordingFolder, "MovementPlaybackTemplate.cs" ) );
        // The object's name becomes part of the class and file name, so it must be valid in a C#
        // identifier. Each recorded object gets its own class.
        template = template.Replace( "MovementPlaybackTemplate", "MovementPlayback"+gameObject.name );
		
		int startIndex = template.IndexOf( "// GOES HERE" );
        // The interval goes first, so playback steps at the spacing the points were sampled at.
        string injectedString = "\n        interval = "+recordingInterval.ToString(CultureInfo.InvariantCulture)+"f;\n\n";
		foreach( Vector3 position in positionList )
		{
			injectedString += "        positionList.Add( new Vector3(";
			injectedString += position.x.ToString(CultureInfo.InvariantCulture)+"f, "+position.y.ToString(CultureInfo.InvariantCulture)+"f, "+position.z.ToString(CultureInfo.InvariantCulture);
			injectedString += "f) );\n";
		}
		
		// Inject the code into the template
        template = template.Insert( startIndex+"// GOES HERE".Length, injectedString );

        // Write the file out to disk
        File.WriteAllText(Path.Combine( player.recordingFolder, "MovementPlayback"+gameObject.name+".cs" ), template);
    }
}
