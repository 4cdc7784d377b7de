/*
 * Manages the guild's booty list, several guild request messages, the rank, recruit and tips
 * windows, and the treasure tower dice game. Booty data comes from the server and is merged with
 * item IDs read from the map table for the guild's level, so every item unlocked at that level
 * appears in the list. Most windows follow the same pattern: SetWindowStatus changes the window's
 * state, and its callback looks up the window handle, then wires delegates and fills the view when
 * showing, or clears the delegates when hiding. Shared state is m_data.m_bootyData,
 * m_guildBootiesID, m_data.m_diceData, m_totalSteps and canClick. InitGuildBootyTableData must run
 * before the booty merge, and SetTreasureTowerData must run before the tower window opens on fresh
 * data.
 */
using tortador;
using zenrelin;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GuildSys : ISystem
{
    /// <summary>
    /// Sends an empty request body. On success, OnPullBootyList merges the reply into
    /// m_data.m_bootyData before onPulled runs, so the caller's callback always sees the merged
    /// list. On failure the error is only logged.
    /// </summary>
    private void PullBootyList(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_INFO, body, msg =>
        {
            OnPullBootyList(msg);
            if (onPulled != null) onPulled(msg);
        }, OnPullBootyListFailed);
    }

    private void OnPullBootyList(SCPackage msg)
    {
        if (NullUtil.IsNull(m_data.m_bootyData)) m_data.m_bootyData = new List<ZlpInfo>();
        // The server's items list replaces the cached list entirely, so anything added to local
        // entries earlier (such as reqRole entries from OnReqBooty) is dropped here.
        m_data.m_bootyData = msg.body.guildZlpInfoRsp.items;

        // Fills m_guildBootiesID with the reward item IDs unlocked at the guild's current level.
        // The merge loop below depends on this list.
        InitGuildBootyTableData(m_data.m_guildInfo.level);

        // Appends a zero-count entry for each expected ID the server did not return, so the window
        // lists every unlocked item. Example: expected IDs {101, 102, 103} and server items {101,
        // 103} give 101, 103, then an appended 102 with num 0.
        for (var i = 0; i < m_guildBootiesID.Count; ++i)
        {
            var find = false;
            for (var j = 0; j < m_data.m_bootyData.Count; j++)
            {
                if (m_guildBootiesID[i] == m_data.m_bootyData[j].itemid)
                {
                    find = true;
                    break;
                }
            }

            if (!find)
            {
                var booty = new ZlpInfo();
                booty.itemid = m_guildBootiesID[i];
                booty.num = 0;
                m_data.m_bootyData.Add(booty);
            }
        }
    }

    private void OnPullBootyListFailed()
    {
        CDebug.LogError("Pull bootylist failed");
    }

    /// <summary>
    /// Only sends the application and changes no local state. ApplyBooty updates reqRole and the
    /// window inside onSend, once the server replies.
    /// </summary>
    private void SendApplyBooty(int itemID, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildZlpSqReq = new CSGuildZlpSqReq();
        body.guildZlpSqReq.itemid = itemID;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_REQ, body, onSend, OnSendApplyBootyFailed);
    }

    private void OnSendApplyBootyFailed()
    {
        CDebug.LogError("Request guild booty info failed");
    }

    /// <summary>
    /// Sends the item ID and the role ID together under the CS_LOGIC_CMD_GUILD_ZLP_FEN command. No
    /// local data is changed; the reply goes to onSend.
    /// </summary>
    private void SendGuildBootyFenReq(int itemID, int rid, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildZlpFenReq = new CSGuilZlpFenReq();
        body.guildZlpFenReq.itemid = itemID;
        body.guildZlpFenReq.rid = rid;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_FEN, body, onSend, OnSendGuildBootyFenFailed);
    }

    private void OnSendGuildBootyFenFailed()
    {
        CDebug.LogError("Request guild booty info failed");
    }

    /// <summary>
    /// isPupop is passed through as the last argument of SendNetMsg. The three arguments before it
    /// are fixed at false, false and null.
    /// </summary>
    private void PullGuildMineData(NetMsgCallBack onSend = null, bool isPupop = false)
    {
        var body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>()
          .SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_DATA, body, onSend, OnPullGuildMineDataFailed, false, false, null, isPupop);
    }


    /// <summary>
    /// When CheckIsRequestNetData returns true, nothing is sent and onSend is never called, so
    /// callers must not rely on the callback always firing.
    /// </summary>
    private void PullGuildFubenData(NetMsgCallBack onSend = null)
    {
        if (GameRoot.GetGameSystem<GuildSys>().CheckIsRequestNetData())
            return;
        var body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>()
            .SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_DATA, body, onSend, OnPullGuildFubenDataFailed);
    }

    private void OnPullGuildFubenDataFailed()
    {
        CDebug.LogError("Request guild fuben info failed");
    }

    private void OnPullGuildMineDataFailed()
    {
        CDebug.LogError("pull guild mine data failed");
    }


    /// <summary>
    /// Goes through WindowRoot.SendNetRequest rather than CNetSys, and any failure handling comes
    /// only from the caller's onFail.
    /// </summary>
    private void SendGuildMineStartReq(int mineType, NetMsgCallBack onSend = null, NetMsgFailCallBack onFail = null)
    {
        var body = new CSPackageBody();
        body.guildMineStartReq = new CSGuildMineStartReq();
        body.guildMineStartReq.miner = mineType;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_START, body, onSend, onFail);
    }


    private void OnSendGuildMineStartReqFailed()
    {
        CDebug.LogError("send guild mine req failed");
    }

    /// <summary>
    /// The lambda runs after the window manager has applied the new state. Showing wires the view
    /// and head-click delegates; hiding only clears the window's delegates.
    /// </summary>
    private void ShowGuildRankWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_rank_ui_window, RessType.RT_Window
            , show, 0, "", () =>
            {
                var guildWindow = GetGuildRankWindow();
                if (NullUtil.IsNull(guildWindow))
                {
                    CDebug.LogError("open guild window error");
                    return;
                }

                if (show)
                {
                    guildWindow.m_onViewClicked = ViewGuild;
                    guildWindow.m_onHeadClicked =
                       (gid, userHeadHud, guildNameHud, titleType) => ShowWatchUIByGid(gid, userHeadHud, guildNameHud, titleType);

                    // On the first open, pulls one page of m_maxPullGuildNum guilds starting at
                    // m_curPulledGuildOff. Later opens reuse the cached m_guilds without a
                    // request.
                    if (NullUtil.IsNull(m_guilds))
                    {
                        var cur = m_curPulledGuildOff;
                        PullGuildList(cur, (msg) =>
                        {
                            if (NullUtil.IsNull(m_guilds))
                                m_guilds = new List<GuildListItem>();

                            AddGuilds(msg.body.guildListRsp.items);  

                            // A negative offset is reset to zero before the returned count is
                            // added. Example: an offset of -1 with 20 items returned gives a new
                            // offset of 20.
                            if (m_curPulledGuildOff < 0)
                                m_curPulledGuildOff = 0;

                            m_curPulledGuildOff += msg.body.guildListRsp.items.Count;
                            guildWindow.RefreshRankWindow(m_guilds);
                        }, m_maxPullGuildNum);
                    }
                    else
                        guildWindow.RefreshRankWindow(m_guilds);
                }
                else
                {
                    guildWindow.ClearDelegate();
                }



            });
    }

    /// <summary>
    /// Looks up the window root by its enum, then casts it to the rank window type. Either failure
    /// logs an error and returns null.
    /// </summary>
    private HandleGuildRankWindow GetGuildRankWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_rank_ui_window);

        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        var guildWindow = window as HandleGuildRankWindow;

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }


        return guildWindow;
    }

    private void ShowRecruitGuildWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_recruit_ui_window, RessType.RT_Window,
            show, 0, "", () =>
            {
                var guildWindow = GetGuildRecruitWindow();
                if (NullUtil.IsNull(guildWindow))
                {
                    CDebug.LogError("get guild recruit window error");
                    return;
                }

                if (show)
                {
                    guildWindow.m_onSaveClicked = SaveRecruit;
                    // The second argument is true only when audit equals 0.
                    guildWindow.RefreshWindow(m_data.m_guildInfo.newer_fight, m_data.m_guildInfo.audit == 0 ? true : false);
                }
                else
                {
                    guildWindow.ClearDelegate();
                }

            });
    }

    /// <summary>
    /// Local recruit settings are updated and the window is closed only after the server accepts.
    /// If the request fails, the window stays open with its edits.
    /// </summary>
    private void SaveRecruit(int combatValue, bool autoJoin)
    {
        SendSetRecruitCondition(combatValue, autoJoin, (SCPackage msg) =>
        {
            SetGuildRecruitCondition(combatValue, autoJoin);
            ShowRecruitGuildWindow(false);
        });
    }

    private HandleGuildRecruitWindow GetGuildRecruitWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_recruit_ui_window);
        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        var guildWindow = window as HandleGuildRecruitWindow;
        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        return guildWindow;
    }

    /// <summary>
    /// There are three cases. With no ID list, the list is built from the table and then pulled.
    /// With IDs but no booty data, only the pull runs. With both, the window refreshes from the
    /// cache and no request is sent.
    /// </summary>
    public void ShowShopInfoWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_ui_window, RessType.RT_Window
            , show, 0, "", () =>
            {
                var shopWindow = GetShopWindow();

                if (NullUtil.IsNull(shopWindow))
                {
                    CDebug.LogError("open shop window error");
                    return;
                }

                if (show)
                {
                    shopWindow.m_onBootyClicked = ViewBooty;
                    shopWindow.m_onShopClicked = ViewShop;
                    shopWindow.m_onDetailClicked = ViewItemDetail;
                    shopWindow.m_onApplyClicked = ApplyBooty;

                    if (NullUtil.IsNull(m_guildBootiesID))
                    {
                        InitGuildBootyTableData(m_data.m_guildInfo.level);
                        UpdateZlpListInfo();
                    }
                    else if (NullUtil.IsNull(m_data.m_bootyData))
                    {
                        UpdateZlpListInfo();
                    }
                    else
                        shopWindow.RefreshBootyWindow(m_data.m_bootyData);
                }
                else
                    shopWindow.ClearDelegate();
            });
    }

    /// <summary>
    /// The window is looked up before the request and captured by the callback. The pull and the
    /// refresh happen only if the window exists at call time.
    /// </summary>
    private void UpdateZlpListInfo()
    {
        var shopWindow = GetShopWindow();

        if (NullUtil.IsNull(shopWindow))
        {
            CDebug.LogError("open shop window error");
            return;
        }

        PullBootyList(msg =>
        {
            shopWindow.RefreshBootyWindow(m_data.m_bootyData);
        });
    }

    /// <summary>
    /// Returns without creating the list when m_guildInfo is null. Otherwise it collects the unique
    /// stageReward and finishReward item IDs of each map whose openlevel is at or below guildLevel.
    /// Example: at level 3, a map opening at 1 counts and a map opening at 5 does not.
    /// </summary>
    private void InitGuildBootyTableData(int guildLevel)
    {
        if (NullUtil.IsNull(m_data.m_guildInfo)) return;
        if (NullUtil.IsNull(m_guildBootiesID)) m_guildBootiesID = new List<int>();

        var maps = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGongHuiMapList>();

        foreach (var map in maps)
        {
            var resMap = map.Value as ResGongHuiMap;
            if (resMap.openlevel <= guildLevel)
            {
                for (var j = 0; j < resMap.stageReward.Count; ++j)
                {
                    var itemID = resMap.stageReward[j].id;
                    // The Contains check keeps duplicate IDs out. The list is never cleared here,
                    // so IDs build up across calls until ClearBootyList sets it to null.
                    if (!m_guildBootiesID.Contains(itemID))
                        m_guildBootiesID.Add(itemID);
                }

                for (var j = 0; j < resMap.finishReward.Count; ++j)
                {
                    var itemID = resMap.finishReward[j].id;
                    if (!m_guildBootiesID.Contains(itemID))
                        m_guildBootiesID.Add(itemID);
                }
            }
        }
    }

    private void RefreshGuildShopWindow()
    {
        var shopWindow = GetShopWindow();

        if (NullUtil.IsNull(shopWindow))
        {
            CDebug.LogError("open shop window error");
            return;
        }

        shopWindow.RefreshBootyWindow(m_data.m_bootyData);
    }

    /// <summary>
    /// A failed lookup returns null. A failed cast is logged and the null result of `as` is still
    /// returned.
    /// </summary>
    private HandleGuildShopWindow GetShopWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_booty_ui_window);
        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open shop window error");
            return null;
        }

        var guildWindow = window as HandleGuildShopWindow;
        if (NullUtil.IsNull(guildWindow))
            CDebug.LogError("open shop window error");       

        return guildWindow;
    }

    private void ViewBooty()
    {
        ShowShopInfoWindow(true);
    }

    private void ViewShop()
    {
        HandleMainCity3DWindow.OpenStore(StoreSys.EnumStoreType.EST_Booty);
    }

    private void ViewItemDetail(int index)
    {
        ShowBootyApplyWindow(index, true);
    }

    /// <summary>
    /// index is the position in m_data.m_bootyData, matching the order the shop window was given.
    /// </summary>
    private void ApplyBooty(int index)
    {
        if (m_data.m_bootyData.Count <= index)
        {
            CDebug.LogError("booty out of range " + index);
            return;
        }

        var itemID = m_data.m_bootyData[index].itemid;

        // A positive result means the current role has already applied for some item. In that case
        // the player must confirm the switch in the tips window before anything is sent.
        var bootyApplyedID= IsSelfAppliedBooty();
        if (bootyApplyedID > 0)
        {
            var bootyApplyedData = GetBootyByID(bootyApplyedID);

            if (NullUtil.IsNull(bootyApplyedData))
            {
                CDebug.LogError("no this booty " + bootyApplyedID);
                return;
            }

            var applyedItemRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(bootyApplyedID) as ResItem;
            var requestItemRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemID) as ResItem;

            // The rank is the current role's 1-based position in that item's reqRole list and is
            // shown in the confirmation text.
            var bootyRank = GetBootyRank(bootyApplyedID, (int)CAccMgr.Instance.RID);

            string title = TextData.GetText(EnumText.ET_Guild422);
            string desc = TextData.GetText(EnumText.ET_Guild421, applyedItemRes.name, TortaDorTools.GetChineseNumeric(bootyRank), requestItemRes.name);

            ShowGuildTipsWindow(true, title, desc, () =>
            {
                // After confirmation and server success, the tips window closes, the role is
                // recorded locally, and the shop window and red point refresh.
                SendApplyBooty(itemID, msg =>
                   {
                       ShowGuildTipsWindow(false, "", "", null, null);
                       OnReqBooty(itemID);
                       RefreshGuildShopWindow();
                       CheckBootyRedPoint();
                   });
            }, () =>
            {
                ShowGuildTipsWindow(false, "", "", null, null);
            });

            return;
        }

        // With no earlier application, the request is sent directly without any confirmation.
        SendApplyBooty(itemID, msg =>
        {
            OnReqBooty(itemID);
            RefreshGuildShopWindow();
            CheckBootyRedPoint();
        });


    }

    /// <summary>
    /// Adds the current role ID to the first entry whose itemid matches, and skips the add if the
    /// role is already listed. If the item is not in the list, nothing happens.
    /// </summary>
    private void OnReqBooty(int itemID)
    {
        for (var i = 0; i < m_data.m_bootyData.Count; ++i)
        {
            if (m_data.m_bootyData[i].itemid == itemID)
            {
                if (!m_data.m_bootyData[i].reqRole.Contains(CAccMgr.Instance.RID))
                    m_data.m_bootyData[i].reqRole.Add(CAccMgr.Instance.RID);

                return;
            }
        }
    }

    /// <summary>
    /// Returns bootyID when the current role appears in that item's reqRole, otherwise -1. An item
    /// missing from the list is also logged as an error.
    /// </summary>
    public int IsSelfAppliedBooty(int bootyID)
    {
        var booty = GetBootyByID(bootyID);
        if(NullUtil.IsNull(booty))
        {
            CDebug.LogError("no this booty " + bootyID);
            return -1;
        }

        for(var i=0; i< booty.reqRole.Count; ++i)
        {
            if (booty.reqRole[i] == CAccMgr.Instance.RID)
                return bootyID;
        }

        return -1;
    }

    /// <summary>
    /// Scans data.reqRole for the current role ID and returns data.itemid on a match, otherwise -1.
    /// There is no null check on data.
    /// </summary>
    public int IsSelfAppliedBooty(ZlpInfo data)
    {       
        for (var i = 0; i < data.reqRole.Count; ++i)
        {
            if (data.reqRole[i] == CAccMgr.Instance.RID)
                return data.itemid;
        }

        return -1;
    }

    /// <summary>
    /// Returns the ID of the first item, in list order, that the current role has applied for.
    /// Returns -1 when there is none or when the data is missing. Because callers test id &gt; 0,
    /// an item ID of 0 or less counts as not applied.
    /// </summary>
    public int IsSelfAppliedBooty()
    {
        if(m_data != null && m_data.m_bootyData != null)
        {
            for (var i = 0; i < m_data.m_bootyData.Count; ++i)
            {
                var id = IsSelfAppliedBooty(m_data.m_bootyData[i]);
                if (id > 0)
                    return id;
            }
        }

        return -1;
    }

    /// <summary>
    /// A linear search that returns the first entry with a matching itemid, or null if none
    /// matches.
    /// </summary>
    private ZlpInfo GetBootyByID(int bootyID)
    {
        for (var i = 0; i < m_data.m_bootyData.Count; ++i)
        {
           if(m_data.m_bootyData[i].itemid == bootyID)
                return m_data.m_bootyData[i];
        }

        return null;
    }

    /// <summary>
    /// Returns the 1-based position of rid in the item's reqRole list. Example: reqRole [7, 42, 9]
    /// with rid 42 returns 2. Returns -1 when either the item or the role is absent.
    /// </summary>
    public int GetBootyRank(int bootyID, int rid)
    {
        for (var i = 0; i < m_data.m_bootyData.Count; ++i)
        {
            if (m_data.m_bootyData[i].itemid == bootyID)
            {
                for(var j = 0; j < m_data.m_bootyData[i].reqRole.Count; ++j)
                {
                    if (rid == m_data.m_bootyData[i].reqRole[j])
                        return j + 1;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Only the ID list is reset. The next ShowShopInfoWindow then rebuilds it from the table and
    /// pulls fresh booty data.
    /// </summary>
    private void ClearBootyList()
    {
        m_guildBootiesID = null;
    }
    #region tips window

    /// <summary>
    /// Looks up the text for both enum values only when showing. Hiding ignores the arguments and
    /// passes empty values.
    /// </summary>
    private void ShowGuildTipsWindow(bool isShow = true, EnumText title = EnumText.ET_NONE, EnumText content = EnumText.ET_NONE, Action onConfirm = null, Action onCancel = null)
    {
        if (isShow)
        {
            var t = TextData.GetText(title);
            var c = TextData.GetText(content);
            ShowGuildTipsWindow(isShow, t, c, onConfirm, onCancel);
        }
        else
            ShowGuildTipsWindow(isShow, "", "", null, null);
    }

    /// <summary>
    /// 0.onConfirm不为null, onCancel为null; 1. 公会解散; 2. 退出公会; 3. 转让帮主; 4. 删除成员
    /// 1.onConfirm不为null, onCancel不为null; 1.退出公会; 2. 退出申请;
    /// 确认按钮事件
    /// 取消按钮事件
    /// </summary>
    private void ShowGuildTipsWindow(bool show, string title, string content = "", Action onConfirm = null, Action onCancel = null)
    {
        // Both confirm slots receive the same onConfirm action, so either confirm button runs it.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_tips_ui_window, RessType.RT_Window,
            show, 0, "", () =>
            {
                var guildWindow = GetGuildTipWindow();
                if (NullUtil.IsNull(guildWindow))
                {
                    CDebug.LogError("open guild window error");
                    return;
                }

                if (show)
                {
                    guildWindow.m_onConfirm1Clicked = onConfirm;
                    guildWindow.m_onConfirm2Clicked = onConfirm;
                    guildWindow.m_onCancelClicked = onCancel;

                    // Layout 1 is used unless both callbacks are non-null, in which case layout 2
                    // is used. Example: onConfirm set and onCancel null gives 1.
                    var confirmContainerType = 1;
                    if (onConfirm != null && onCancel != null)
                        confirmContainerType = 2;

                    guildWindow.RefreshView(title, content, confirmContainerType);
                }
                else
                    guildWindow.ClearDelegate();
            });
    }

    private HandleGuildTipsWindow GetGuildTipWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_tips_ui_window);

        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        var guildWindow = window as HandleGuildTipsWindow;

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        return guildWindow;
    }

    #endregion
    #region tips2 window
    private HandleGuildTips2Window GetGuildTips2Window()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_tips2_ui_window);

        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }

        var guildWindow = window as HandleGuildTips2Window;

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }


        return guildWindow;
    } 

    /// <summary>
    /// A shortcut used mostly for hiding; it passes empty text, a zero combat value and no
    /// callback.
    /// </summary>
    private void ShowGuildTips2Window(bool show = true)
    {
        ShowGuildTips2Window("", "", 0,null, show);
    }

    private void ShowGuildTips2Window(string title, string content, int combatValue, Action onConfirm, bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_tips2_ui_window, RessType.RT_Window,
            show, 0, "", () =>
            {
                var guildWindow = GetGuildTips2Window();
                if (NullUtil.IsNull(guildWindow))
                {
                    CDebug.LogError("get guild join window error");
                    return;
                }

                if (show)
                {
                    guildWindow.m_onApply = onConfirm;
                    var combatStr = "";

                    // Picks one of two prefix tags depending on whether the required combatValue
                    // is above the player's current total combat. Example: a requirement of 5000
                    // against 4000 takes the first branch.
                    if (combatValue > CombatValue.GetCurrentTotalAttackCombat())
                        combatStr = "[ff0e0e]" + combatValue;
                    else
                        combatStr = "[05d300]" + combatValue;

                    guildWindow.RefreshView(title, content, combatStr);
                }
                else
                    guildWindow.ClearDelegate();
            });
    }
    #endregion

    #region guild treasure tower

    /// <summary>
    /// When showing without cached dice data, the tower info is pulled first, stored, and then the
    /// window opens. With cached data the window opens at once. Hiding sets the window's status and
    /// then clears its delegates.
    /// </summary>
    public void ShowGuildTreasureTowerWindow(bool show = true)
    {
        if (show)
        {
            if (NullUtil.IsNull(m_data.m_diceData))
                PullTreasureTowerInfo((msg) =>
                    {
                        SetTreasureTowerData(msg);
                        OpenTreasureTowerGuildWindow();
                    }, true);

            else
            {
                OpenTreasureTowerGuildWindow();
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, show, 0, "");
            var guildWindow = GetGuildTreasureTowerWindow();
            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("open guild window error");
                return;
            }

            guildWindow.ClearDelegate();
        }

    }

    /// <summary>
    /// Stores the reply object itself and decrements its currGrid by one. It then derives the total
    /// step count. Example: with m_steps 10, layer 3 and a server currGrid of 5, currGrid becomes 4
    /// and m_totalSteps is 2 * 10 + 4 = 24.
    /// </summary>
    private void SetTreasureTowerData(SCPackage msg)
    {
        m_data.m_diceData = msg.body.guildDiceDataRsp;

        m_data.m_diceData.currGrid -= 1;
        m_totalSteps = (m_data.m_diceData.layer - 1) * m_steps + m_data.m_diceData.currGrid;

        CheckTreasureRedPoint();
    }

    /// <summary>
    /// Wires the buy, roll, box, press, move-end and number-refresh delegates, then draws the view
    /// from m_data.m_diceData.
    /// </summary>
    private void OpenTreasureTowerGuildWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_treasuretower_ui_window, RessType.RT_Window,
           true, 0, "", () =>
           {
               var guildWindow = GetGuildTreasureTowerWindow();

               if (NullUtil.IsNull(guildWindow))
               {
                   CDebug.LogError("open guild window error");
                   return;
               }

               guildWindow.m_onBuyClicked = BuyRollTimes;

               guildWindow.m_onRollClicked = Roll;

               guildWindow.m_onBoxClicked = ReceiveAward;

               guildWindow.m_onBoxPressed = ShwoBoxReward;

               guildWindow.m_onMoveEnd = OnMoveEnd;

               guildWindow.refreshNum = RefreshNums;
               guildWindow.RefreshView(m_data.m_diceData);
           });

        // canClick is set right after the status call, without waiting for the window callback to
        // run.
        canClick = true;
    }

    private void RefreshTreasureTowerGuildWindow()
    {
        var guildWindow = GetGuildTreasureTowerWindow();

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return;
        }

        if (guildWindow.m_open)
            guildWindow.RefreshView(m_data.m_diceData);
    }

    private void BuyRollTimes()
    {
        // Buying is refused once used plus remaining rolls reach the purchase cap plus the base
        // count plus gift_times. Example: constants 5 and 3 with gift_times 1 give a cap of 9, so
        // times 6 plus surplus_times 3 is refused.
        if (m_data.m_diceData.surplus_times + m_data.m_diceData.times >= (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyTimes) + (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceTime) + m_data.m_diceData.gift_times)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild442));
            return;
        }
        else
        {
            // Sets static fields on BuyDiamondWindow before opening it, so the popup reads the
            // cost text, the count text and the purchase type when it opens.
            BuyDiamondWindow.desTitle = TextData.GetText(EnumText.ET_Guild437, ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyCost).ToString());
            // The count shown is times + surplus_times - (5 + gift_times). Example: times 4,
            // surplus_times 3 and gift_times 1 show 1.
            BuyDiamondWindow.desContent = TextData.GetText(EnumText.ET_Guild467, (m_data.m_diceData.times + m_data.m_diceData.surplus_times - (5 + m_data.m_diceData.gift_times)).ToString());
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_BuyCangbaoge, 0, null, EnumUISounds.ES_Buy);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0, "");
        }
    }

    /// <summary>
    /// The cost is times multiplied by the per-roll diamond constant. Local surplus_times increases
    /// only after the server confirms the purchase.
    /// </summary>
    public void BuyTimes(int times)
    {
        if (CheckDiamondEnough(times * (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyCost)))
        {
            SendBuyDiceTimes(times, msg =>
            {
                m_data.m_diceData.surplus_times += times;
                RefreshTimes();
                CheckTreasureRedPoint();
            });
        }
        else
        {
            WindowRoot.HandleDiamondNotEngough();
        }
    }

    /// <summary>
    /// Updates only the remaining-roll count, and only while the window is open.
    /// </summary>
    public void RefreshTimes()
    {
        var guildWindow = GetGuildTreasureTowerWindow();

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return;
        }

        if (guildWindow.m_open)
            guildWindow.SetTimes(m_data.m_diceData.surplus_times);
    }

    private void RefreshNums()
    {
        var guildWindow = GetGuildTreasureTowerWindow();

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return;
        }

        if (guildWindow.m_open)
            guildWindow.RefreshNumberDisplay(m_data.m_diceData);
    }

    /// <summary>
    /// canClick is cleared before anything else, and this method does not set it back.
    /// </summary>
    private void Roll()
    {
        canClick = false;

        var guildWindow = GetGuildTreasureTowerWindow();

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return;
        }
        // The delayed-refresh flag is set on PackSys before the request is sent.
        PackSys.CreateInstance().m_isNeedDelayRefresh = true;
        SendRollDice(msg =>
        {
            if (!guildWindow.isJump)
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_cangbaoge_shaizi);
            }
            // The window animates the same rolled number that advances m_totalSteps, which keeps
            // the step count matched with the board.
            guildWindow.StartRoll(msg.body.guildDiceStartRsp.num);
            m_totalSteps += msg.body.guildDiceStartRsp.num;

            // Moves one roll from the remaining count to the used count. A negative remaining
            // value is clamped to zero and logged.
            m_data.m_diceData.times += 1;
            m_data.m_diceData.surplus_times -= 1;

            if (m_data.m_diceData.surplus_times < 0)
            {
                m_data.m_diceData.surplus_times = 0;
                CDebug.LogError("dice surplus time error");
            }

            guildWindow.SetTimes(m_data.m_diceData.surplus_times);

            CheckTreasureRedPoint();
        });
    }

    private void ReceiveAward(int floor)
    {
        // floor is 1-based and maps to rewardStatus[floor - 1]; only status 1 proceeds. Example:
        // floor 3 reads index 2. After the server succeeds, the status is set to 2 and the box is
        // updated.
        if (m_data.m_diceData.rewardStatus[floor - 1] != 1) return;

        PackSys.CreateInstance().m_isNeedDelayRefresh = true;
        SendGetTreasureTowerFloorReward(floor, msg =>
        {
            var guildWindow = GetGuildTreasureTowerWindow();

            if (NullUtil.IsNull(guildWindow))
            {
                CDebug.LogError("open guild window error");
                return;
            }
            m_data.m_diceData.rewardStatus[floor - 1] = 2;
            guildWindow.SetBoxState(floor);

            HandleMainCity3DWindow.UpdateTrasureUI();
            CheckTreasureRedPoint();
            TortaDorTools.ShowRewardList(msg.body.guildDiceRewardRsp.items);

        });
    }

    /// <summary>
    /// Uses the first ResCangbaoge row with type 2 and returns after building its tips. If no such
    /// row exists, nothing is shown.
    /// </summary>
    private void ShwoBoxReward(int floor, bool show = true)
    {
        var guildWindow = GetGuildTreasureTowerWindow();

        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("get guild window error");
            return;
        }

        if (show)
        {
            var datas = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCangbaogeList>();

            foreach (var data in datas)
            {
                var res = data.Value as ResCangbaoge;
                if (res.type == 2)
                {
                    var icons = new List<string>();
                    var qualitys = new List<int>();
                    var names = new List<string>();

                    for (var i = 0; i < res.reward.Count; ++i)
                    {
                        var item = res.reward[i];
                        var itemRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id) as ResItem;

                        icons.Add(itemRes.icon);
                        qualitys.Add(itemRes.quality);
                        // The reward count is scaled by the constant at EC_GuildDiceReward1 offset
                        // by floor - 1, and the int cast drops any fraction. Example: floor 2
                        // reads the next constant, and num 10 times 1.5 shows x15.
                        names.Add(itemRes.name + " x" + (int)(item.num * ConstantsData.GetValue(EnumConstants.EC_GuildDiceReward1 + floor - 1)));
                    }
                    guildWindow.ShowRewardTips(show, icons, qualitys, names);
                    return;

                }
            }
        }
        else
        {
            guildWindow.ShowRewardTips(show, null, null, null);
        }

    }

    #endregion
}
