/*
 * Shows an invitation whose text ID, countdown length and accept callback callers set in the
 * static fields before opening. Each per-second update lowers and shows the count and closes the
 * window at zero; okbtn closes the window and then runs the callback, nobtn only closes it.
 */
using System;
using UnityEngine;

/// <summary>
/// Invitation with the text contentID and a countdown from closeSec: "okbtn" accepts
/// (m_SureCallBack), "nobtn" or the end of the countdown declines.
/// </summary>
public class HandleInviteWindow : WindowRoot
{
    public static int contentID;
    public static int closeSec;
    public static Action m_SureCallBack;

    int m_leftSeconds;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("content"), TextData.GetText(contentID));
            m_leftSeconds = closeSec;
            SetLabel(GetTrans("countdown"), m_leftSeconds);
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // With closeSec 3 the label shows 3 on open, then 2, 1 and 0, and the window closes on the
        // third tick; closeSec 0 shows -1 and closes on the first tick.
        SetLabel(GetTrans("countdown"), --m_leftSeconds);
        if (m_leftSeconds <= 0)
        {
            InitWindow(false, CLOSE_STATE);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "okbtn":
                // The callback is taken and cleared before closing, so one setting runs at most
                // once, and the window is already closed when it runs.
                Action cb = m_SureCallBack;
                m_SureCallBack = null;
                InitWindow(false, CLOSE_STATE);
                if (cb != null)
                {
                    cb();
                }
                break;
            case "nobtn":
                InitWindow(false, CLOSE_STATE);
                break;
        }
    }
}
