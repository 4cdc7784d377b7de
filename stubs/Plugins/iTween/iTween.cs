// Stand-in for the iTween plug-in (not iTween): tweens jump at once to their end values.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 s = args.ContainsKey("scale") ? (Vector3)args["scale"] : target.transform.localScale;
        if (args.ContainsKey("x")) s.x = System.Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) s.y = System.Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) s.z = System.Convert.ToSingle(args["z"]);
        target.transform.localScale = s;
    }
}
