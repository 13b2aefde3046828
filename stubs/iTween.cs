// Stand-in for iTween: MoveTo, ShakePosition and Stop, run per frame as a component on the object.
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine }

    public enum LoopType { none, loop, pingPong }

    bool shake;
    Vector3 from, to;
    float time, elapsed;
    EaseType easeType;
    LoopType loopType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    // Moves to "position" over "time"; pingPong moves there and back forever.
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false, (Vector3)args["position"]);

    // Shakes around the object's place by up to "x" and "y", dying down over "time".
    public static void ShakePosition(GameObject target, Hashtable args) =>
        Launch(target, args, true, new Vector3(args["x"] as float? ?? 0, args["y"] as float? ?? 0, args["z"] as float? ?? 0));

    public static void Stop(GameObject target)
    {
        foreach (var running in target.components.OfType<iTween>().ToList())
            Destroy(running);
    }

    static void Launch(GameObject target, Hashtable args, bool shake, Vector3 amount)
    {
        var it = target.AddComponent<iTween>();
        it.shake = shake;
        it.from = target.transform.position;
        it.to = amount;
        // A missing "time" throws in this stub, while iTween falls back to its default of one
        // second.
        it.time = (float)args["time"];
        // A missing "easeType" gives linear here, while iTween's default ease is easeOutExpo.
        it.easeType = args["easeType"] as EaseType? ?? EaseType.linear;
        it.loopType = args["loopType"] as LoopType? ?? LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = Math.Min(1, elapsed / time);
        if (shake)
            transform.position = from + new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f)) * (1 - k);
        else
            transform.position = from + (to - from) * Easing.Evaluate(easeType == EaseType.linear ? Ease.Linear : Ease.OutSine, k);
        if (k < 1)
            return;
        elapsed = 0;
        if (loopType == LoopType.none)
            Destroy(this);
        else if (loopType == LoopType.pingPong && !shake)
            (from, to) = (to, from);
    }
}
