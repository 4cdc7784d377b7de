using UnityEngine;

/// <summary>
/// Conversions between Unity vectors and the vectors of map files, tables and PVP messages.
/// </summary>
public static class Vector3Util
{
    public static UnityEngine.Vector3 Vector3(this tools.MapData.ReqVector3 v)
    {
        return new UnityEngine.Vector3(v.x, v.y, v.z);
    }

    public static UnityEngine.Vector3 Vector3(zenrelin.ResVector3 v)
    {
        return new UnityEngine.Vector3(v.x, v.y, v.z);
    }

    public static UnityEngine.Vector3 Position(tortador.Possition pos)
    {
        return new UnityEngine.Vector3(pos.x, pos.y, pos.z);
    }

    /// <summary>
    /// Position and facing of a transform for the PVP server.
    /// </summary>
    public static tortador.Possition PVPPosition(Transform trans)
    {
        tortador.Possition pos = new tortador.Possition();
        pos.x = trans.position.x;
        pos.y = trans.position.y;
        pos.z = trans.position.z;
        pos.dir = (int)trans.eulerAngles.y;
        return pos;
    }

    public static bool EqualsLa(UnityEngine.Vector3 a, UnityEngine.Vector3 b, float epsilon)
    {
        return Mathf.Abs(a.x - b.x) <= epsilon && Mathf.Abs(a.y - b.y) <= epsilon && Mathf.Abs(a.z - b.z) <= epsilon;
    }
}
