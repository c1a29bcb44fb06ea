using System;
using System.IO;
using Prime31;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install on an empty scene and plays the host's part: it builds
/// the objects the scripts find, then plays frames and input.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Host.NewScene();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Screen.width = 1280;
        Screen.height = 800;
        Input.mouseHeld = false;
        Application.loadedLevel = -1;
        optionScreen.soundbool = optionScreen.musicbool = PauseMenu.pausebool = false;
        GoogleIAB.bought.Clear();
        GoogleIAB.asked.Clear();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Frames(int n = 1, float seconds = 1f / 60f)
    {
        for (int i = 0; i < n; i++) Host.Frame(seconds);
    }

    protected static void Press(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseDown = Input.mouseHeld = true;
        Host.Frame();
    }

    protected static void Release(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Host.Frame();
    }

    protected static void Tap(float x, float y)
    {
        Press(x, y);
        Release(x, y);
    }
}
