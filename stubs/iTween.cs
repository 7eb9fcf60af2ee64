// Stand-in for the iTween tweening library, which can't be had here: MoveTo, ScaleTo and RotateTo
// really move, scale and turn the object over "Time" seconds after "delay", on the axes given, with
// linear easing for every easeType. A tween is a behaviour on its object, so it advances only while
// the object is active; a new tween of the same kind replaces the old one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private string kind;
    private Hashtable args;
    private float elapsed;
    private bool running;
    private Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    private static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>().Where(t => t.kind == kind)) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    private float Number(string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;

    private Vector3 Value
    {
        get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
        set
        {
            if (kind == "move") transform.position = value;
            else if (kind == "scale") transform.localScale = value;
            else transform.eulerAngles = value;
        }
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay"), time = Number("Time");
        if (elapsed < delay) return;
        if (!running)
        {
            running = true;
            from = Value;
            to = new Vector3(args.ContainsKey("x") ? Number("x") : from.x, args.ContainsKey("y") ? Number("y") : from.y, args.ContainsKey("z") ? Number("z") : from.z);
        }
        float done = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
        Value = done >= 1f ? to : from + (to - from) * done;
        if (done < 1f) return;
        if ((string)args["loopType"] == "loop") elapsed = delay;
        else Destroy(this);
    }
}
