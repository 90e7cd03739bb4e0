// Small working replacement for iTween: moves or scales an object over game time, each frame.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, pingPong }

    Vector3 from, to;
    float time, elapsed;
    bool scale;
    LoopType loop;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Add(target, false, target.transform.position, position, time, LoopType.none);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Add(target, true, target.transform.localScale, scale, time, LoopType.none);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Add(target, true, target.transform.localScale, (Vector3)args["scale"], (float)args["time"], (LoopType)args["looptype"]);
    }

    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
        Add(target, true, scale, target.transform.localScale, time, LoopType.none);
    }

    static void Add(GameObject target, bool scale, Vector3 from, Vector3 to, float time, LoopType loop)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        tween.loop = loop;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = elapsed / time;
        if (loop == LoopType.pingPong)
        {
            k %= 2;
            if (k > 1) k = 2 - k;
        }
        else if (k >= 1)
        {
            k = 1;
            Destroy(this);
        }
        // Moves linearly in this stub, unlike iTween, whose default ease type is easeOutExpo.
        Vector3 value = from + (to - from) * k;
        if (scale) transform.localScale = value;
        else transform.position = value;
    }
}
