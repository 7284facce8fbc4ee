// A small replacement for iTween, the free tween script: only Hash and ValueTo, run on the stand-in
// engine's frames. Not the original script.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutCubic }

    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>After delay, sends onupdate with the eased value each frame, ends on to, then sends oncomplete.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    float Number(string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
    }

    void Update()
    {
        if (args == null) return;
        elapsed += Time.deltaTime;
        float delay = Number("delay"), time = Number("time"), from = Number("from"), to = Number("to");
        if (elapsed < delay) return;
        float t = time > 0 ? Mathf.Min(1f, (elapsed - delay) / time) : 1f;
        bool cubic = args.ContainsKey("easetype") && (EaseType)args["easetype"] == EaseType.easeInOutCubic;
        float eased = !cubic ? t : t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
        if (args.ContainsKey("onupdate")) gameObject.SendMessage((string)args["onupdate"], t >= 1f ? to : from + (to - from) * eased);
        if (t < 1f) return;
        Hashtable done = args;
        args = null;
        if (done.ContainsKey("oncomplete")) gameObject.SendMessage((string)done["oncomplete"]);
        Destroy(this);
    }
}
