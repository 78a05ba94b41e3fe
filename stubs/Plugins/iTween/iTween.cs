// Stand-in for the iTween tweening library: ScaleTo and Hash as Bounce uses them, run frame by frame on the engine.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Added to the target by ScaleTo; moves its localScale each Update and removes itself on arrival.
/// </summary>
public class iTween : MonoBehaviour
{
    private Vector3 _from;
    private Vector3 _to;
    private float _duration;
    private float _elapsed;
    private bool _spring;

    /// <summary>
    /// Pairs of key and value into a Hashtable.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for(int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// Scales x and y to "x" and "y" (a missing one keeps its scale) at "speed" units a second (over
    /// 1 second without it); "easetype" "spring" overshoots and settles, any other is linear. A new
    /// ScaleTo replaces one still running on the target.
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        var to = new Vector3(Read(args, "x", from.x), Read(args, "y", from.y), from.z);
        float dx = to.x - from.x, dy = to.y - from.y;
        float distance = (float)Math.Sqrt(dx * dx + dy * dy);
        float speed = Read(args, "speed", 0f);

        iTween tween = target.GetComponent<iTween>();
        if(tween == null || tween._elapsed >= tween._duration)
        {
            tween = target.AddComponent<iTween>();
        }
        tween._from = from;
        tween._to = to;
        tween._elapsed = 0f;
        tween._duration = speed > 0f ? distance / speed : 1f;
        tween._spring = string.Equals(args["easetype"] as string, "spring", StringComparison.OrdinalIgnoreCase);
    }

    private static float Read(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        float t = _duration > 0f ? Math.Min(1f, _elapsed / _duration) : 1f;
        // Spring: a damped swing past the target that ends exactly on it.
        float k = _spring ? 1f - (float)(Math.Pow(1f - t, 3) * Math.Cos(t * 2.5 * Math.PI)) : t;
        transform.localScale = new Vector3(_from.x + (_to.x - _from.x) * k, _from.y + (_to.y - _from.y) * k, _to.z);
        if(t >= 1f)
        {
            Destroy(this);
        }
    }
}
