/*
 * Holds a scene-hide time window, scaled by TIME_RATIO, and a type from config.
 */
using UnityEngine;
using zenrelin;

public class SceneDisappear
{
    public Vector2 m_time = Vector2.zero;
    public int m_type;
    public float m_skillStartPlayTime;

    public SceneDisappear(ResSkillSceneDisappear sceneDisapper)
    {
        m_time.x = sceneDisapper.StartTime * Constants.TIME_RATIO;
        m_time.y = sceneDisapper.EndTime * Constants.TIME_RATIO;

        // A zero type leaves the default, which is also zero.
        if (sceneDisapper.Type != 0)
            m_type = sceneDisapper.Type;
    }
}
