/*
 * Shows the damage ranking for a guild city's challenge levels, with one tab per stage. Opening
 * sends a rank request for the touched city. On success the reply is saved in GuildSys, read back
 * into m_guildFuBenRankList, and tab 1 is shown; on failure an error window opens and this window
 * closes. Choosing a tab maps the stage to its entry in the list, swaps m_guildSingleLevelRankList
 * and rebuilds the scroll view, whose itemShow callback fills the rows in order through
 * showItemIndex. Rows are renamed with their index so that a btn_watch click can find its record
 * and open the role view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// 攻城战排行榜界面
/// </summary>
public class HandleGuildFubenRankWindow : WindowRoot
{
    /// <summary>
    /// Passed with the row prefab into CScrollConstruct.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(614, 56);
    private string m_itemName = "guild_fuben_rank_item";
    private int NowCityId;
    private GameObject m_southNorthItem;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Next record for itemShow to draw; the callback uses this counter and does not use its index
    /// arguments.
    /// </summary>
    private int showItemIndex = 0;

    public List<GuildPworldRecord> m_guildFuBenRankList;
    public List<GuildMapRecord> m_guildSingleLevelRankList;

    /// <summary>
    /// Selected tab from 1 to 3, where 0 means none; a tab is redrawn only when it differs from
    /// this value.
    /// </summary>
    public int m_curSelectBtnIndex = 0;

    /// <summary>
    /// 初始化界面显示
    /// </summary>
    /// <param name="open">窗口状态:true,打开窗口,false,关闭窗口</param>
    /// <param name="state">窗口打开状态 0,正常打开,1,恢复打开 </param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            sendGuildFuBenRankDataReq();
        }
    }

    /// <summary>
    /// 关闭窗口，注销事件
    /// </summary>
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The row prefab is loaded with RST_Never storage and wrapped in one construct that has
        // itemShow as its fill callback; Clear keeps the list at that one entry if CreateWindow
        // runs again.
        m_southNorthItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemName, RessStorgeType.RST_Never);
        CScrollConstruct csc = new CScrollConstruct(m_southNorthItem, m_infoScrollViewScale, 1, itemShow);
        m_cscList.Clear();                                      //滚动列表
        m_cscList.Add(csc);
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitWindowDetail()
    {
        // The old highlight is removed and the index reset to 0, so HandleShowRankScrollView(1)
        // always redraws tab 1 with the fresh data, even if tab 1 was selected last time.
        if (m_curSelectBtnIndex != 0)
        {
            SetActive(GetTrans(GetTrans(m_curSelectBtnIndex + "_btn_rank"), "select"), false);
        }

        m_curSelectBtnIndex = 0;

        // Reads back what the reply handler just stored through SaveGuildFuBenRankNetData.
        m_guildFuBenRankList = GameRoot.GetGameSystem<GuildSys>().getGuildFuBenRankNetData();
        NowCityId = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        InitWindowCommonPara();
        HandleShowRankScrollView(1);
    }

    private void InitWindowCommonPara()
    {
        SetLabel(GetTrans("txt_zhugong"), "[f6b202]" + TextData.GetText(100397));
        SetLabel(GetTrans("txt_shanghai"), "[f6b202]" + TextData.GetText(100398));
        SetLabel(GetTrans("txt_jindu"), "[f6b202]" + TextData.GetText(100399));
        SetLabel(GetTrans(GetTrans("1_btn_rank"), "label"), "[ffe1ad]" + TextData.GetText(100379));
        SetLabel(GetTrans(GetTrans("2_btn_rank"), "label"), "[ffe1ad]" + TextData.GetText(100380));
        SetLabel(GetTrans(GetTrans("3_btn_rank"), "label"), "[ffe1ad]" + TextData.GetText(100381));


    }


    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        int levelIndex = 1;
        int itemIndex = 0;
        // Any name containing btn_rank, such as "2_btn_rank", is passed through splitStr to get a
        // tab index and is then handled as btn_rank.
        if (name.Contains("btn_rank"))
        {
            levelIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(name);
            name = "btn_rank";
        }
        switch (name)
        {
            case "close":
            case "bg_btn":
                {
                    InitWindow(false);
                }
                break;
            case "btn_rank":
                {
                    HandleShowRankScrollView(levelIndex);
                }
                break;
            case "btn_watch":
                {
                    // Acts only when the button sits in a row renamed by itemShow; the number
                    // splitStr takes from that name selects the record in the current tab's list.
                    if (gb.transform.parent.name.Contains(m_itemName))
                    {
                        itemIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(gb.transform.parent.name);
                        CRoleInfo value = new CRoleInfo();
                        value.m_roleId = m_guildSingleLevelRankList[itemIndex].rid;
                        value.m_roleName = m_guildSingleLevelRankList[itemIndex].name;
                        value.m_roleIco = m_guildSingleLevelRankList[itemIndex].avatar;
                        value.m_roleLevel = m_guildSingleLevelRankList[itemIndex].level;
                        value.m_vipLevel = m_guildSingleLevelRankList[itemIndex].vip;
                        value.m_watchType = EnumWatchPeopleType.EWPT_OtherTeam;
                        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(value);
                        // The role data, the button transform and the scroll camera transform go
                        // to the watch window through UITempDataPool before it opens.
                        CWatchPeopleData mData = new CWatchPeopleData(gb.transform, value, m_scrollView.getDraggableCamera().transform);
                        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, mData);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
                    }
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 显示当前对应等级的排行榜滚动表格
    /// </summary>
    /// <param name="levelIndex"></param>
    private void HandleShowRankScrollView(int levelIndex)
    {
        // Clicking the tab that is already selected does nothing.
        if (m_curSelectBtnIndex != levelIndex)
        {
            HandleRefreashBtnStatus(levelIndex);
            showScrollView(levelIndex);
            m_curSelectBtnIndex = levelIndex;
        }
    }

    /// <summary>
    /// 刷新按钮状态
    /// </summary>
    /// <param name="index"></param>
    private void HandleRefreashBtnStatus(int index)
    {
        // The new tab is highlighted first; when nothing was selected (0), there is no old
        // highlight to clear.
        SetActive(GetTrans(GetTrans(index + "_btn_rank"), "select"), true);
        if (m_curSelectBtnIndex != 0)
        {
            SetActive(GetTrans(GetTrans(m_curSelectBtnIndex + "_btn_rank"), "select"), false);
        }
    }

    /// <summary>
    /// 显示滚动表格
    /// </summary>
    /// <param name="levelIndex"></param>
    private void showScrollView(int levelIndex)
    {
        if (m_scrollView == null)
        {
            // The scroll view is built on the first use and then reused for later tabs.
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null);
        }
        // The tab number is replaced by its list position; GetMapId returns 0 when no match is
        // found, so the first entry is used.
        levelIndex = GetMapId(levelIndex);
        // If the position is outside the list or the entry is null, nothing is rebuilt and
        // m_guildSingleLevelRankList keeps the previous tab's records.
        if (levelIndex < m_guildFuBenRankList.Count && m_guildFuBenRankList[levelIndex] != null)
        {
            m_guildSingleLevelRankList = m_guildFuBenRankList[levelIndex].records;
            List<CScrollGet> data = new List<CScrollGet>();
            data.Add(new CScrollGet(0, m_guildSingleLevelRankList.Count, null));
            m_scrollView.GetScrollView(data);
        }
        // The counter goes back to 0 so later itemShow calls count from the first record again.
        showItemIndex = 0;

    }

    public void itemShow(Transform trans, int key_index, int index)
    {
        // Calls past the number of records leave the row untouched.
        if (showItemIndex < m_guildSingleLevelRankList.Count)
        {
            // The row name starts with its record index so btn_watch can recover it.
            trans.gameObject.name = showItemIndex + "_" + m_itemName;
            SetLabel(GetTrans(trans, "txt_name"), "[ffe1ad]" + m_guildSingleLevelRankList[showItemIndex].name);

            long damage = m_guildSingleLevelRankList[showItemIndex].damage;
            long damage64 = (m_guildSingleLevelRankList[showItemIndex].damage64);
            // The 64-bit value replaces the other damage field and is the one displayed.
            damage = damage64;
            SetLabel(GetTrans(trans, "txt_damage"), "[ffe1ad]" + damage);
            SetLabel(GetTrans(trans, "txt_time"), "[ffe1ad]" + m_guildSingleLevelRankList[showItemIndex].times);
            // schedule is divided by 100; for example, 4550 shows "45.5%".
            SetLabel(GetTrans(trans, "txt_finish_percent"), "[ffe1ad]" + (m_guildSingleLevelRankList[showItemIndex].schedule / 100f) + "%");
            GuildMember temp = GuildSys.Instance.GetMyGuildMemberByRid(m_guildSingleLevelRankList[showItemIndex].rid);
            Transform vipIco = GetTrans(trans, "level");
            // A ranked role that is no longer in the player's guild gets an empty member (vip 0)
            // from GetMyGuildMemberByRid, so it shows no VIP icon.
            if (temp.vip > 0)
            {
                SetActive(vipIco, true);
                SetVipLevelUI(GetTrans(trans, "vipbg"), GetTrans(trans, "vipnum"), temp.vip);
            }
            else
            {
                SetActive(vipIco, false);
            }
            showItemIndex++;
        }
    }

    /// <summary>
    /// 获取副本index在数组中的位置
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int GetMapId(int index)
    {
        // Finds the level for the touched city and this stage, then returns the first list
        // position whose mapID equals its m_ID; no level or no match returns 0.
        GuildSys.CGuildFuBenLevel levelInfo = (GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(NowCityId, index));
        if (levelInfo != null)
        {
            for (int i = 0; i < m_guildFuBenRankList.Count; i++)
            {
                if (levelInfo.m_ID == m_guildFuBenRankList[i].mapID)
                {
                    return i;
                }
            }
        }
        return 0;
    }



    private void sendGuildFuBenRankDataReq()
    {
        CSPackageBody package = new CSPackageBody();
        CSGuildPworldRankReq msg = new CSGuildPworldRankReq();
        msg.cityID = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        package.guildPworldRankReq = msg;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RANK, package,
            (SCPackage msg1) =>
            {
                // The reply is saved before InitWindowDetail runs, because that method reads the
                // data back from GuildSys.
                GameRoot.GetGameSystem<GuildSys>().SaveGuildFuBenRankNetData(msg1.body.guildPworldRankRsp);
                InitWindowDetail();
            },
            () =>
            {
                // If the request fails, an error window opens with text 400152 and this window
                // closes.
                HandleErrorWindow.m_contentStr = TextData.GetText(400152);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                InitWindow(false);
            }
        );
    }
}
