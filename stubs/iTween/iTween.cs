// Stand-in for the iTween asset: RotateTo and MoveTo, driven by the frame loop in scaled time. A new
// tween of one kind on an object replaces the running one of that kind there.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    static readonly Dictionary<(GameObject, string), Func<float, bool>> running = new Dictionary<(GameObject, string), Func<float, bool>>();

    /// <summary>
    /// The arguments as key, value pairs; keys are read regardless of case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// To the "rotation" angles, or to the "x", "y" and "z" given, each axis the short way round.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform transform = target.transform;
        Vector3 from = transform.localEulerAngles;
        Vector3 to = args.ContainsKey("rotation") ? (Vector3)args["rotation"] : Target(from, args);
        to = from + new Vector3(ShortWay(from.x, to.x), ShortWay(from.y, to.y), ShortWay(from.z, to.z));
        Start(target, "rotate", args, from, to, value => transform.localEulerAngles = value);
    }

    /// <summary>
    /// To the "x", "y" and "z" given, in local position: every caller moves with "islocal" true.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform transform = target.transform;
        Start(target, "move", args, transform.localPosition, Target(transform.localPosition, args), value => transform.localPosition = value);
    }

    static Vector3 Target(Vector3 from, Hashtable args)
    {
        return new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    static float ShortWay(float from, float to)
    {
        float delta = (to - from) % 360f;
        if (delta > 180f)
        {
            delta -= 360f;
        }
        else if (delta < -180f)
        {
            delta += 360f;
        }
        return delta;
    }

    /// <summary>
    /// Linear from from to to over "time" seconds after "delay" seconds; it runs once.
    /// </summary>
    static void Start(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
    {
        float delay = Number(args, "delay", 0f);
        float time = Number(args, "time", 1f);
        float elapsed = 0f;
        Func<float, bool> tween = null;
        tween = deltaTime =>
        {
            Func<float, bool> current;
            if (!target || !running.TryGetValue((target, kind), out current) || current != tween)
            {
                return false;
            }
            if (!target.activeInHierarchy)
            {
                return true;
            }
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return true;
            }
            float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
            apply(t >= 1f ? to : Vector3.Lerp(from, to, t));
            if (t >= 1f)
            {
                running.Remove((target, kind));
                return false;
            }
            return true;
        };
        running[(target, kind)] = tween;
        Host.tweens.Add(tween);
    }
}
