// Stand-in for the iTween animation plug-in. It is not iTween's code: nothing is animated; MoveTo and
// RotateTo put the end values on the transform at once (a fade has nothing to draw), and after
// "delay" and "time" the "oncomplete" message goes to "oncompletetarget". Keys ignore case.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Number(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 p = target.transform.position;
        target.transform.position = new Vector3(Number(args, "x", p.x), Number(args, "y", p.y), Number(args, "z", p.z));
        Complete(target, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 e = target.transform.eulerAngles;
        target.transform.eulerAngles = new Vector3(Number(args, "x", e.x), Number(args, "y", e.y), Number(args, "z", e.z));
        Complete(target, args);
    }

    public static void FadeTo(GameObject target, Hashtable args) { Complete(target, args); }

    static void Complete(GameObject target, Hashtable args)
    {
        if (!args.ContainsKey("oncomplete")) return;
        GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
        string message = (string)args["oncomplete"];
        World.Schedule(Number(args, "delay", 0) + Number(args, "time", 1), () => { if (receiver != null) receiver.SendMessage(message); });
    }
}
