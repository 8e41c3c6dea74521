using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is global: tests run one at a time, each with its own preferences file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Kept so Dispose can put the real console back after the test swaps in its own writer.
    /// </summary>
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string prefsFile = Path.GetTempFileName();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        // Time scale, volume and touches are global, so a previous test may have left them
        // changed.
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Engine.touches.Clear();
        // Load with a builder replaces this, so each test starts again from the example's scenes.
        Engine.SceneBuilder = Scenes.Build;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    // Lays out a scene of the example's, or one built by the test, and runs its first frame.
    protected static void Load(string scene, Action build = null)
    {
        // The builder ignores the scene name and stays in place for every later Load in this test.
        if (build != null) Engine.SceneBuilder = _ => build();
        Program.Load(scene);
    }

    protected static void Run(float seconds)
    {
        // Frames are counted by rounding, so 0.5 s at a 0.02 s step runs exactly 25 frames.
        for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) Engine.Frame();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static GameManager Game => GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    protected static Transform Player => GameObject.Find("Player").transform;
    protected static GameObject[] Debris => GameObject.FindGameObjectsWithTag("Debris");
    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // Puts an object into the player's holder (or anywhere) and lets physics see it.
    protected static void Move(GameObject thing, Vector2 to)
    {
        thing.transform.position = to;
        Engine.Frame();
    }
}
