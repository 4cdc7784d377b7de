/*
 * Shows a short tip whose text and position callers place in the static fields before opening.
 * Each per-second update counts down from SHOW_SECONDS, and the window closes itself when the
 * count reaches zero.
 */
using UnityEngine;

/// <summary>
/// Floating tip with m_contentStr, at m_adjustPos; it closes itself after SHOW_SECONDS.
/// </summary>
public class HandleErrTipsWindow : WindowRoot
{
    const int SHOW_SECONDS = 2;

    public static string m_contentStr = "";
    public static Vector2 m_adjustPos = Vector2.zero;

    int m_leftSeconds;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("label"), m_contentStr);
            GetTrans("label").localPosition = new Vector3(m_adjustPos.x, m_adjustPos.y, 0);
            // Only the position is reset, so the next tip starts at the origin unless moved again;
            // the text stays until a caller replaces it.
            m_adjustPos = Vector2.zero;
            m_leftSeconds = SHOW_SECONDS;
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (--m_leftSeconds <= 0)
        {
            InitWindow(false, CLOSE_STATE);
        }
    }
}
