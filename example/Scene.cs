// The host's scene building, shared by the example and the tests: just the objects a script finds.
using System;
using UnityEngine;

public static class Scene
{
    public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary> A box collider of size 1; with the main camera at the origin the screen centre
    /// (640, 400) looks at world (0, 0), and each world unit is 80 pixels. </summary>
    public static GameObject Box(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject g = Obj(name, x, y, z, tag);
        g.AddComponent<BoxCollider>();
        return g;
    }

    public static Camera MainCamera(GameObject g = null)
    {
        g = g ?? Obj("Main Camera", 0, 0, -10);
        g.tag = "MainCamera";
        return g.AddComponent<Camera>();
    }

    /// <summary> A GUI texture at a viewport position with a blank placeholder texture. </summary>
    public static GUITexture Tex(string name, float x, float y, float w, float h)
    {
        GUITexture t = Obj(name, x, y).AddComponent<GUITexture>();
        t.pixelInset = new Rect(0, 0, w, h);
        t.texture = new Texture2D((int)w, (int)h);
        return t;
    }

    // Fields a scene sets are in place before Awake, as Unity loads them.
    public static T Script<T>(GameObject g, Action<T> set = null) where T : MonoBehaviour
    {
        g.SetActive(false);
        T s = g.AddComponent<T>();
        set?.Invoke(s);
        g.SetActive(true);
        return s;
    }
}
