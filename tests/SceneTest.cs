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
    /// Runs the frames of the given seconds with the horizontal axis held at the given value.
    /// </summary>
    protected static void Hold(float axis, float seconds)
    {
        Input.SetAxis("Horizontal", axis);
        Engine.Run(seconds);
        Input.SetAxis("Horizontal", 0);
    }
}
