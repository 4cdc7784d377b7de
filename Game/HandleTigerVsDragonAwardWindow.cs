/*
 * Shows the single reward item from the last tiger-vs-dragon battle result held by
 * CTigerVsDragonSys, and closes on any of three buttons. Static captions are set once in
 * CreateWindow, while the item icon, name, tooltip and count are read again on every open. On
 * closing, it hands off to the season-end window when CTigerVsDragonSys still holds season-end
 * data, so this reward window comes before that summary.
 */
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// 挑战虎龙战斗结果窗口
/// </summary>
public class HandleTigerVsDragonAwardWindow : WindowRoot
{
    /// <summary>
    /// 初始化窗口
    /// </summary>
    /// <param name="open"></param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel(GetTrans("txt_title1"), TextData.GetText(193574));
        SetLabel(GetTrans("txt_title2"), TextData.GetText(193575));
        SetLabel(GetTrans("awardDesc"), TextData.GetText(193576));
        SetLabel(GetTrans("btn_go"), TextData.GetText(193577));
    }

    /// <summary>
    /// 处理窗口关闭
    /// </summary>    
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false)) 
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        switch (widgetName)
        {
            case "btn_go":
            case "btn_bg":
            case "btn_close":
                HandleCloseWindow();
                break;
        }
    }

    /// <summary>
    /// 初始化窗口详细信息
    /// </summary>
    private void InitWindowDetail()
    {
        ResItem resItem = CTigerVsDragonSys.Instance.m_BattleResult.m_reward.m_resItem;
        LoadIcon(GetTrans("itemIcon"), resItem.icon);
        SetLabel(GetTrans("itemName"), resItem.name);
        InitToolShowItem(GetTrans("itemIcon"), resItem);
        // The count label appears only for two or more; a reward of 1 (or 0) shows just the icon
        // and name.
        if (CTigerVsDragonSys.Instance.m_BattleResult.m_reward.m_own > 1)
        {
            SetActive(GetTrans("itemNum"), true);
            SetLabel(GetTrans("itemNum"), CTigerVsDragonSys.Instance.m_BattleResult.m_reward.m_own);
        }
        else
        {
            SetActive(GetTrans("itemNum"), false);
        }
    }

    private void HandleCloseWindow()
    {
        // Closes this window before choosing what comes next; the season-end window sets
        // m_eventEndData to null when it is dismissed, so this hand-off happens once for each set
        // of end data.
        InitWindow(false);
        if (CTigerVsDragonSys.Instance.m_eventEndData != null) // 如果当前有赛季结束奖励  让赛季结束窗口显示
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tiger_vs_dragon_end_ui_window, RessType.RT_FightWindow);
        }
    }
}
