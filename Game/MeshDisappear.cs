/*
 * Holds a mesh-hide time window, scaled by TIME_RATIO, and a type from config.
 */
using UnityEngine;
using zenrelin;

public class MeshDisappear
{
    public Vector2 m_time = Vector2.zero;
    public int m_type;
    public float m_SkillStartPlayTime;

    public MeshDisappear(ResSkillMeshDisappear meshDisapper)
    {
        m_time.x = meshDisapper.StartTime * Constants.TIME_RATIO;
        m_time.y = meshDisapper.EndTime * Constants.TIME_RATIO;

        // A zero type leaves the default, which is also zero.
        if (meshDisapper.Type != 0)
            m_type = meshDisapper.Type;
    }
}
