/*
 * Drives a tabbed leaderboard window: a vertical strip of tab buttons picks a ranking category,
 * and a limited scroll list shows that category's entries with per-category columns, reward boxes
 * and icons. CreateWindow builds the filtered tab list and loads both item prefabs, and InitWindow
 * maps the requested window type to a tab in the static m_rstate before laying out tabs and rows.
 * A tab click asks RankSys for that category, stores the reply in UITempDataPool under
 * ETD_RankData and rebuilds the list. Row and reward clicks read the same pooled reply, finding
 * rows by the numeric prefixes written into item names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;
/// <summary>
/// m_rstate is static, so the selected category survives between openings and is shared by every
/// instance; SetState leaves it unchanged for window types it does not map, and the reward tip type
/// set on clicks is likewise a static on another window.
/// </summary>
public class HandleRankWindow : TopBarRoot
{
    /// <summary>
    /// 标题滚动列表名
    /// </summary>
    private const string m_btnGroupScrollItemName = "rankBtnGroupItem";
    /// <summary>
    /// 标题滚动列表大小
    /// </summary>
    private Vector2 m_btnGroupScrollScale = new Vector2(185, 90);
    /// <summary>
    /// 标题滚动列表高度
    /// </summary>
    private float m_btnGroupScrollViewHeight = 416;
    /// <summary>
    /// 排行列表名
    /// </summary>
    private const string m_rankScrollItemName = "rankItem1";
    /// <summary>
    /// 排行列表大小
    /// </summary>
    private Vector2 m_rankScrollScale = new Vector2(720, 70);
    /// <summary>
    /// 按钮组件
    /// </summary>
    private TortaDorButtonGroup m_btnGroup;
    /// <summary>
    /// 标题栏滚动组件
    /// </summary>
    private TortaDorScollView m_btnGroupScrollview;
    /// <summary>
    /// 标题栏子显示
    /// </summary>
    private GameObject m_btnGroupScrollItem;
    /// <summary>
    /// 排行滚动条组件
    /// </summary>
    private TortaDorLimitScrollView m_rankScrollView;
    /// <summary>
    /// 排行子显示
    /// </summary>
    private GameObject m_rankScrollItem;
    /// <summary>
    /// 标题栏按钮总数
    /// </summary>
    private int m_btnGroupCount;
    /// <summary>
    /// 标题栏目显示下标
    /// </summary>
    private int showItemIndex;
    /// <summary>
    /// 标题栏目显示种类
    /// </summary>
    public static int m_rstate = 0;
    /// <summary>
    /// 当前选中标题栏目的下标
    /// </summary>
    private int m_rindex;

    /// <summary>
    /// Fixed order of all tab categories; InitShowStatesList copies it, minus switched-off entries,
    /// into m_showStatesList, whose index is the tab's position in the strip.
    /// </summary>
    private EnumBtnGroup[] statesArray = new EnumBtnGroup[]
    {
        EnumBtnGroup.EBG_LvValue,
        EnumBtnGroup.EBG_CombatValue,
        EnumBtnGroup.EBG_PvPValue,
        EnumBtnGroup.EBG_CharmValue,
        EnumBtnGroup.EBG_TagMatchValue,
        EnumBtnGroup.EBG_GuildPVEValue,
        EnumBtnGroup.EBG_EscortValue,
        EnumBtnGroup.EBG_TowerValue,
        EnumBtnGroup.EBG_RTPVPValue,
        EnumBtnGroup.EBG_RTPVP1v1Value,
        EnumBtnGroup.EBG_GuildZJValue,
        EnumBtnGroup.EBG_GuildPVETeam
    };
    /// <summary>
    /// Tabs actually shown, in display order; filled in CreateWindow and read by position in
    /// ItemShowNew.
    /// </summary>
    private List<EnumBtnGroup> m_showStatesList = new List<EnumBtnGroup>();
    /// <summary>
    /// 拖动相机组件
    /// </summary>
    UIDraggableCamera m_draggableCamera = null;
    /// <summary>
    /// 拖动相机上开始穿行拖动的位置
    /// </summary>
    Vector3 m_dragCameraStartPos;

    private int m_selfZid = 0;  //为了区分跨服，把自己的区zid记录下来

    private int escort = 0; //押镖有奖励的排行

    private int guildBossHasRewardRank = 0; //家族boss有奖励的排行

    /// <summary>
    /// Fetched by name in CreateWindow; SetRankItem calls it for each 1v1 row to turn a stage level
    /// into display text.
    /// </summary>
    LuaSystemRoot pvp1v1Sys;

    /// <summary>
    /// 子界面初始化
    /// </summary>
    /// <param name="open"></param>
    /// <param name="state"></param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // 相机处理
        InitCamera(open, true, true, true);
        
        // Opening runs the base setup before the state is resolved; closing also goes through
        // here, and InitWindow(false) is what the back button and an empty data pool call.
        base.InitWindow(open, state);

        if (open)
        {
            // 整理状态
            if (state == 0)
            {
                // A zero state means no window type was requested, so it falls back to the window
                // type whose value is 2, which SetState then maps like any other type.
                state = 2;
            }
            // SetState must run before InitWindowDetail because the tab layout and the first list
            // fill both read m_rstate.
            SetState(state);

            // 根据不同情况初始化界面
            InitWindowDetail();
        }
        else
        {
            // Closing hides both layout roots and then every row object under the inner
            // rankItemScrollView node.
            SetActive(GetTrans("static_root"), false);
            SetActive(GetTrans("normal_root"), false);
            // GetTrans is applied twice: the inner call finds the scroll view root and the outer
            // one its child of the same name that holds the rows.
            Transform rankItemScrollView = GetTrans(GetTrans("rankItemScrollView"), "rankItemScrollView");
            int childCount = rankItemScrollView.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform jumpTran = rankItemScrollView.GetChild(i);
                SetActive(jumpTran, false);
            }
        }   
    }

    /// <summary>
    /// 整理状态
    /// </summary>
    /// <param name="state"></param>
    private void SetState(int state)
    {
        // Maps a WindowUI.CharWindowType value to the EnumBtnGroup tab it opens on and stores the
        // tab's int in the static m_rstate; a type without a case leaves m_rstate at whatever the
        // last opening or tab click set.
        switch (state)
        {
            case (int)WindowUI.CharWindowType.RankWindow:
                m_rstate = (int)EnumBtnGroup.EBG_LvValue;
                break;
            case (int)WindowUI.CharWindowType.RankCombatWindow:
                m_rstate = (int)EnumBtnGroup.EBG_CombatValue;
                break;
            case (int)WindowUI.CharWindowType.RankPvpWindow:
                m_rstate = (int)EnumBtnGroup.EBG_PvPValue;
                break;
            case (int)WindowUI.CharWindowType.RankCharmWindow:
                m_rstate = (int)EnumBtnGroup.EBG_CharmValue;
                break;
            case (int)WindowUI.CharWindowType.RankMatchWindow:
                m_rstate = (int)EnumBtnGroup.EBG_TagMatchValue;
                break;
            case (int)WindowUI.CharWindowType.RankEscortWindow:
                m_rstate = (int)EnumBtnGroup.EBG_EscortValue;
                break;
            case (int)WindowUI.CharWindowType.RankTowerWindow:
                m_rstate = (int)EnumBtnGroup.EBG_TowerValue;
                break;
            case (int)WindowUI.CharWindowType.RankRTPVPWindow:
                m_rstate = (int)EnumBtnGroup.EBG_RTPVPValue;
                break;
            case (int)WindowUI.CharWindowType.RankRTPVP1v1Window:
                m_rstate = (int)EnumBtnGroup.EBG_RTPVP1v1Value;
                break;
			case (int)WindowUI.CharWindowType.RankGuildBossWindow:
				m_rstate = (int)EnumBtnGroup.EBG_GuildPVEValue;
				break;
            case (int)WindowUI.CharWindowType.RankHuaShanWindow:
                m_rstate = (int)EnumBtnGroup.EBG_GuildZJValue;
                break;
            case (int)WindowUI.CharWindowType.RankMultiPlayerPveWindow:
                m_rstate = (int)EnumBtnGroup.EBG_GuildPVETeam;
                break;
        }
    }

    /// <summary>
    /// 窗口初始化，比InitUI先调用，注意究竟基类和派生类谁先调用
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Must run before the count below; it appends to m_showStatesList without clearing it, so
        // the list holds one copy of each category only if this runs once per window instance.
        InitShowStatesList();
        // The tab count is the number of visible tabs in m_showStatesList. InitBtnGroup asks the
        // scroll view for that many items, and ItemShowNew fills each of them.
        m_btnGroupCount = m_showStatesList.Count;

        //标签组的item
        m_btnGroupScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName,
            RessStorgeType.RST_Never) as GameObject;

        //排行的item
        m_rankScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankScrollItemName, 
            RessStorgeType.RST_Never) as GameObject;

        // Fixed header texts; ranklabelName and ranklabelCombat are written again per category
        // later by ShowRankTittleKind and InitRankItem.
        SetLabel(GetTrans("tittle_text"), TextData.GetText(EnumText.ET_RankWindowTitle));
        SetLabel(GetTrans("ranklabelNum"), TextData.GetText(EnumText.ET_RankWindowRankNum));
        SetLabel(GetTrans("ranklabelName"), TextData.GetText(EnumText.ET_RankWindowRankName));
        SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(EnumText.ET_RankWindowRankCombat));

        // Rank thresholds used by InitRankItem to decide which escort and guild boss rows show a
        // reward box; both are read once here from configuration, so changes only reach windows
        // created afterwards.
        escort = (int)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(80117) as Constant).value;
        guildBossHasRewardRank = (int)ConstantsData.GetValue(810102);
        pvp1v1Sys = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
    }

    /// <summary>
    /// Routes every widget click. Tab and row items carry generated names, so the name is first
    /// reduced to the shared suffix and then switched on; fixed buttons such as backBtn and the two
    /// reward boxes are matched by their exact names.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // 如果按钮冷却，则不允许再次点击
        if (!CheckBtnCanClick(gb, false))
        {
            // A button still cooling down swallows the click before the base handler sees it.
            return;
        }

        base.HandleWidgetClick(gb);

        string btnName = gb.name;
        // Tab items are named "<category value>_rankBtnGroupItem", so any name containing the
        // suffix is routed to the tab case.
        if (btnName.Contains(m_btnGroupScrollItemName))
        {
            //拿到其他div
            btnName = m_btnGroupScrollItemName;
        }
        // Row items are named "<row index>_<rid>_rankItem1", so the same reduction routes them to
        // the row case; neither suffix contains the other, so the two checks never both match.
        if (btnName.Contains(m_rankScrollItemName))
        {
            //拿到其他div
            btnName = m_rankScrollItemName;
        }
        switch (btnName)
        {
            //点击标签组Item
            case m_btnGroupScrollItemName:
                HandleBtnGruopClick(gb);
                break;
            //点击排行对应的选手头像或名字
            case m_rankScrollItemName:
                {
                    // Escort and guild boss rows do not open a player view; the click is ignored
                    // there.
                    if (m_rstate == (int)EnumBtnGroup.EBG_EscortValue || m_rstate == (int)EnumBtnGroup.EBG_GuildPVEValue)
                    {

                        return;
                    }
                    // The first name segment is the row's position after sorting; InitRankItem
                    // sorts info.infos in place, so this position indexes the same pooled list. A
                    // row named "4_1001_rankItem1" reads entry 4.
                    int btnIndex = int.Parse(gb.name.Split('_')[0]);
                    tortador.SCRankShowInfoRsp info = (tortador.SCRankShowInfoRsp)UITempDataPool.GetData(EnumUITempData.ETD_RankData);

                    // 1 is the watch type for ordinary rankings; the two real-time PvP tabs use
                    // their own WatchWinEnum values, which below also choose the watch window's
                    // mode.
                    int watchType = 1;
                    if (m_rstate == (int)EnumBtnGroup.EBG_RTPVPValue)
                    {
                        watchType = (int)tortador.WatchWinEnum.watch_win_rtpvp;
                    }
                    else if(m_rstate == (int)EnumBtnGroup.EBG_RTPVP1v1Value)
                    {
                        watchType = (int)tortador.WatchWinEnum.watch_win_rtpvp_1v1;
                    }

                    // Builds the viewed player's role info from the pooled entry at that index,
                    // carrying the chosen watch type and the entry's zone id.
                    CRoleInfo otherRoleInfo = new CRoleInfo(info.infos[btnIndex].rid, info.infos[btnIndex].name, info.infos[btnIndex].level,
                        info.infos[btnIndex].avatar, watchType, info.infos[btnIndex].vip, info.infos[btnIndex].zid);
                    // The chat system receives the selected role as well, before the watch window
                    // opens.
                    GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(otherRoleInfo);

                    // The watch data carries the clicked row's transform and the row list's drag
                    // camera, and is stored in the pool under ETD_WatchPeople before the window is
                    // opened.
                    CWatchPeopleData watchPeopleData = new CWatchPeopleData(gb.transform, otherRoleInfo,
                        m_rankScrollView.getDraggableCamera().transform);

                    UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, watchPeopleData);

                    // Records the current zone's sid at click time.
                    m_selfZid = CNetSys.Instance.getCurZoneNode().sid;

                    // The last argument selects the watch window's mode: 1 for both real-time PvP
                    // tabs, 2 for the GuildZJ tab, 0 for every other clickable tab.
                    if (otherRoleInfo.m_watchType == (int)tortador.WatchWinEnum.watch_win_rtpvp || otherRoleInfo.m_watchType == (int)tortador.WatchWinEnum.watch_win_rtpvp_1v1)
                    {
                        //rt跨服
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 1);
                    }
                    else
                    {
                        if (m_rstate == (int)EnumBtnGroup.EBG_GuildZJValue)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 2);
                        }
                        else
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0);
                        }
                    }
                }
                break;
            case "backBtn":
                // The back button uses the normal close path, which hides the roots and every row.
                InitWindow(false);
                break;
            case "rewardbox":
                // Picks the reward tip type from the current tab; on a tab not listed here,
                // tipsType keeps whatever static value it last had.
                if (m_rstate == (int)EnumBtnGroup.EBG_CharmValue)
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_CHARM;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_EscortValue))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_ESCORT;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_RTPVPValue))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_RTPVP;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_RTPVP1v1Value))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_RTPVP1v1;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_GuildPVEValue))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_GUILDPVE;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_GuildPVETeam))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_PveTeam;
                }
                else if (m_rstate == ((int)EnumBtnGroup.EBG_GuildZJValue))
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_ZJTEAM;
                }
                // The reward box sits three levels below the row item, whose name starts with the
                // row index; adding 1 gives the 1-based position passed to the tip window, so a
                // row named "0_..." opens the tip for position 1.
                string idStr = gb.transform.parent.parent.parent.name.Split('_')[0];
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_tips_ui_window, true, int.Parse(idStr) + 1);
                break;
            case "rewardbox_1"://魅力排行私聊
                // Only the charm tab sets a tip type here; InitRankItem activates this
                // private-chat box only on charm rows.
                if (m_rstate == (int)EnumBtnGroup.EBG_CharmValue)
                {
                    CharmeRewardTipsWindow.tipsType = CharmeRewardTipsWindow.TipsType.RANK_CHARM_PRIVATE;
                }
                string idStr1 = gb.transform.parent.parent.parent.name.Split('_')[0];
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_tips_ui_window, true, int.Parse(idStr1) + 1);
                break;
        }
    }

    /// <summary>
    /// 初始化详细界面
    /// </summary>
    private void InitWindowDetail()
    {
        // Only forwards to DelayShowWindow.
        DelayShowWindow();
    }

    /// <summary>
    /// 动画结束后，显示窗口
    /// </summary>
    private void DelayShowWindow()
    {
        // Each root is activated only when it is inactive, so reopening an already visible window
        // skips the SetActive calls.
        if(!GetTrans("static_root").gameObject.activeSelf)SetActive(GetTrans("static_root"), true);
        if(!GetTrans("normal_root").gameObject.activeSelf)SetActive(GetTrans("normal_root"), true);

        //悬浮条更新
        InitTopBar();

        // 初始化按钮组
        InitBtnGroup();

        //选中对应Tab页
        HandleBtnGruopClick(m_rstate);
        // HandleBtnGruopClick(int) above needs the tab items that InitBtnGroup has just named, and
        // it uses whatever rank data is already pooled without sending a request; if none is
        // there, InitRankItem closes the window. This call then sets the title and value header
        // for the opening tab.
        ShowRankTittleKind(m_rstate);
    }

    /// <summary>
    /// 标题栏显示内容替换
    /// </summary>
    /// <param name="trans">按钮</param>
    /// <param name="key_index">显示下标</param>
    public void itemShow(Transform trans, int key_index, int index)
    {
        // Fills tabs in the fixed order of its own switch using the counter showItemIndex, which
        // InitBtnGroup resets to 0; only the trans argument is read, and calls once the counter
        // reaches m_btnGroupCount do nothing.
        if (showItemIndex < m_btnGroupCount)
        {
            // This position-based name is replaced by the category value below whenever a case
            // matched; a position outside 0 to 11 leaves index2 at -1 and keeps it.
            trans.gameObject.name = showItemIndex + "_" + m_btnGroupScrollItemName;
            int index2 = -1;
            switch (showItemIndex)
            {
                case 0:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowRankLvRank));
                    index2 = (int)EnumBtnGroup.EBG_LvValue;
                    break;
                case 1:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowCombatRank));
                    index2 = (int)EnumBtnGroup.EBG_CombatValue;
                    break;
                case 2:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowRankPvpRank));
                    index2 = (int)EnumBtnGroup.EBG_PvPValue;
                    break;
                case 3:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(3718));
                    index2 = (int)EnumBtnGroup.EBG_CharmValue;
                    break;
                case 4:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(1214));
                    index2 = (int)EnumBtnGroup.EBG_TagMatchValue;
                    break;
                case 5:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(189299));
                    index2 = (int)EnumBtnGroup.EBG_GuildPVEValue;
                    break;
                case 6:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(100901));
                    index2 = (int)EnumBtnGroup.EBG_EscortValue;
                    break;
                case 7:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(170017));
                    index2 = (int)EnumBtnGroup.EBG_TowerValue;
                    break;
                case 8:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(182106));
                    index2 = (int)EnumBtnGroup.EBG_RTPVPValue;
                    break;
                case 9:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(187084));
                    index2 = (int)EnumBtnGroup.EBG_RTPVP1v1Value;
                    break;
                case 10:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(193154));
                    index2 = (int)EnumBtnGroup.EBG_GuildPVETeam;
                    break;
                case 11:
                    index2 = (int)EnumBtnGroup.EBG_GuildZJValue;
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(193821));
                    break;
            }
            if (index2 != -1)
            {
                trans.gameObject.name = index2 + "_" + m_btnGroupScrollItemName;

                // 优化cg显示顺序
                if (index2 == m_rstate)
                { 
                    // Remembers the strip position of the selected category so the strip can be
                    // scrolled to it.
                    m_rindex = showItemIndex;                
                }
            }
            showItemIndex++;
        }
    }

    /// <summary>
    /// Builds m_showStatesList from statesArray in order, dropping GuildPVEValue when the MutiPve
    /// function is off and RTPVP1v1Value when the RTPVP1v1PKServer function is off; every other
    /// category is kept. With both off, 10 of the 12 categories remain.
    /// </summary>
    private void InitShowStatesList()
    {
        for (int i = 0; i < statesArray.Length; i++) 
        {
            if (statesArray[i] != EnumBtnGroup.EBG_GuildPVEValue || FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MutiPve))
            {
                if (statesArray[i] != EnumBtnGroup.EBG_RTPVP1v1Value || FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.RTPVP1v1PKServer))
                {
                    m_showStatesList.Add(statesArray[i]);
                }
            }
        }
    }

    /// <summary>
    /// Scroll-view callback that fills the tab at position index with the label for
    /// m_showStatesList[index]; indices at or past the list's end are ignored. With MutiPve off,
    /// position 5 holds EscortValue instead of GuildPVEValue.
    /// </summary>
    private void ItemShowNew(Transform trans, int key_index, int index)
    {        
        if (index < m_showStatesList.Count)
        {
            trans.gameObject.name = index + "_" + m_btnGroupScrollItemName;
            EnumBtnGroup show = m_showStatesList[index];
            switch (show)
            {
                case EnumBtnGroup.EBG_LvValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowRankLvRank));
                    break;
                case EnumBtnGroup.EBG_CombatValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowCombatRank));
                    break;
                case EnumBtnGroup.EBG_PvPValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(EnumText.ET_RankWindowRankPvpRank));
                    break;
                case EnumBtnGroup.EBG_CharmValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(3718));
                    break;
                case EnumBtnGroup.EBG_TagMatchValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(1214));
                    break;
                case EnumBtnGroup.EBG_GuildPVEValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(189299));
                    break;
                case EnumBtnGroup.EBG_EscortValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(100901));
                    break;
                case EnumBtnGroup.EBG_TowerValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(170017));
                    break;
                case EnumBtnGroup.EBG_RTPVPValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(182106));
                    break;
                case EnumBtnGroup.EBG_RTPVP1v1Value:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(187084));
                    break;
                case EnumBtnGroup.EBG_GuildPVETeam:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(193154));
                    break;
                case EnumBtnGroup.EBG_GuildZJValue:
                    SetLabel(GetTrans(trans, "label_text"), TextData.GetText(193821));
                    break;
            }

            // The final name uses the category's enum value, not its position; HandleBtnGruopClick
            // parses this prefix back into m_rstate and the request type, and
            // HandleBtnGruopClick(int) finds the tab by it.
            trans.gameObject.name = (int)show + "_" + m_btnGroupScrollItemName;

            // Records the position of the selected category so InitBtnGroup can start the strip
            // there.
            if ((int)show == m_rstate)
            {
                m_rindex = index;
            }            
        }            
    }

    /// <summary>
    /// 初始化按钮组
    /// </summary>
    private void InitBtnGroup()
    {
        //获取EZFunScollView组件
        if (m_btnGroupScrollview == null)
        {
            // The tab scroll view is built on the first call only, with ItemShowNew as the item
            // fill callback; later calls reuse it.
            List<CScrollConstruct> scrollConstructList = new List<CScrollConstruct>();
            CScrollConstruct scrollConstruct = new CScrollConstruct(m_btnGroupScrollItem,
                m_btnGroupScrollScale, 1, ItemShowNew);
            scrollConstructList.Clear();
            scrollConstructList.Add(scrollConstruct);
            m_btnGroupScrollview = new TortaDorScollView(GetTrans("btnGroupScrollView"), scrollConstructList,
                ScrollViewDirection.SVD_Vertical);
        }

        // Reset before the items are requested so the selected tab's position is recomputed from
        // the current m_rstate; if no shown tab matches it, m_rindex stays 0.
        showItemIndex = 0;
        m_rindex = 0;
        List<CScrollGet> scrollGetList = new List<CScrollGet>();
        scrollGetList.Clear();
        // Requests one item per shown tab, starting at position 0.
        scrollGetList.Add(new CScrollGet(0, m_btnGroupCount, null));
        m_btnGroupScrollview.GetScrollView(scrollGetList, true);             //显示Item

        //初始按钮组
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("btnGroupScrollView"), "btnGroupScrollView"),
            true, false);

        // The button group above is recreated over the freshly filled strip on every call.
        // SetIndexFirst gets the tab count and a 1-based position, so m_rindex 0 becomes 1.
        m_btnGroupScrollview.SetIndexFirst(m_btnGroupCount, m_rindex + 1);
        m_btnGroupScrollview.SetCanDrag(true);
    }

    /// <summary>
    /// 激活标题
    /// </summary>
    /// <param name="gb"></param>
    private void HandleBtnGruopClick(GameObject gb)
    {
        // Clicking the tab that is already selected does nothing and sends no request.
        if (m_btnGroup.GetLastClick() == gb.transform)
        {
            return;
        }

        string btnName = gb.name;
        string[] splitNameArray = btnName.Split('_');
        // The name prefix is the EnumBtnGroup value written by ItemShowNew, so
        // "6_rankBtnGroupItem" yields 6.
        int btnIndex = int.Parse(splitNameArray[0]);
        // m_rstate and the title change at once, while the highlight and the list only change when
        // the data arrives in the callback below.
        m_rstate = btnIndex;
        ShowRankTittleKind(m_rstate);

        // The body only carries the rank type and page 1; a value without a case leaves rank_type
        // at its default, which is still what gets passed to RankSys.
        CSPackageBody reqBody = new CSPackageBody();
        reqBody.RankShowInfoReq = new CSRankShowInfoReq();
        reqBody.RankShowInfoReq.rank_page = 1;
        switch (btnIndex)
        {
            case (int)EnumBtnGroup.EBG_LvValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankLevel;                
                break;
            case (int)EnumBtnGroup.EBG_CombatValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankFight;                
                break;
            case (int)EnumBtnGroup.EBG_PvPValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankPvp;                
                break;
            case (int)EnumBtnGroup.EBG_CharmValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankCharm;                
                break;
            case (int)EnumBtnGroup.EBG_TagMatchValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankMatch;                
                break;
            case (int)EnumBtnGroup.EBG_EscortValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankEscort;                
                break;
            case (int)EnumBtnGroup.EBG_TowerValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankTower;                
                break;
            case (int)EnumBtnGroup.EBG_RTPVPValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankRtpvp;                
                break;
            case (int)EnumBtnGroup.EBG_RTPVP1v1Value:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankRtpvp1v1;                
                break;
			case (int)EnumBtnGroup.EBG_GuildPVEValue:
				reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankGuildBoss;                
				break;
            case (int)EnumBtnGroup.EBG_GuildPVETeam:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankMultiPlayerPveGuild;
                break;
            case (int)EnumBtnGroup.EBG_GuildZJValue:
                reqBody.RankShowInfoReq.rank_type = (int)RankEnum.RE_RankGuildMekePoint;
                break;

        }

		// In the callback the reply for this type is pooled where row and reward clicks read it,
		// the tab is highlighted, and the list is rebuilt for the clicked value captured in
		// btnIndex.
		RankSys.Instance.ReqRankData((RankEnum)reqBody.RankShowInfoReq.rank_type,()=>{
			UITempDataPool.InsetData(EnumUITempData.ETD_RankData,RankSys.Instance.GetDataByType((RankEnum)reqBody.RankShowInfoReq.rank_type));
            m_btnGroup.ClickButton(gb.transform, true);
			InitRankItem(btnIndex);        
		});

    }

    /// <summary>
    /// 激活标题
    /// </summary>
    /// <param name="state"></param>
    private void HandleBtnGruopClick(int state)
    {
        // Selects the tab named "<state>_rankBtnGroupItem" and fills the list from pooled data
        // without a request; it needs InitBtnGroup to have named the tabs first.
        m_btnGroup.ClickButton(GetTrans(state + "_" + m_btnGroupScrollItemName));
        InitRankItem(state);
    }

    /// <summary>
    /// 初始化排名列表子栏目
    /// </summary>
    /// <param name="state"></param>
    private void InitRankItem(int state)
    {
        // With no pooled reply the window closes instead of drawing an empty list.
        object obj = UITempDataPool.GetData(EnumUITempData.ETD_RankData);
        if (obj == null)
        {
            InitWindow(false);
            return;
        }

        SCRankShowInfoRsp info = (SCRankShowInfoRsp)obj;
        // my_rank 0 means the player is not ranked, so the not-ranked text replaces a number.
        if (info.my_rank == 0)
        {
            SetLabel(GetTrans("my_rank_num"), TextData.GetText(EnumText.ET_RankWindowRankDontRank));
        }
        else
        {
            SetLabel(GetTrans("my_rank_num"), info.my_rank.ToString());
        }

        // Only the escort tab uses a different caption for the player's own rank line.
        if (state == (int)EnumBtnGroup.EBG_EscortValue)
        {
            SetLabel(GetTrans("label_mine"), TortaDorTools.AssembleStr(TextData.GetText(1229), ":"));
        }
        else
        {
            SetLabel(GetTrans("label_mine"), TortaDorTools.AssembleStr(TextData.GetText(1228), ":"));
        }

        // The limited scroll view component is fetched or added on first use and reused for every
        // category afterwards.
        if (m_rankScrollView == null)
        {
            List<CScrollConstruct> scrollConstructList = new List<CScrollConstruct>();
            scrollConstructList.Add(new CScrollConstruct(m_rankScrollItem, m_rankScrollScale, 1, null));

            m_rankScrollView = GetTrans("rankItemScrollView").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_rankScrollView.Init(GetTrans("rankItemScrollView"), m_rankScrollItem, null, null, null,
                m_rankScrollScale, new Vector2(1f, 7f), LimitScrollViewDirection.SVD_Vertical, true);
        }
        // This is the pooled reply's own list, not a copy, so the clear and sort below change the
        // data that row clicks later index.
        List<RankInfo> rankInfoList = info.infos;

        bool isWarShowRecord = GameRoot.GetGameSystem<CTagMatchSys>().getIsInWarShowRecord();
        // While a tag-match war record is being shown, the tag-match list is emptied, so that tab
        // shows no rows.
        if (isWarShowRecord && state == (int)EnumBtnGroup.EBG_TagMatchValue)
        {
            rankInfoList.Clear();
        }
        
        // Sorts ascending by rank using subtraction: ranks 3 and 1 give 2, putting rank 1 first.
        // Row positions and item names follow this order.
        rankInfoList.Sort((x, y) => { return x.rank - y.rank; });
        List<CScrollGet> getList = new List<CScrollGet>();
        getList.Add(new CScrollGet(0, rankInfoList.Count, (scrollViewTrans, transIndex) =>
        {
            InitRankItem(scrollViewTrans, rankInfoList[transIndex], transIndex, state);
        }));

        // The item callback captures this list and state, so reused row objects are refilled for
        // the current category as they scroll.
        m_rankScrollView.SetInitItemCall((trans, index) => {
            InitRankItem(trans, rankInfoList[index], index, state);
        });

        // Sets the number of rows; an empty list gives zero rows.
        m_rankScrollView.InitItemCount(rankInfoList.Count, true);
        

        // Column headers per category; "[ffe1ad]" is a color tag placed in front of some headers.
        // Any tab not listed takes the last branch.
        if (state == (int)EnumBtnGroup.EBG_CharmValue)
        {
            SetLabel(GetTrans("ranklabelLv"),"[ffe1ad]" +  TextData.GetText(3719));
            SetLabel(GetTrans("ranklabelCombat"),"[ffe1ad]" +  TextData.GetText(1105));
        }
        else if (state == (int)EnumBtnGroup.EBG_EscortValue || state == (int)EnumBtnGroup.EBG_TagMatchValue)
        {
            SetLabel(GetTrans("ranklabelLv"), TextData.GetText(EnumText.ET_RankWindowRankLv));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(400030));
        }
        else if ( state == (int)EnumBtnGroup.EBG_TowerValue)
        {
            SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(170021));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(400031));
        }
        else if(state == (int)EnumBtnGroup.EBG_RTPVPValue)
        {
            SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(182148));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(400030));
        }
        else if(state == (int)EnumBtnGroup.EBG_RTPVP1v1Value)
        {
            SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(182148));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(187085));
        }
        else if (state == (int)EnumBtnGroup.EBG_GuildPVEValue)
		{
			SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(189302));
			SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(189303));
		}
        else if (state == (int)EnumBtnGroup.EBG_GuildPVETeam)
        {
            SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(193162));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(193163));
        }
        else if (state == (int)EnumBtnGroup.EBG_GuildZJValue)
        {
            SetLabel(GetTrans("ranklabelLv"), "[ffe1ad]" + TextData.GetText(193162));
            SetLabel(GetTrans("ranklabelCombat"), "[ffe1ad]"+ TextData.GetText(108207));
        }
        else
        {
            SetLabel(GetTrans("ranklabelLv"), TextData.GetText(EnumText.ET_RankWindowRankLv));
            SetLabel(GetTrans("ranklabelCombat"), TextData.GetText(400031));
        }
    }

    /// <summary>
    /// 选单状态替换显示
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="rankInfo"></param>
    /// <param name="transIndex"></param>
    /// <param name="state"></param>
    private void InitRankItem(Transform trans, RankInfo rankInfo, int transIndex, int state)
    {
        // The row index goes first so HandleWidgetClick and the reward box handler can parse it
        // back; the rid follows and the shared suffix ends the name.
        trans.name = transIndex + "_" + rankInfo.rid + "_" + m_rankScrollItemName;
        //切换文本的相应消息
        string color = GetStrColor(rankInfo.rank);
        // Each category picks the otherItem or charmItem layout of the same prefab and toggles
        // their parts; because rows are reused, each branch sets the visibility of the parts it
        // relies on.
        if (state == (int)EnumBtnGroup.EBG_CharmValue)
        {
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);
            Transform charmItemTra = GetTrans(trans, "charmItem");

            SetRankItem(charmItemTra, rankInfo, state);

            // Only the first-ranked charm row gets a reward box: rank 1 shows it, rank 2 and below
            // hide it.
            if (rankInfo.rank <= 1)
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), true);
            }
            else
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), false);
            }

            SetActive(GetTrans(charmItemTra, "rewardbox_1"), true);

            // The prize icon, frame and count are filled below but stay hidden.
            SetActive(GetTrans(charmItemTra, "ico"), false);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "num"), false);

            // The prize lookup uses the 1-based row position, not rankInfo.rank, and reads the
            // first prize item only.
            int showIndex = transIndex + 1;
            int flowerRankId = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerPrizeRankIdByIndex(showIndex);
            ResFlowersPrize flowerRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFlowersPrizeList>(flowerRankId) as ResFlowersPrize;
            ResItem itemRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(flowerRes.prizeitem[0].id) as ResItem;
            SetSprite(GetTrans(charmItemTra, "ico"), itemRes.icon);
            InitToolShowItem(GetTrans(charmItemTra, "frame"), itemRes, false);
            SetLabel(GetTrans(charmItemTra, "num"), flowerRes.prizeitem[0].num.ToString());
        }
        //逐鹿戒色
        else if (state == (int)EnumBtnGroup.EBG_TagMatchValue)
        {
            SetActive(GetTrans(trans, "otherItem"), true);
            SetActive(GetTrans(trans, "charmItem"), false);

            Transform otherItemTra = GetTrans(trans, "otherItem");
            SetActive(GetTrans(otherItemTra, "sprite_1"), false);
            SetRankItem(otherItemTra, rankInfo, state);
        }
        //押镖
        else if (state == (int)EnumBtnGroup.EBG_EscortValue)
        {
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);
            Transform charmItemTra = GetTrans(trans, "charmItem");
            SetActive(GetTrans(charmItemTra, "num"), true);
            SetRankItem(charmItemTra, rankInfo, state);
            SetActive(GetTrans(charmItemTra, "ico"), false);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox_1"), false);
            // Rows ranked up to the configured escort threshold show the reward box; with a
            // threshold of 10, rank 10 shows it and rank 11 does not.
            if (rankInfo.rank <= escort)   //设置前escort名高亮
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), true);
            }
            else
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), false);
            }
        }
        //RTPVP
        else if (state == (int)EnumBtnGroup.EBG_RTPVPValue || state == (int)EnumBtnGroup.EBG_RTPVP1v1Value)
        {
            // Both real-time PvP tabs show the reward box on every row and hide the prize parts.
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);

            Transform charmItemTra = GetTrans(trans, "charmItem");
            SetActive(GetTrans(charmItemTra, "num"), true);
            SetRankItem(charmItemTra, rankInfo, state);
            SetActive(GetTrans(charmItemTra, "ico"), false);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox_1"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox"), true);

        }
        else if (state == (int)EnumBtnGroup.EBG_GuildPVEValue)
        {
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);

            Transform charmItemTra = GetTrans(trans, "charmItem");
            SetActive(GetTrans(charmItemTra, "num"), true);
            SetRankItem(charmItemTra, rankInfo, state);
            SetActive(GetTrans(charmItemTra, "ico"), false);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox_1"), false);
            // Same rule as escort, using the guild boss threshold read in CreateWindow.
            if (rankInfo.rank <= guildBossHasRewardRank)   
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), true);
            }
            else
            {
                SetActive(GetTrans(charmItemTra, "rewardbox"), false);
            }
        
        }
        else if(state == (int)EnumBtnGroup.EBG_GuildPVETeam)
        {
            // Team PvE rows show the reward box on every row; the GuildZJ branch below does the
            // same and also keeps ico visible for the grade icon set in SetRankItem.
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);

            Transform charmItemTra = GetTrans(trans, "charmItem");
            SetActive(GetTrans(charmItemTra, "num"), true);
            SetRankItem(charmItemTra, rankInfo, state);
            SetActive(GetTrans(charmItemTra, "ico"), false);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox_1"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox"), true);

        }
        else if (state == (int)EnumBtnGroup.EBG_GuildZJValue)
        {
            SetActive(GetTrans(trans, "otherItem"), false);
            SetActive(GetTrans(trans, "charmItem"), true);

            Transform charmItemTra = GetTrans(trans, "charmItem");
            SetActive(GetTrans(charmItemTra, "num"), true);
            SetActive(GetTrans(charmItemTra, "ico"), true);
            SetRankItem(charmItemTra, rankInfo, state);
            SetActive(GetTrans(charmItemTra, "frame"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox_1"), false);
            SetActive(GetTrans(charmItemTra, "rewardbox"), true);

        }
        else
        {
            // The remaining tabs use the otherItem layout with sprite_1 hidden, as tag match does.
            SetActive(GetTrans(trans, "otherItem"), true);
            SetActive(GetTrans(trans, "charmItem"), false);
            Transform otherItemTra = GetTrans(trans, "otherItem");
            SetActive(GetTrans(otherItemTra, "sprite_1"), false);
            SetRankItem(otherItemTra, rankInfo, state);
        }
    }

    /// <summary>
    /// Fills the fields shared by both layouts: own-row highlight, rank badge or text, name, the
    /// two category columns and the VIP badge. The child names it looks up are expected under
    /// whichever layout InitRankItem passes in.
    /// </summary>
    private void SetRankItem(Transform trans, RankInfo rankInfo, int state)
    {
        // Highlights the row when its rid matches the logged-in account's rid.
        SetActive(GetTrans(trans, "bg_mine"), rankInfo.rid == CAccMgr.Instance.RID);

        // The three top-rank backgrounds are cleared first because a reused row may still show one
        // from its previous entry.
        SetActive(GetTrans(trans, "bg_champion"), false);
        SetActive(GetTrans(trans, "bg_sec"), false);
        SetActive(GetTrans(trans, "bg_third"), false);

        switch (rankInfo.rank)
        {
            case 1:
                SetActive(GetTrans(trans, "bg_champion"), true);
                SetLabel(GetTrans(trans, "label_num"), rankInfo.rank);
                break;
            case 2:
                SetActive(GetTrans(trans, "bg_sec"), true);
                SetLabel(GetTrans(trans, "label_num"), rankInfo.rank);
                break;
            case 3:
                SetActive(GetTrans(trans, "bg_third"), true);
                SetLabel(GetTrans(trans, "label_num"), rankInfo.rank);
                break;
            default:
                // Ranks beyond 3 are wrapped between two text pieces, except under TH, EN and TR,
                // where only the number is shown; rank 12 becomes plain "12" in English.
                string rankNum = TextData.GetText(400032) + rankInfo.rank + TextData.GetText(400033);
                if (MultilingualSys.Instance.GetLang() == LangEnum.TH ||
                    MultilingualSys.Instance.GetLang() == LangEnum.EN ||
                    MultilingualSys.Instance.GetLang() == LangEnum.TR)
                { 
                    rankNum = rankInfo.rank.ToString();                
                }
                SetLabel(GetTrans(trans, "label_num"), rankNum);
                break;
        }

        Transform nameTran = GetTrans(trans, "label_name");
        SetLabel(nameTran, rankInfo.name);
        Vector3 namePos = nameTran.localPosition;
        // The name's x position is set in both branches, -90 for escort and -70 otherwise, so a
        // reused row does not keep another tab's position.
        if (state == (int)EnumBtnGroup.EBG_EscortValue)
        {
            namePos.x = -90;
            nameTran.localPosition = namePos;
        }
        else
        {
            namePos.x = -70;
            nameTran.localPosition = namePos;
        }
        
        LangEnum lang = MultilingualSys.Instance.GetLang();

        // Each category fills label_value and label_level from different RankInfo fields; level
        // text gets a suffix except under EN, TH and TR.
        if (state == (int)EnumBtnGroup.EBG_CharmValue)
        {
            SetLabel(GetTrans(trans, "label_level"), rankInfo.charm);
        }
        else if (state == (int)EnumBtnGroup.EBG_TagMatchValue)
        {
            SetLabel(GetTrans(trans, "label_value"), rankInfo.point);
            string s = rankInfo.level + TextData.GetText(400034);
            if (lang == LangEnum.EN || lang == LangEnum.TH || lang == LangEnum.TR)
            {
                s = rankInfo.level.ToString();
            }
            SetLabel(GetTrans(trans, "label_level"), s);
        }
        else if (state == (int)EnumBtnGroup.EBG_EscortValue)
        {
            SetLabel(GetTrans(trans, "label_value"), rankInfo.point);
            string s = rankInfo.level + TextData.GetText(400034);
            if (lang == LangEnum.EN || lang == LangEnum.TH || lang == LangEnum.TR)
            {
                s = rankInfo.level.ToString();
            }
            SetLabel(GetTrans(trans, "label_level"), s);
        }
        else if (state == (int)EnumBtnGroup.EBG_TowerValue)
        {
            SetLabel(GetTrans(trans, "label_value"), rankInfo.fight);
            SetActive(GetTrans(trans, "sprite_1"), true);
            // Tower layers count across the normal, difficult and shura tiers, and the label shows
            // the layer within the tier it falls in. If each GetMaxLevel returned 50, layer 120
            // exceeds 100 but not 150, so it takes the second branch and shows 20 with 3rd6; layer
            // 30 shows 30 with 3rd4.
            if (rankInfo.layer > TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL)
                + TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_SHURA))
            {
                SetSprite(GetTrans(trans, "sprite_1"), "ico_beauty_3rd7");
                SetLabel(GetTrans(trans, "label_level"), rankInfo.layer - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_DIFFICULT)
                    - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL) - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_SHURA));
            }
            else if (rankInfo.layer > TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL))
            {
                SetSprite(GetTrans(trans, "sprite_1"), "ico_beauty_3rd6");
                SetLabel(GetTrans(trans, "label_level"), rankInfo.layer - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL));
            }
            else if (rankInfo.layer > TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL))
            {
                SetSprite(GetTrans(trans, "sprite_1"), "ico_beauty_3rd5");
                SetLabel(GetTrans(trans, "label_level"), rankInfo.layer - TowerSys.Instance.GetMaxLevel(TowerDifficult.TOWER_NORMAL));
            }
            else
            {
                SetSprite(GetTrans(trans, "sprite_1"), "ico_beauty_3rd4");
                SetLabel(GetTrans(trans, "label_level"), rankInfo.layer);
            }
           
        }
        else if(state == (int)EnumBtnGroup.EBG_RTPVPValue)
        {
            SetLabel(GetTrans(trans, "label_value"), rankInfo.point);
            SetLabel(GetTrans(trans, "label_level"), rankInfo.zname);
        }
        else if (state == (int)EnumBtnGroup.EBG_RTPVP1v1Value)
        {
            // For stage level 21 the full point value follows the stage text; other levels show
            // only point modulo 100, so point 1234 shows 34.
            if (rankInfo._1v1_level == 21)
            {
                SetLabel(GetTrans(trans, "label_value"), pvp1v1Sys.GetLuaStringData("GetStageStringByStageLevel", rankInfo._1v1_level) + "-" + rankInfo.point);
            }
            else
            { 
                SetLabel(GetTrans(trans, "label_value"), pvp1v1Sys.GetLuaStringData("GetStageStringByStageLevel", rankInfo._1v1_level) + "-" + (rankInfo.point % 100));
            }
            SetLabel(GetTrans(trans, "label_level"), rankInfo.zname);
        }
        else if (state == (int)EnumBtnGroup.EBG_GuildPVEValue)
		{
			// Guild boss rows show difficulty and pattern text in the level column and the time,
			// formatted by GetSecToMSStr, in the value column.
			SetLabel(GetTrans(trans, "label_level"), GetDiffAndPatternString(rankInfo));
			SetLabel(GetTrans(trans, "label_value"), TortaDorTools.GetSecToMSStr(rankInfo.time));
		}
        else if (state == (int)EnumBtnGroup.EBG_GuildPVETeam)
        {
            SetLabel(GetTrans(trans, "label_level"), PveTeamSys.Instance.GetDiffStrByLev(rankInfo.difficul));
            SetLabel(GetTrans(trans, "label_value"), TortaDorTools.GetSecToMSStr(rankInfo.time));
        }
        else if (state == (int)EnumBtnGroup.EBG_GuildZJValue)
        {
            Transform imgTrans = GetTrans(trans, "ico");
            Transform labelTrans = GetTrans(trans, "label_level");
            // ico and label_level get fixed positions on every fill, since this tab places them
            // differently from the others sharing the layout.
            imgTrans.localPosition = new Vector3(-132f, 3.48f, 0f);
            labelTrans.localPosition = new Vector3(107f, 4.9f, 0f);
            SetActive(imgTrans, true);
            // Points up to 15 and points from 16 to 30 each pick a sprite and text; above 30
            // neither is set here.
            if (rankInfo.point <= 15)
            {
                SetSprite(imgTrans,"ico_beauty_3rd6");
                SetLabel(labelTrans, TextData.GetText(108203));
            }
            else if(rankInfo.point <= 30)
            {
                SetSprite(imgTrans,"ico_beauty_3rd7");
                SetLabel(labelTrans, TextData.GetText(108204));
            }
            // Maps the point into the range 1 to getMaxLevel(): with a max of 15, point 17 gives
            // 17 - (16 / 15) * 15 = 2, and point 15 gives 15 - 0 = 15.
            SetLabel(GetTrans(trans, "label_value"), rankInfo.point - (rankInfo.point - 1) / ExpeditionSys.Instance.getMaxLevel() * ExpeditionSys.Instance.getMaxLevel());
        }
        else
        {
            SetLabel(GetTrans(trans, "label_value"), rankInfo.fight);
            string s = rankInfo.level + TextData.GetText(400034);
            if (lang == LangEnum.EN || lang == LangEnum.TH || lang == LangEnum.TR)
            {
                s = rankInfo.level.ToString();
            }
            SetLabel(GetTrans(trans, "label_level"), s);
        }

        int vipLv = rankInfo.vip;
        Transform vipRoot = GetTrans(trans, "vip_root");
        // VIP level 0 hides the whole badge; otherwise the VIP table entry for that level supplies
        // the background icon, hidden when its headicon is empty.
        if (vipLv == 0)
        {
            SetActive(vipRoot, false);
        }
        else
        {
            SetActive(vipRoot, true);
            VIP info = ResourceSys.Instance.GetEntry<ResVIPList>(vipLv) as VIP;
            if (info.headicon != "")
            {
                SetActive(GetTrans(vipRoot, "vip_bg"), true);
                SetSpriteFromSelfAtlas(GetTrans(vipRoot, "vip_bg"), info.headicon);
            }
            else
            {
                SetActive(GetTrans(vipRoot, "vip_bg"), false);
            }
            // The number shows as V plus the level, so level 5 reads "V5".
            SetLabel(GetTrans(vipRoot, "vip_num"), "V" + vipLv);
        }

    }

    /// <summary>
    /// 打开帮助界面
    /// </summary>
    protected override void ShowHelpInfoWindow()
    {
        // Picks help title and content text ids for the current tab; both stay 0 for an unmatched
        // m_rstate, and then no help window opens.
        int title = 0;
        int content = 0;

        switch (m_rstate)
        {
            case (int)EnumBtnGroup.EBG_LvValue:   //等级排名
                title = (int)EnumText.ET_RankLv_HelpInfo_Title;
                content = (int)EnumText.ET_RankLv_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_CombatValue:   //战力排名
                title = (int)EnumText.ET_RankCombat_HelpInfo_Title;
                content = (int)EnumText.ET_RankCombat_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_PvPValue:   //战利品排名
                title = (int)EnumText.ET_RankPvP_HelpInfo_Title;
                content = (int)EnumText.ET_RankPvP_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_CharmValue:   //魅力排名
                title = (int)EnumText.ET_RankCharm_HelpInfo_Title;
                content = (int)EnumText.ET_RankCharm_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_TagMatchValue:   //逐鹿戒台
                title = (int)EnumText.ET_RankTagMatch_HelpInfo_Title;
                content = (int)EnumText.ET_RankTagMatch_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_EscortValue:   //押镖排名
                title = (int)EnumText.ET_RankEscort_HelpInfo_Title;
                content = (int)EnumText.ET_RankEscort_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_TowerValue://通天塔排名
                title = (int)EnumText.ET_RankTower_HelpInfo_Title;
                content = (int)EnumText.ET_RankTower_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_RTPVPValue:
                title = (int)EnumText.ET_RankRTPVP_HelpInfo_Title;
                content = (int)EnumText.ET_RankRTPVP_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_RTPVP1v1Value:
                title = (int)EnumText.ET_HuaShanWindowTitle2;
                // This tab passes a raw text id for its content rather than an EnumText member.
                content = 1236;
                break;
            case (int)EnumBtnGroup.EBG_GuildPVEValue:
               title = (int)EnumText.ET_RankGuildBoss_TitleTips;
               content = (int)EnumText.ET_RankGuildBoss_TipsInfo;
               break;
            case (int)EnumBtnGroup.EBG_GuildPVETeam:
                title = (int)EnumText.ET_RankGuildBoss_HelpTitle;
                content = (int)EnumText.ET_RankGuildBoss_HelpInfo;
                break;
            case (int)EnumBtnGroup.EBG_GuildZJValue:
                title = (int)EnumText.ET_RANK_GUILD_ZJ_HELP_WIDOW_TITLE;
                content = (int)EnumText.ET_RANK_GUILD_ZJ_HELP_INFO;
                break;
        }
        if (title != 0 && content != 0)
        {
            // The help window's static title, content and alignment are set before the window is
            // opened.
            HandleHelpInfoWindow.m_title = TextData.GetText(title);
            HandleHelpInfoWindow.m_content = TextData.GetText(content);
            HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0);
        }
    }

    /// <summary>
    /// 设置排行种类
    /// </summary>
    /// <param name="state"></param>
    private void ShowRankTittleKind(int state)
    {
        // Sets the category title and the value column header. The switch compares state as plain
        // integers; a state without a case leaves dealNameKind empty, so the title keeps its
        // previous text, while ranklabelName is still written with only the color prefix.
        string dealValueKind = "";
        string dealNameKind = "";
        switch (state)
        {
            case 0:   //title 种类显示
                dealNameKind = TextData.GetText(400035);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 1:
                dealNameKind = TextData.GetText(400036);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 2:
                dealNameKind = TextData.GetText(400037);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 3:
                dealNameKind = TextData.GetText(400038);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 4:
                dealNameKind = TextData.GetText(400039);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 7:
                dealNameKind = TextData.GetText(100942);
                dealValueKind = TextData.GetText(EnumText.ET_QuestEscortWindPeople);
                break;
            case 8:
                dealNameKind = TextData.GetText(170025);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 9:
                dealNameKind = TextData.GetText(182116);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 10:
                dealNameKind = TextData.GetText(187084);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 12:
                dealNameKind = TextData.GetText(189306);
                dealValueKind = TextData.GetText(EnumText.ET_QuestEscortWindPeople);
                break;
            case 13:
                dealNameKind = TextData.GetText(193155);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
            case 14:
                dealNameKind = TextData.GetText(108210);
                dealValueKind = TextData.GetText(EnumText.ET_RankWindowCombatRank);
                break;
        }
        if (!dealNameKind.Equals(""))
        {
            SetLabel(GetTrans(GetTrans("static_root"), "tittle_kind"), dealNameKind);
        }
        SetLabel(GetTrans("ranklabelName"),"[ffe1ad]"+ dealValueKind);
    }

    /// <summary>
    /// 获得副本的难度和模式
    /// </summary>
    /// <returns>The diff and pattern string.</returns>
    /// <param name="info">Info.</param>
	private string GetDiffAndPatternString(RankInfo info)
	{
        // Pattern 1 selects one text and any other value the other; the result fills the template
        // text with difficul and that pattern text, in that order.
        string patternStr = "";
        if (info.pattern == 1)
        {
            patternStr = TextData.GetText(100203);
        }
        else
        { 
            patternStr = TextData.GetText(100204); 
        }
        return TextData.GetText(189304, new string[2] { info.difficul.ToString(), patternStr });
	}
}
