// Stand-in for iTween, the tweening library: a small working replacement with only the calls that the
// game makes. Each tween is an iTween component on its target that the frame loop advances while the
// target is active; keys: x, y, z, time, easetype (linear), looptype (pingPong), islocal, oncomplete
// and oncompletetarget.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float elapsed;
    bool begun, stopped;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList())
        {
            tween.Halt();
        }
    }

    /// <summary>A new tween of one kind replaces the one running on the object.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween tween in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
        {
            tween.Halt();
        }
        iTween added = target.AddComponent<iTween>();
        added.kind = kind;
        added.args = args;
    }

    void Halt()
    {
        stopped = true;
        Destroy(this);
    }

    Vector3 Value
    {
        get
        {
            switch (kind)
            {
                case "move": return Equals(args["islocal"], true) ? transform.localPosition : transform.position;
                case "scale": return transform.localScale;
                default: return transform.eulerAngles;
            }
        }
        set
        {
            switch (kind)
            {
                case "move":
                    if (Equals(args["islocal"], true)) transform.localPosition = value;
                    else transform.position = value;
                    break;
                case "scale": transform.localScale = value; break;
                default: transform.eulerAngles = value; break;
            }
        }
    }

    /// <summary>Axes not given keep their value.</summary>
    static float Axis(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    void Update()
    {
        if (stopped)
        {
            return;
        }
        if (!begun)
        {
            begun = true;
            from = Value;
            to = new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z));
        }
        elapsed += Time.deltaTime;
        float time = Axis(args, "time", 1f);
        float t = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
        Value = from + (to - from) * t;
        if (t < 1)
        {
            return;
        }
        if (Equals(args["looptype"], LoopType.pingPong))
        {
            (from, to) = (to, from);
            elapsed = 0;
            return;
        }
        Halt();
        if (args["oncomplete"] is string method)
        {
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
        }
    }
}
