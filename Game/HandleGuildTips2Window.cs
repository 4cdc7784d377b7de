/*
 * Confirmation popup shown before applying to a guild. RefreshView fills the title, content and
 * combat value. The "btn2" button raises m_onApply without closing the window, while the close
 * button or background hides it. CreateWindow must run first so the label transforms exist.
 */
using System;
using UnityEngine; 

/// <summary>  
/// 公会申请提示界面
/// </summary>  
public class HandleGuildTips2Window : WindowRoot
{
    public System.Action m_onApply;

    private Transform m_title;
    private Transform m_content;
    private Transform m_combatValue;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        //获取到窗体自身  
        base.CreateWindow();

        SetUIElement();
    }

    private void SetUIElement()
    {
        // The title label sits under "title", and the button label under btn/btn2 is fixed to text
        // 100414 when the window is created.
        m_title = GetTrans(GetTrans("title"), "label");
       
        m_content = GetTrans("content");
        m_combatValue = GetTrans("combatvalue");

        Transform btnLabel = GetTrans(GetTrans(GetTrans("btn"), "btn2"), "label");
        SetLabel(btnLabel, TextData.GetText(100414));
    }

    public void RefreshView(string title, string content, string combatValue)
    {
        // The title is built as ET_Guild414, ET_Guild345, the passed title, then ET_Guild346, in
        // that order.
        string titleStr = TextData.GetText(EnumText.ET_Guild414) + TextData.GetText(EnumText.ET_Guild345) + title + TextData.GetText(EnumText.ET_Guild346);
        SetLabel(m_title, titleStr);
        SetLabel(m_content, content);
        SetLabel(m_combatValue, combatValue);
    }

    //界面逻辑
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string objName = gb.name;
        switch (objName)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                break;
            case "btn2":
                OnBtnClicked();
                break;
            default:
             break;
        }
    }

    /// <summary>
    /// Pressing this button does not close the window; closing is left to the subscriber.
    /// </summary>
    private void OnBtnClicked()
    {
        if (!NullUtil.IsNull(m_onApply))
        {
            m_onApply();
        }
    }

    public void ClearDelegate()
    {
        m_onApply = null;
    }
}
