using UnityEngine;

/// <summary>
/// Message box. Callers set the static fields and open error_ui_window; the state picks the buttons
/// as HandleSecErrorWindow does: ErrorWarningConfirm.Null, 106 (kicked off) and
/// the forced update 109 (110 in Arabic) show only "okbtn"; 107, the update's status line, shows
/// none and goes a second later; any other state shows "okbtn" and "nobtn". Each button closes
/// the box, then calls its callback. With m_countdown set, the count is shown in "countdown" and
/// at 0 m_CountDownCB runs and the box closes. The fields are cleared when the box closes.
/// </summary>
public class HandleErrorWindow : WindowRoot
{
    public delegate void CallBack(object p1, object p2);

    public enum State
    {
        DecomposeState = 100,
    }

    public enum ErrorState
    {
        QiangDuo = 101,
    }

    public static string m_titleStr = "";
    public static string m_contentStr = "";
    public static int m_contentID;
    public static int m_yesTextID;
    public static int m_noTextID;
    public static int m_countdown;
    public static int m_itemID;
    public static int m_conditionID;
    public static bool m_canClickCollider;
    public static bool m_isOpen;
    public static CallBack m_okCallBack;
    public static CallBack m_noCallBack;
    public static CallBack m_CountDownCB;

    int m_state;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        m_isOpen = open;
        if (open)
        {
            InitWindowDetail(state);
        }
    }

    void InitWindowDetail(int state)
    {
        m_state = state;
        SetLabel(GetTrans("title"), m_titleStr);
        SetLabel(GetTrans("content"), m_contentID != 0 ? TextData.GetText(m_contentID) : m_contentStr);
        SetActive(GetTrans("okbtn"), state != 107);
        SetActive(GetTrans("nobtn"), state != (int)ErrorWarningConfirm.Null && state != 106 && state != 107 && state != 109 && state != 110);
        if (m_yesTextID != 0)
        {
            SetLabel(GetTrans(GetTrans("okbtn"), "label"), TextData.GetText(m_yesTextID));
        }
        if (m_noTextID != 0)
        {
            SetLabel(GetTrans(GetTrans("nobtn"), "label"), TextData.GetText(m_noTextID));
        }
        SetClickable(GetTrans("bg_blk"), m_canClickCollider);
        SetActive(GetTrans("countdown"), m_countdown > 0);
        SetLabel(GetTrans("countdown"), m_countdown);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_state == 107)
        {
            Close(null);
            return;
        }
        if (m_countdown <= 0)
        {
            return;
        }
        m_countdown--;
        SetLabel(GetTrans("countdown"), m_countdown);
        if (m_countdown == 0)
        {
            Close(m_CountDownCB);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "okbtn":
                Close(m_okCallBack);
                break;
            case "nobtn":
                Close(m_noCallBack);
                break;
            case "bg_blk":
                if (m_canClickCollider)
                {
                    Close(m_noCallBack);
                }
                break;
        }
    }

    /// <summary>
    /// Clears the fields before the callback runs, so the callback may open the box again.
    /// </summary>
    void Close(CallBack cb)
    {
        m_titleStr = "";
        m_contentStr = "";
        m_contentID = 0;
        m_yesTextID = 0;
        m_noTextID = 0;
        m_countdown = 0;
        m_itemID = 0;
        m_conditionID = 0;
        m_canClickCollider = false;
        m_okCallBack = null;
        m_noCallBack = null;
        m_CountDownCB = null;
        InitWindow(false, CLOSE_STATE);
        if (cb != null)
        {
            cb(null, null);
        }
    }
}
