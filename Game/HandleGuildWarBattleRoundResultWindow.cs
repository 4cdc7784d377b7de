/*
 * Shows a victory or defeat popup for one guild-war round, using the same static-field contract,
 * OK lockout and one-second countdown as the final result window, but with a 3-second default and
 * only the content text, without scores.
 */
using UnityEngine;
using System;

public class HandleGuildWarBattleRoundResultWindow : WindowRoot
{
    Transform m_okBtnTitleTrans;
    Transform m_contentTrans;
    public static string m_contentStr = "";
    /// <summary>
    /// Callers set these before opening; with the default of 3, the label shows 3, 2, 1, 0 and the
    /// window closes on the fourth tick, about 4 s after opening.
    /// </summary>
    public static int m_closeSec = 3;
    public static int m_delayCloseSec = 0;
    public static System.Action m_okFunc = null;

    int m_curSec = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open , state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            CancelInvoke();
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_contentTrans = GetTrans("win_desc");
        m_okBtnTitleTrans = GetTrans(GetTrans("btn_ok"), "label");
    }

    void InitWindowDetail(int state)
    {
        CancelInvoke();
        m_curSec = m_closeSec;
        InvokeRepeating("WaitTimer", 1, 1);

        SetLabel(m_okBtnTitleTrans, TextData.GetText(400177) + m_curSec + ")");
        SetLabel(m_contentTrans, m_contentStr);

        if(state == 0)
        {
            SetActive(GetTrans("victory"), true);
            SetActive(GetTrans("defeat"), false);
        }
        else
        {
            SetActive(GetTrans("victory"), false);
            SetActive(GetTrans("defeat"), true);
        }
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strTrimName = gb.name;
        switch (strTrimName)
        {
            case "btn_ok":
                {
                    // OK is ignored while m_delayCloseSec is above zero; otherwise the callback
                    // runs once and the window closes.
                    if (m_delayCloseSec <= 0)
                    {
                        if (m_okFunc != null)
                        {
                            m_okFunc();
                            m_okFunc = null;
                        }
                        InitWindow(false);
                   }
                }
                break;
        }
    }

    void WaitTimer()
    {
        // Each tick lowers the lockout; once the countdown passes zero, closing cancels the timer
        // before the callback runs and is cleared.
        m_curSec--;

        if(m_delayCloseSec > 0)
        {
            m_delayCloseSec--;
        }

        if (m_curSec >= 0)
        {
            SetLabel(m_okBtnTitleTrans, TextData.GetText(400177) + m_curSec + ")");
        }
        else
        {
            InitWindow(false);
            if (m_okFunc != null)
            {
                m_okFunc();
            }
            m_okFunc = null;
        }
    }
}
