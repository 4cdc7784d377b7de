/*
 * Lets the player choose a reward multiple and reports the choice through a static callback.
 * Opening the window sizes a position-to-amount table by the VIP level's multiple cap, then shows
 * either the stepper or a VIP requirement hint. The down and up buttons move the position within 1
 * to the cap and refresh two labels. OK closes the window, then passes the position and its amount
 * to m_okCallBack.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 一键组队窗口
/// </summary>
public class HandleTeamTipsWindow : WindowRoot
{
    /// <summary>
    /// Maps each position from 1 to item_num to its displayed amount; position 1 always maps to 0.
    /// </summary>
    private Dictionary<int, int> m_list = new Dictionary<int, int>();
    /// <summary>
    /// One-based current selection, reset to 1 on every open.
    /// </summary>
    private int m_curPos = 1;
    public static CallBack m_okCallBack;
    private int item_num;
    /// <summary>
    /// 初始化窗口
    /// </summary>
    /// <param name="open">是否打开</param>
    public override void InitWindow(bool open = true,int state = 0)
    {
        // The camera is set up before base init, whether opening or closing.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    private int GetMaxMultiple()
    {
        int vipLevel = VipSys.Instance.GetVipLv();
        zenrelin.VIP vip = VipSys.Instance.GetVipByLv(vipLevel);
        // With no VIP entry for the level, the cap falls back to 1, so only position 1 exists.
        if (vip == null)
            return 1;
        return vip.huanjingtimes;
    }
    private void InitWindowDetail()
    {
        m_curPos = 1;
        item_num = GetMaxMultiple();
        // The table is rebuilt only when its size no longer matches the current cap, such as after
        // a VIP level change.
        if (NullUtil.IsNull(m_list) || m_list.Count <= 0 || m_list.Count != item_num)
        {
            if (NullUtil.IsNull(m_list))
            {
                m_list = new Dictionary<int, int>();
            }
            m_list.Clear();
            m_list.Add(1,0);
            // Positions from 2 up read consecutive constant ids: with a cap of 3, position 2 reads
            // 250007 and position 3 reads 250008.
            int index = 250007;
            for (int i = 2; i <= item_num; i++)
            {
                m_list.Add(i, (int)ConstantsData.GetValue(index));
                index++;
            }
        }
        
        // Below the VIP level in constant 250006, the stepper is hidden and the hint shows that
        // level.
        if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(250006))
        {
            SetActive(GetTrans("vipEnough"),true);
            SetActive(GetTrans("tips_label"),false);
            SetLabel(GetTrans("reward_num_label"), m_curPos);
            SetLabel(GetTrans("money_num"), "x" + m_list[m_curPos]);
        }
        else
        {
            SetActive(GetTrans("vipEnough"),false);
            SetActive(GetTrans("tips_label"),true);
            SetLabel(GetTrans("tips_label"),TextData.GetText(5159,((int)ConstantsData.GetValue(250006)).ToString()));
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        string _str_name = gb.name;
        CDebug.Log("HandleTeamTipsWindow" + _str_name);
        switch (_str_name)
        {
            case "btn_ok":
                deal_click_okbth();
                break;
            case "down":
                if (m_curPos == 1)
                {
                    ShowTips(TextData.GetText(400308));
                    return;
                }
                m_curPos--;
                SetLabel(GetTrans("reward_num_label"), m_curPos);
                SetLabel(GetTrans("money_num"), "x" + m_list[m_curPos]);
                break;
            case "up":
                // At the cap the position stays put; below the VIP level in 250017 the diamond
                // purchase window opens, otherwise a tip is shown.
                if (m_curPos == item_num)
                {
                    if (ConstantsData.GetValue(250017) > VipSys.Instance.GetVipLv())
                    {
                        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_HuanjingBeishu);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
                    }
                    else
                    {
                        ShowTips(TextData.GetText(400309)); ;
                    }
                    
                    return;
                }
                m_curPos++;
                SetLabel(GetTrans("reward_num_label"), m_curPos);
                SetLabel(GetTrans("money_num"), "x" + m_list[m_curPos]);
                break;
            case "btn_cancle":
            case "btn_bg":
                this.InitWindow(false,0);
                break;
            default:
                break;
        }
    }

    private void deal_click_okbth()
    {
        // Closing does not reset m_curPos, so the callback still gets the chosen values.
        this.InitWindow(false,0);
        if(!NullUtil.IsNull(m_okCallBack)){
            m_okCallBack(m_curPos,m_list[m_curPos]);
        }
        
    }
}
