// Stand-in for the Bezier curve helper script (not the original): a cubic curve through four control points.
using UnityEngine;

public class Bezier
{
    Vector3 p0, p1, p2, p3;

    public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3) { p0 = v0; p1 = v1; p2 = v2; p3 = v3; }

    public Vector3 GetPointAtTime(float t)
    {
        float u = 1f - t;
        return u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
    }
}
