// Stand-in for the iTween tweening plug-in: MoveTo, ScaleTo, RotateTo, FadeTo and FadeFrom with time, delay and easetype.
// A tween is a component on its target that moves the named values from where they are to the target over its time,
// after its delay, on scaled time; a time of 0 (with no delay) applies at once. Fading sets the alpha of the
// GUITextures and GUITexts on the object and its children.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    float time, delay, elapsed;
    bool begun;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "move", Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "rotate", Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", Hash("x", args["alpha"], "time", args["time"], "delay", args["delay"], "easetype", args["easetype"])); }

    // Sets the alpha to "a" now and fades back to the alpha it had.
    public static void FadeFrom(GameObject target, Hashtable args)
    {
        float alpha = Current(target, "fade").x;
        Apply(target, "fade", new Vector3(Number(args, "a", 0), 0, 0));
        Launch(target, "fade", Hash("x", alpha, "time", args["time"], "delay", args["delay"], "easetype", args["easetype"]));
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        float time = Number(args, "time", 1), delay = Number(args, "delay", 0);
        if (time <= 0 && delay <= 0)
        {
            Apply(target, kind, Target(Current(target, kind), args));
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = time;
        tween.delay = delay;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Current(gameObject, kind);
            to = Target(from, args);
        }
        float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time), e = Ease(args["easetype"] as string, t);
        Vector3 step = to - from;
        if (kind == "rotate") step = new Vector3(Mathf.LerpAngle(0, step.x, 1), Mathf.LerpAngle(0, step.y, 1), Mathf.LerpAngle(0, step.z, 1));
        Apply(gameObject, kind, from + step * e);
        if (t >= 1) Destroy(this);
    }

    static float Ease(string type, float t)
    {
        switch (type)
        {
            case "linear": return t;
            case "spring": return 1 - (1 - t) * (1 - t) * (float)Math.Cos(t * 4.5f * Mathf.PI);
            default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);  // easeOutExpo, iTween's default
        }
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
    }

    // Only the axes that the hash names move.
    static Vector3 Target(Vector3 current, Hashtable args)
    {
        return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
    }

    static Vector3 Current(GameObject target, string kind)
    {
        switch (kind)
        {
            case "move": return target.transform.position;
            case "scale": return target.transform.localScale;
            case "rotate": return target.transform.eulerAngles;
        }
        foreach (GUITexture texture in target.GetComponentsInChildren<GUITexture>()) return new Vector3(texture.color.a, 0, 0);
        foreach (GUIText text in target.GetComponentsInChildren<GUIText>()) return new Vector3(text.color.a, 0, 0);
        return new Vector3(1, 0, 0);
    }

    static void Apply(GameObject target, string kind, Vector3 value)
    {
        if (kind == "move") target.transform.position = value;
        else if (kind == "scale") target.transform.localScale = value;
        else if (kind == "rotate") target.transform.eulerAngles = value;
        else
        {
            foreach (GUITexture texture in target.GetComponentsInChildren<GUITexture>()) texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value.x);
            foreach (GUIText text in target.GetComponentsInChildren<GUIText>()) text.color = new Color(text.color.r, text.color.g, text.color.b, value.x);
        }
    }
}
