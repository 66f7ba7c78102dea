/*
 * While the Player_PC found at Start has recording set, Update logs every press and release of
 * mouse buttons 0 and 1, stamped with level time, into stateList. On quit, if recording is still
 * set, it reads MouseButtonPlaybackTemplate.cs from player.recordingFolder and renames that class
 * text. It then inserts, after the "// GOES HERE" marker, C# statements that re-add each logged
 * event in order, and writes the result as MouseButtonPlayback.cs. Start must run first, because
 * both later callbacks read player.
 */
using UnityEngine;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

public class RecordMouseState : MonoBehaviour 
{
    /// <summary>
    /// Each entry is one edge event rather than a held state: isDown is true for a press and false
    /// for a release.
    /// </summary>
    public struct MouseButtonState
    {
        public int buttonNo;
        public bool isDown;
        /// <summary>
        /// Taken from Time.timeSinceLevelLoad, so times count from the current level's load rather
        /// than from application start.
        /// </summary>
        public float eventTime;
    };

    public float recordingInterval = 0.5f;
    public List<MouseButtonState>   stateList = new List<MouseButtonState>();

    public float nextRecording = 0;
    public Player_PC player;


    /// <summary>
    /// Update and OnApplicationQuit both read player, so they rely on this lookup having found a
    /// Player_PC in the scene.
    /// </summary>
    void Start()
    {
        nextRecording = recordingInterval;
        player = FindObjectOfType( typeof( Player_PC ) ) as Player_PC;
    }

    // Update is called once per frame
    void Update ()
    {
		// If it's NOT recording, skip recording
		if ( !player.recording )
		{
			return;
		}

        // The four checks are independent, so a press and release of one button in the same frame
        // add two entries, the press first, and both buttons can log in one frame.
        MouseButtonState    state;
        if ( Input.GetMouseButtonDown( 0 ) )
        {
            state = new MouseButtonState();
            state.buttonNo = 0;
            state.isDown = true;
            state.eventTime = Time.timeSinceLevelLoad;
            stateList.Add( state );
        }
        if ( Input.GetMouseButtonDown( 1 ) )
        {
            state = new MouseButtonState();
            state.buttonNo = 1;
            state.isDown = true;
            state.eventTime = Time.timeSinceLevelLoad;
            stateList.Add( state );
        }
        if ( Input.GetMouseButtonUp( 0 ) )
        {
            state = new MouseButtonState();
            state.buttonNo = 0;
            state.isDown = false;
            state.eventTime = Time.timeSinceLevelLoad;
            stateList.Add( state );
        }
        if ( Input.GetMouseButtonUp( 1 ) )
        {
            state = new MouseButtonState();
            state.buttonNo = 1;
            state.isDown = false;
            state.eventTime = Time.timeSinceLevelLoad;
            stateList.Add( state );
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
        // Copy the MouseButtonPlayback template
        string template = File.ReadAllText( Path.Combine( player.recordingFolder, "MouseButtonPlaybackTemplate.cs" ) );
        // Replace renames every occurrence, including the class declaration, so the written class
        // is named MouseButtonPlayback, the same as its output file name.
        template = template.Replace( "MouseButtonPlaybackTemplate", "MouseButtonPlayback" );
        
		// Only the first marker is used. The statements go right after its text; if the marker is
		// absent, IndexOf gives -1 and the insert offset becomes 11.
		int startIndex = template.IndexOf( "// GOES HERE" );
        // The leading newlines keep the first generated statement off the marker's comment line.
        string injectedString = "\n\n";
               
        // Each event becomes four statements that use the state and stateList names, so the
        // template must declare both at the marker. For example, a button 1 press at 2.5 s emits
        // "state.buttonNo = 1;", "state.isDown = true;", "state.eventTime = 2.5f;" and
        // "stateList.Add( state );".
        foreach ( MouseButtonState state in stateList )
        {
            injectedString += "        state.buttonNo = ";
            injectedString += state.buttonNo + ";\n";
            
            injectedString += "        state.isDown = ";
            if ( state.isDown )
            {
                injectedString += "true;\n";
            }
            else
            {
                injectedString += "false;\n";
            }

            injectedString += "        state.eventTime = ";
            // InvariantCulture keeps a dot as the decimal separator on any locale, so the text
            // parses as a C# literal; the f suffix makes it a float.
            injectedString += state.eventTime.ToString(CultureInfo.InvariantCulture) + "f;\n";

            injectedString += "        stateList.Add( state );\n";
        }
        

        // Inject the code into the template
        template = template.Insert( startIndex+"// GOES HERE".Length, injectedString );

        // Write the file out to disk
        File.WriteAllText(Path.Combine( player.recordingFolder, "MouseButtonPlayback.cs" ), template);
    }
}
