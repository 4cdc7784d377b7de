/*
 * Drives the guild join prompt, which shows one of three layouts in the same window: the "before"
 * recruit panel, the "after" joined panel, or the "worldInvite" panel for a team dungeon invite.
 * Most transforms are looked up once in CreateWindow, and the Refresh methods then only toggle and
 * relabel them. The apply button's label switches between "head" and "head2" by layout. When
 * recruiting is not allowed, the "btn_cd" countdown replaces the button, and RefreshRecruitTime
 * updates its text. Clicks on "applyBtn" go to m_onApplyClicked, which ClearDelegate drops.
 */
using System;
using UnityEngine;

public class HandleGuildJoinWindow : WindowRoot
{
    /// <summary>
    /// Set by the owner and invoked on each "applyBtn" click while it is not null.
    /// </summary>
    public System.Action m_onApplyClicked;

    //common
    private Transform m_name;
    private Transform m_recruitInfo;
    private Transform m_joinedInfo;
    private Transform m_zdl;
    private Transform m_before;
    private Transform m_after;
    private Transform m_cd;
    private Transform m_btncd_Head;
    private Transform m_note;
    private Transform m_btnApply;
    private Transform m_btnapply_Head;
    private Transform m_btnapply_Head2;
    private Transform m_titleLable;

    /// <summary>
    /// Set to 0 by RefreshRecruit and 1 by RefreshJoin; the world invite layout leaves it
    /// unchanged.
    /// </summary>
    private int m_windowState;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {
        // "before" and "after" are looked up first because several of the elements below are found
        // beneath them.
        m_before = GetTrans("before");
        m_after = GetTrans("after");
        m_name = GetTrans(m_before, "name");
        m_recruitInfo = GetTrans(m_before, "label");
        m_joinedInfo = GetTrans(m_after, "label");
        m_zdl = GetTrans(m_before, "zdl");
        m_cd = GetTrans("btn_cd");
        m_btncd_Head = GetTrans(m_cd, "head");
        m_note = GetTrans("note");
        m_btnApply = GetTrans("btn_apply");
        m_btnapply_Head = GetTrans(m_btnApply, "head");
        m_btnapply_Head2 = GetTrans(m_btnApply, "head2");
        m_titleLable = GetTrans(m_before, "title_label");
    }

    /// <summary>
    /// 请求面板时调用
    /// </summary>
    public void RefreshWindow()
    {
    }

    /// <summary>
    /// 收到申请宗门回包, 修改ui状态, 刷新推荐加入本宗门信息
    /// </summary>
    public void RefreshRecruit(string guildName, EnumText textID, int combatValue, bool canRecruit)
    {
        m_windowState = 0;
        SetActive(m_after, false);
        SetActive(m_before, true);
        SetActive(m_note, false);
        SetActive(GetTrans("worldInvite"), false);

        // The name line is the guild name between two fixed texts. It is built in the shared
        // CommonStringBuilder and read out before the next run starts with Append(..., true).
        CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild345), true);
        CommonStringBuilder.Append(guildName);
        CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild346));

        SetLabel(m_name, CommonStringBuilder.GetString());
        SetLabel(m_recruitInfo, TextData.GetText(textID));

        // A fresh run for the m_zdl label: ET_Guild347, ET_Guild336, the combat value, then
        // ET_Guild348.
        CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild347), true);

        CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild336));
        CommonStringBuilder.Append(combatValue);
        CommonStringBuilder.Append(TextData.GetText(EnumText.ET_Guild348));

        SetActive(m_zdl, true);
        SetActive(m_btnApply, true);
        SetActive(m_btnapply_Head, true);

        SetLabel(m_zdl, CommonStringBuilder.GetString());
        SetLabel(m_btnapply_Head, TextData.GetText(72010));
        // Runs after the apply button was shown above, so when recruiting is closed this hides the
        // button again and shows the countdown instead.
        SetCountDownUIAndBtn(canRecruit);
        SetLabel(GetTrans("before/guild_title"), TextData.GetText(72010));
    }


    public void RefreshTeamFubenWorldInvite(string activityName)
    {
        // Hides both the recruit and joined panels. The apply button stays visible with its "head"
        // label and no countdown, whatever the recruit state was.
        SetActive(m_after, false);
        SetActive(m_before, false);
        SetActive(m_btnApply, true);
        SetActive(GetTrans("worldInvite"), true); 

        Transform content = GetTrans("worldInvite_content");

        SetLabel(content, TextData.GetText(5158, activityName));

        SetActive(m_cd, false);
        SetActive(m_btnapply_Head, true);
        SetActive(m_btnapply_Head2, false);

        SetLabel(m_btnapply_Head, TextData.GetText(72011));
    }




    public void SetCountDownUIAndBtn(bool canRecruit)
    {
        if (canRecruit)
        {
            SetActive(m_cd, false);
            SetActive(m_btnApply, true);
            SetActive(m_btnapply_Head, true);
            SetActive(m_btnapply_Head2, false);
        }
        else
        {
            // With the apply button hidden, the countdown button takes its place; its text comes
            // from RefreshRecruitTime.
            SetActive(m_cd, true);
            SetActive(m_btnApply, false);
        }
    }

    /// <summary>
    /// 收到加入成功回包后调用
    /// </summary>
    public void RefreshJoin(int textID)
    {
        m_windowState = 1;
        SetActive(GetTrans("worldInvite"), false);
        SetActive(m_after, true);
        SetActive(m_before, false);
        SetActive(m_cd, false);
        SetActive(m_note, false);
        SetActive(m_btnApply, true);
        // The joined layout labels the apply button with "head2" instead of "head".
        SetActive(m_btnapply_Head, false);
        SetActive(m_btnapply_Head2, true);
        SetLabel(m_joinedInfo, TextData.GetText(textID));
    }

    public void RefreshRecruitTime(long time)
    {
        string str;
        // The label is the ET_Guild349 text followed by the remaining time as minutes and seconds,
        // each part prefixed with its own colour tag.
        str = TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.ET_Guild349), "[ff0e0e]" + TortaDorTools.GetTimeStrMinSec(time));
        SetLabel(m_btncd_Head, str);
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                return;
            case "applyBtn":
                OnApplyClicked();
                break;
        }
    }

    private void OnApplyClicked()
    {
        if (!NullUtil.IsNull(m_onApplyClicked))
            m_onApplyClicked();
    }

    public void ClearDelegate()
    {
        // Lets the owner detach its handler so that later apply clicks do nothing.
        m_onApplyClicked = null;
    }

}
