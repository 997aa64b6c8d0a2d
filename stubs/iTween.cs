// Stand-in for the iTween plug-in (not here). No frames run, so each tween puts the object in its
// end state at once and then sends "oncomplete" to "oncompletetarget" (the object itself when none
// is given). Keys are read in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (args.ContainsKey("isLocal") && (bool)args["isLocal"])
        {
            target.transform.localPosition = Values(target.transform.localPosition, args);
        }
        else
        {
            target.transform.position = Values(target.transform.position, args);
        }
        Complete(target, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        target.transform.localEulerAngles = Values(target.transform.localEulerAngles, args);
        Complete(target, args);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Vector3 angles = target.transform.localEulerAngles;
        Vector3 amount = Values(new Vector3(0, 0, 0), args);
        target.transform.localEulerAngles = new Vector3(angles.x + amount.x, angles.y + amount.y, angles.z + amount.z);
        Complete(target, args);
    }

    /// <summary>
    /// Grows from the given scale back to the object's own, so at the end it keeps its own scale.
    /// </summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Complete(target, args);
    }

    static Vector3 Values(Vector3 current, Hashtable args)
    {
        return new Vector3(Value(args, "x", current.x), Value(args, "y", current.y), Value(args, "z", current.z));
    }

    static float Value(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    static void Complete(GameObject target, Hashtable args)
    {
        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
            receiver.SendMessage((string)args["oncomplete"]);
        }
    }
}
