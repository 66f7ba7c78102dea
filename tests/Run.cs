using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example program as the README's start command does, and reads the scene.</summary>
static class Run
{
    /// <summary>Starts the example on the level, then runs the commands; returns what was printed.</summary>
    public static string Level(int level, params string[] commands)
    {
        Screen.SetResolution(800, 600, false);
        return During(() => Program.Start(level), commands);
    }

    /// <summary>Runs more commands in the running level; returns what was printed.</summary>
    public static string Commands(params string[] commands) { return During(() => { }, commands); }

    /// <summary>Runs the action, then the commands; returns what was printed.</summary>
    public static string During(Action start, params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            start();
            Program.Commands(new StringReader(string.Join("\n", commands)));
        }
        finally { Console.SetOut(console); }
        // a script that throws is caught and printed by the engine stand-in; here it fails the test
        if (output.ToString().Contains("Exception")) throw new Exception(output.ToString());
        return output.ToString();
    }

    public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

    public static Transform[] Named(string name)
    {
        return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).Where(t => t.name == name).ToArray();
    }

    public static int Count(string output, string line)
    {
        return output.Split('\n').Count(l => l.TrimEnd('\r') == line);
    }
}
