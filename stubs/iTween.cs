// Small working replacement for the iTween add-on (not iTween itself): MoveTo, ScaleTo and RotateBy
// move their value frame by frame and send onComplete when a tween ends; Stop ends them.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInExpo,
        easeInOutQuart
    }

    private string kind;
    private Hashtable args;
    private Vector3 from;
    private Vector3 to;
    private float elapsed;
    private float duration;
    private bool begun;

    /// <summary>
    /// Pairs of name and value; the names ignore case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd trailing argument is dropped here, unlike iTween, whose Hash logs an error and
        // returns null for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "MoveTo", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "ScaleTo", args);
    }

    /// <summary>
    /// Turns by the amounts given, in degrees.
    /// </summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, "RotateBy", args);
    }

    /// <summary>
    /// Ends every tween on the object, with no callback.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>().ToList())
            Destroy(tween);
    }

    private static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
            Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0);
        if (elapsed < delay)
            return;
        if (!begun)
            Begin();
        float t = duration <= 0 ? 1 : (elapsed - delay) / duration;
        var loop = args["looptype"] as string;
        if (loop == "loop")
            t -= (float)Math.Floor(t);
        else if (loop == "pingpong")
            t = 1 - Math.Abs(t % 2 - 1);
        else if (t >= 1)
        {
            Apply(1);
            Destroy(this);
            var method = args["oncomplete"] as string;
            if (method != null)
                Engine.Send(args["oncompletetarget"] as GameObject ?? gameObject, method, null);
            return;
        }
        Apply(Ease(t));
    }

    private void Begin()
    {
        begun = true;
        from = Current();
        to = from;
        if (kind == "ScaleTo" && args["scale"] is Vector3 scale)
            to = scale;
        var amount = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
        // The amounts are added as degrees, unlike iTween's RotateBy, which treats them as full
        // turns and multiplies them by 360.
        if (kind == "RotateBy")
            to = from + amount;
        else
        {
            to.x = args.Contains("x") ? amount.x : to.x;
            to.y = args.Contains("y") ? amount.y : to.y;
            to.z = args.Contains("z") ? amount.z : to.z;
        }
        var d = to - from;
        float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        duration = args.Contains("speed") ? distance / Number("speed", 1) : Number("time", 1);
    }

    private Vector3 Current()
    {
        if (kind == "ScaleTo")
            return transform.localScale;
        if (kind == "RotateBy")
            return transform.localEulerAngles;
        return args["islocal"] is true ? transform.localPosition : transform.position;
    }

    private void Apply(float t)
    {
        var value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        if (kind == "ScaleTo")
            transform.localScale = value;
        else if (kind == "RotateBy")
            transform.localEulerAngles = value;
        else if (args["islocal"] is true)
            transform.localPosition = value;
        else
            transform.position = value;
    }

    private float Ease(float t)
    {
        var ease = args["easetype"];
        // With no easetype this eases linearly, unlike iTween, whose default is easeOutExpo.
        var type = ease is EaseType given ? given : ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name) : EaseType.linear;
        if (type == EaseType.easeInExpo)
            return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
        if (type == EaseType.easeInOutQuart)
            return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4);
        return t;
    }

    private float Number(string key, float absent)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : absent;
    }

    public override string ToString()
    {
        return "iTween " + kind;
    }
}
