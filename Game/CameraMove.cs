/*
 * Holds a camera move window scaled by TIME_RATIO and a distance lerp from config.
 */
using UnityEngine;
using zenrelin;

public class CameraMove
{
    public Vector2 m_time = Vector2.zero;
    public float m_distanceLerp;
    public float m_SkillStartPlayTime;
    public bool m_hasMove;
    public CameraMove(ResSkillDisplayCameraMove cameraMove)
    {
        m_time.x = cameraMove.StartTime * Constants.TIME_RATIO;
        m_time.y = cameraMove.EndTime * Constants.TIME_RATIO;
        // Range is scaled by VALUE_RATIO.
        m_distanceLerp = cameraMove.Range * Constants.VALUE_RATIO;
    }

}
