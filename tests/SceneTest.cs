// Test helpers: each test builds and loads the scene through the start, with a PlayerPrefs file of
// its own, and reads what the game printed. The tests share the one scene, so they run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    protected readonly string prefsFile = Path.GetTempFileName();

    protected SceneTest()
    {
        Console.SetOut(output);
        PlayerPrefs.path = prefsFile;
        Scene.Build();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    protected string Printed => output.ToString();

    protected static GameObject Get(string name) => Scene.Objects[name];

    protected static Vector3 Position(string name) => Get(name).transform.position;

    /// <summary>
    /// Puts the landed Character at x, past the triggers before it.
    /// </summary>
    protected static void Place(float x)
    {
        Engine.Run(1);
        Get("Character").transform.position = new Vector3(x, Position("Character").y);
    }

    protected void AssertPrintedInOrder(params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            at = Printed.IndexOf(line, at);
            Assert.True(at >= 0, line + " is not printed in its place");
        }
    }

    /// <summary>
    /// Runs the frames of the given seconds with the horizontal axis held at the given value.
    /// </summary>
    protected static void Hold(float axis, float seconds)
    {
        Input.SetAxis("Horizontal", axis);
        Engine.Run(seconds);
        Input.SetAxis("Horizontal", 0);
    }
}
