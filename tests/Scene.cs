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

    protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary> A box collider of size 1; with the main camera at the origin the screen centre
    /// (640, 400) looks at world (0, 0), and each world unit is 80 pixels. </summary>
    protected static GameObject Box(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject g = Obj(name, x, y, z, tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    protected static Camera MainCamera(GameObject g = null)
    {
        g = g ?? Obj("Main Camera", 0, 0, -10);
        g.tag = "MainCamera";
        return g.AddComponent<Camera>();
    }

    /// <summary> A GUI texture at a viewport position with a blank placeholder texture. </summary>
    protected static GUITexture Tex(string name, float x, float y, float w, float h)
    {
        GUITexture t = Obj(name, x, y).AddComponent<GUITexture>();
        t.pixelInset = new Rect(0, 0, w, h);
        t.texture = new Texture2D((int)w, (int)h);
        return t;
    }

    /// <summary> Adds a script with the fields a scene sets before Awake, as Unity loads them. </summary>
    protected static T Script<T>(GameObject g, Action<T> set = null) where T : MonoBehaviour
    {
        g.SetActive(false);
        T s = g.AddComponent<T>();
        set?.Invoke(s);
        g.SetActive(true);
        return s;
    }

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
