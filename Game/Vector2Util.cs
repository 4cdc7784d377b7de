using UnityEngine;

/// <summary>
/// Bounds of UI sizes.
/// </summary>
public static class Vector2Util
{
    public static Vector2 MaxBound(Vector2 a, Vector2 b)
    {
        return new Vector2(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
    }

    /// <summary>
    /// Sets result to the bound of both; false when b did not fit inside a.
    /// </summary>
    public static bool MaxBound(Vector2 a, Vector2 b, ref Vector2 result)
    {
        bool fits = b.x <= a.x && b.y <= a.y;
        result = MaxBound(a, b);
        return fits;
    }
}
