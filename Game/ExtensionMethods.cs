using UnityEngine;

/// <summary>
/// Extension forms of the TortaDorUITools / TortaDorTools helpers.
/// </summary>
public static class ExtensionMethods
{
    public static Transform GetTrans(this Transform trans, string path)
    {
        return TortaDorUITools.GetTrans(trans, path);
    }

    public static T GetOrAddComponent<T>(this GameObject gb) where T : Component
    {
        return TortaDorTools.GetOrAddComponent<T>(gb);
    }
}
