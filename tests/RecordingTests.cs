/*
 * Checks that a recorded run of level 1 writes three playback scripts from their templates. The
 * test copies the templates into a temporary folder, points Program.recordingFolder at it, plays
 * scripted input, then reads back each generated file. Generated checks a file's class line and
 * returns its text from the marker on, and Positions parses the Vector3 literals in it. The parsed
 * clicks, target samples and player path are compared with what the scene recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Job 19: a recorded run of the example's level 1 writes the three playback scripts from their templates.</summary>
public class RecordingTests
{
    const string Marker = "// GOES HERE";

    /// <summary>The generated file's text after its marker, once the template's name is gone from it.</summary>
    static string Generated(string folder, string file, string className)
    {
        string text = File.ReadAllText(Path.Combine(folder, file));
        Assert.Contains("public class " + className + " : MonoBehaviour", text);
        Assert.DoesNotContain("Template", text);
        // If the marker is missing, IndexOf returns -1 and Substring throws, failing the test.
        return text.Substring(text.IndexOf(Marker));
    }

    static Vector3[] Positions(string text)
    {
        // Each group takes the number text up to its float suffix 'f'.
        return Regex.Matches(text, @"new Vector3\(([^f]+)f, ([^f]+)f, ([^f]+)f\)")
            .Select(m => new Vector3(float.Parse(m.Groups[1].Value), float.Parse(m.Groups[2].Value), float.Parse(m.Groups[3].Value))).ToArray();
    }

    [Fact]
    public void RecordedRunWritesTheThreePlaybackScriptsAfterTheMarkers()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // The path climbs four folders from the test build output to the source folder.
        foreach (string template in new[] { "MouseButtonPlaybackTemplate.cs", "MovementPlaybackTemplate.cs", "RecordedPlayerMovementTemplate.cs" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, "../../../../src", template), Path.Combine(folder, template));
        // The field is static, so the finally block clears it to stop later tests writing here.
        Program.recordingFolder = folder;
        try
        {
            // an interval that the 0.02 s frames don't divide
            Run.Level(1);
            // The interval is set before the commands run so that the samples use it.
            Run.Named("slaTarget")[0].GetComponent<RecordMovement>().recordingInterval = 0.05f;
            Run.Commands("wait 0.1", "down 0", "wait 0.1", "up 0", "mouse 400 500", "wait 1", "down 1", "wait 0.1", "up 1", "wait 0.1", "quit");
        }
        finally { Program.recordingFolder = null; }

        string clicks = Generated(folder, "MouseButtonPlayback.cs", "MouseButtonPlayback");
        Match[] events = Regex.Matches(clicks, @"state.buttonNo = (\d);\s+state.isDown = (\w+);\s+state.eventTime = ([^f]+)f;").ToArray();
        Assert.Equal(new[] { "0 true", "0 false", "1 true", "1 false" }, events.Select(e => e.Groups[1] + " " + e.Groups[2]));
        float[] times = events.Select(e => float.Parse(e.Groups[3].Value)).ToArray();
        Assert.Equal(times.OrderBy(t => t), times);
        // The first press follows a 0.1 s wait; the upper bound allows for frame timing.
        Assert.InRange(times[0], 0.1f, 0.15f);
        // The check searches only the text after the first stateList.Add.
        Assert.Contains("nextPlayback = stateList[current].eventTime;", clicks.Substring(clicks.IndexOf("stateList.Add( state );")));

        string movement = Generated(folder, "MovementPlaybackslaTarget.cs", "MovementPlaybackslaTarget");
        Assert.StartsWith(Marker + "\n        interval = 0.05f;", movement);
        Assert.Equal(Run.Named("slaTarget")[0].GetComponent<RecordMovement>().positionList, Positions(movement));
        // one sample an interval over the 1.4 s run
        Assert.InRange(Positions(movement).Length, 27, 28);

        Vector3[] walked = Positions(Generated(folder, "RecordedPlayerMovement.cs", "RecordedPlayerMovement"));
        Assert.Equal(Run.Find<Player_PC>().recordingMovementList, walked);
        // The last sample's z must exceed the first's by more than one unit.
        Assert.True(walked.Last().z > walked.First().z + 1, "the player walked forward");
    }
}
