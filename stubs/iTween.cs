// Stand-in for the iTween tweening library, which no registry serves: written from the game's calls.
// A tween moves the axes it names ("x", "y", "z") from their values when its "delay" ends to its
// targets over "time" seconds, in linear steps, and ends exactly on the targets.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        easeInOutSine,
        easeInOutElastic
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Engine.StartCoroutine(target, Run(target.transform, 0, args));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Engine.StartCoroutine(target, Run(target.transform, 1, args));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Engine.StartCoroutine(target, Run(target.transform, 2, args));
    }

    /// <summary>
    /// Only delay, time and the axis keys are read. Easetype, oncomplete and the other keys that
    /// iTween honours are ignored here.
    /// </summary>
    private static IEnumerator Run(Transform target, int property, Hashtable args)
    {
        yield return new WaitForSeconds(Number(args, "delay", 0));
        Vector3 from = Read(target, property);
        float start = Time.time;
        float done = 0;
        while (done < 1)
        {
            yield return null;
            done = Math.Min(1, (Time.time - start) / Number(args, "time", 1));
            Vector3 now = Read(target, property);
            Vector3 value = new Vector3(Axis(args, "x", from.x, now.x, done), Axis(args, "y", from.y, now.y, done), Axis(args, "z", from.z, now.z, done));
            if (property == 0)
            {
                target.position = value;
            }
            else if (property == 1)
            {
                target.localScale = value;
            }
            else
            {
                target.eulerAngles = value;
            }
        }
    }

    private static Vector3 Read(Transform target, int property)
    {
        return property == 0 ? target.position : property == 1 ? target.localScale : target.eulerAngles;
    }

    private static float Number(Hashtable args, string key, float unset)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : unset;
    }

    private static float Axis(Hashtable args, string axis, float from, float now, float done)
    {
        if (!args.ContainsKey(axis))
        {
            return now;
        }
        float to = Number(args, axis, 0);
        return done < 1 ? from + (to - from) * done : to;
    }
}
