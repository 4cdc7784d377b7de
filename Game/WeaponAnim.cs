/*
 * Holds a weapon animation state with its time window scaled by TIME_RATIO.
 */
using UnityEngine;
using zenrelin;

public class WeaponAnim
{
    // state状态 （0 无 1 向左 2 向右 3 缩放 4 回复）
    public Vector2 m_time = Vector2.zero;
    public int m_state;
    public float m_SkillStartPlayTime;
    public WeaponAnim(ResSkillDisplayWeaponAnim weaponAnim)
    {
        m_time.x = weaponAnim.StartTime * Constants.TIME_RATIO;
        m_time.y = weaponAnim.EndTime * Constants.TIME_RATIO;

        // The state is copied unchanged from config.
        m_state = weaponAnim.State;
    }
}
