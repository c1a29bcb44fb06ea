// Stand-in for the iTween tweening plugin: a small working replacement that takes an object to the
// hashed values ("x", "y", "z", "alpha") over "time" seconds after "delay", with linear easing, through
// a component it adds to the object. A new tween of the same kind on an object replaces the one running there.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    float elapsed;
    bool begun;
    Vector3 from;
    float fromAlpha;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
        {
            old.enabled = false;
            Destroy(old);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Get(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Get("delay", 0f), time = Get("time", 1f);
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = kind == "scale" ? transform.localScale : transform.position;
            fromAlpha = guiTexture ? guiTexture.color.a : 1f;
        }
        float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        if (kind == "fade")
        {
            Color c = guiTexture.color;
            c.a = fromAlpha + (Get("alpha", 0f) - fromAlpha) * t;
            guiTexture.color = c;
        }
        else
        {
            Vector3 to = Vector3.Lerp(from, new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z)), t);
            if (kind == "scale") transform.localScale = to; else transform.position = to;
        }
        if (t >= 1f) Destroy(this);
    }
}
