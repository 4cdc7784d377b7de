/*
 * Runs the guild member-management popup, the member and approval list window, the guild menu with
 * its feature entries, the mining activity, and the handling of server pushes about guild
 * membership. Most Show methods open a window through TortaDorWindowMgr and, in the callback run
 * after opening, fetch the typed handler through a Get*Window helper. They then wire its click
 * delegates to methods here and redraw it from m_data; the hide paths clear those delegates. When
 * the members, applicants or mine data in m_data are still null, they are pulled from the server
 * first, and the window is drawn in the network callback. Mining checks limits and cost locally,
 * sends a request, and turns the response into a reward list and a result window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using System;

public partial class GuildSys : ISystem
{
    /// <summary>
    /// Builds the list of actions the local player may apply to member rid and shows them at pos.
    /// m_memberOps and m_memberOpsTxts are parallel lists filled together by AddOpWindowOps, so the
    /// index the window reports on click maps straight to an operation in OpMember(int). Passing
    /// show = false hides the window and drops its delegate.
    /// </summary>
    private void ShowGuildMemberOpWindow(Vector3 pos, int rid = 0, bool show = true)
    {
        if (show)
        {
            int selfTitle = m_data.m_selfInfo.job;
            GuildTitleType targetTitle = GetGuildMemberTitle(rid);
            // The popup only opens when the player's own job number is strictly lower than the
            // target's title value; equal or higher values return before anything is shown or
            // stored.
            if (selfTitle >= (int)targetTitle)
            {
                return;
            }
            // The window is switched on before the handler is fetched, because
            // GetGuildMemberOpWindow reads the window root from the manager.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, true);
            HandleGuildMemberOpWindow wnd = GetGuildMemberOpWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open guild window error");
                return;
            }
            // Remembered so that OpMember(int), which only receives a list index, knows which
            // member the chosen action targets.
            m_curSelectedMember = rid;
            if (NullUtil.IsNull(m_memberOpsTxts))
            {
                m_memberOpsTxts = new List<string>();
            }
            // Both lists are reused across openings and are cleared here, so entries from a
            // previously selected member never leak into the new menu.
            m_memberOpsTxts.Clear();
            if (NullUtil.IsNull(m_memberOps))
            {
                m_memberOps = new List<GuildOperatorType>();
            }
            m_memberOps.Clear();
            // Job 2 gets only Kick. Job 1 gets three entries, whose second one is Demoted for a
            // General target or Promotion for a Member target. Job 1 with any other target title,
            // and any job other than 1 or 2, adds nothing, so the window opens with an empty list.
            if (selfTitle == 2)
            {
                AddOpWindowOps(EnumText.ET_Guild314, GuildOperatorType.Kick);
            }
            else if (selfTitle == 1)
            {
                if (targetTitle == GuildTitleType.General)
                {
                    AddOpWindowOps(EnumText.ET_Guild314, GuildOperatorType.Kick);
                    AddOpWindowOps(EnumText.ET_Guild351, GuildOperatorType.Demoted);
                    AddOpWindowOps(EnumText.ET_Guild353, GuildOperatorType.Transfer);
                }
                else if (targetTitle == GuildTitleType.Member)
                {
                    AddOpWindowOps(EnumText.ET_Guild314, GuildOperatorType.Kick);
                    AddOpWindowOps(EnumText.ET_Guild352, GuildOperatorType.Promotion);
                    AddOpWindowOps(EnumText.ET_Guild353, GuildOperatorType.Transfer);
                }
            }

            // Reassigned on every opening because the hide path calls ClearDelegate on the window.
            wnd.m_onBtnClicked = OpMember;
            wnd.RefreshView(m_memberOpsTxts, pos);
        }
        else
        {
            // Hiding uses the same window enum; the handler is fetched afterwards only to clear
            // its click delegate.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, false);
            HandleGuildMemberOpWindow wnd = GetGuildMemberOpWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open guild window error");
                return;
            }
            wnd.ClearDelegate();
        }
    }

    /// <summary>
    /// Adds the operation and its display text at the same index. Calling the two Adds in this
    /// order keeps the lists the same length, which OpMember(int) depends on.
    /// </summary>
    private void AddOpWindowOps(EnumText textID, GuildOperatorType opType)
    {
        m_memberOps.Add(opType);
        m_memberOpsTxts.Add(TextData.GetText(textID));
    }

    /// <summary>
    /// Closes the popup, then turns the clicked row index into an operation. index must lie within
    /// the list built by the last ShowGuildMemberOpWindow call, or the list lookup throws.
    /// </summary>
    private void OpMember(int index)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, false);
        var opType = m_memberOps[index];
        // Hands the stored member id and the chosen operation to the two-argument OpMember
        // overload.
        OpMember(m_curSelectedMember, opType);
    }

    #region  HandleGuildMemberOpWindow

    /// <summary>
    /// Returns the member-operation handler, or null with a logged error when the manager has no
    /// root for that window or the root is of another type.
    /// </summary>
    HandleGuildMemberOpWindow GetGuildMemberOpWindow()
    {
        WindowRoot oriWnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_member_manage_ui_window);
        if (NullUtil.IsNull(oriWnd))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        HandleGuildMemberOpWindow wnd = oriWnd as HandleGuildMemberOpWindow;
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        return wnd;
    }

    #endregion

    #region GuildMemberWindow

    /// <summary>
    /// Opens or closes the member window; all work happens in the callback given to
    /// SetWindowStatus. When opening, it wires nine click delegates to this class. It then draws
    /// the member list, pulling the members from the server first if none are cached.
    /// </summary>
    private void ShowGuildMemberWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            HandleGuildMemberWindow wnd = GetGuildMemberWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open guild window error");
                return;
            }
            if (show)
            {
                wnd.m_onSetClicked = SetRecruit;
                wnd.m_onPublishClicked = PublishRecruit;
                wnd.m_onRefuseClicked = OneKeyReject;
                wnd.m_onMemberClicked = ViewMember;
                wnd.m_onCheckClicked = ShowApprovalList;
                wnd.m_onApprovalItemClicked = ApprovalApply;
                wnd.m_onMemberItemClicked = MemberOperation;
                wnd.m_onHeadClicked = ShowWatchUI;
                wnd.m_onCloseClicked = RefreshGuildInfo;

                // A null member list means no members have been loaded. The pull callback stores
                // them, sorts them, and draws them, and the return skips the immediate draw so the
                // list is shown only once the data exists.
                if (NullUtil.IsNull(m_data.m_guildMembers))
                {
                    NetMsgCallBack cb = (msg) =>
                    {
                        m_data.m_guildMembers = msg.body.guildMembersRsp.members;
                        SortGuildMember();
                        ShowMemberList();
                    };
                    PullGuildMembers(cb);
                    return;
                }

                ShowMemberList();
            }
            else
            {
                wnd.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// Redraws the member window from the cached members, applicants and self info. It does nothing
    /// when the window is closed, because pull callbacks can arrive after the player has left it.
    /// </summary>
    public void ShowMemberList()
    {
        HandleGuildMemberWindow wnd = GetGuildMemberWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("get guild main window error");
            return;
        }
        if (wnd.m_open)
        {
            wnd.RefreshMemberWindow(m_data.m_guildMembers, m_data.m_guildApplicants, m_data.m_selfInfo);
        }
    }

    /// <summary>
    /// Redraws the member window with the extra flags false and isPushed. It skips the redraw while
    /// the window is closed, for the same reason as ShowMemberList.
    /// </summary>
    private void RefreshApprovalList(bool isPushed = false)
    {
        HandleGuildMemberWindow wnd = GetGuildMemberWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("get guild manage window error");
            return;
        }
        if (wnd.m_open)
        {
            wnd.RefreshMemberWindow(m_data.m_guildMembers, m_data.m_guildApplicants, m_data.m_selfInfo, false, isPushed);
        }
    }

    /// <summary>
    /// Wired as the member window's close handler, so closing it refreshes the guild menu from
    /// m_data.
    /// </summary>
    public void RefreshGuildInfo()
    {
        RefreshGuildManageWindow();
    }

    /// <summary>
    /// Sends the reject-all request. Only after the server answers does it clear local
    /// applications, redraw the member window and raise Guild_OneKeyReject. A failed request leaves
    /// the local list untouched.
    /// </summary>
    private void OneKeyReject()
    {
        SendOneKeyReject(msg =>
        {
            ResetGuildApplications();
            HandleGuildMemberWindow wnd = GetGuildMemberWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("get guild manage window error");
                return;
            }
            wnd.RefreshMemberWindow(m_data.m_guildMembers, m_data.m_guildApplicants, m_data.m_selfInfo,false);
            EventSys.Instance.AddEvent(EEventType.Guild_OneKeyReject);
        });
    }

    /// <summary>
    /// Unlike the menu and popup helpers, this one returns null without logging. Callers such as
    /// OnDisBandGuild probe it when the window may not exist.
    /// </summary>
    HandleGuildMemberWindow GetGuildMemberWindow()
    {
        WindowRoot oriWnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_member_ui_window);
        if (NullUtil.IsNull(oriWnd))
        {
            return null;
        }
        HandleGuildMemberWindow wnd = oriWnd as HandleGuildMemberWindow;
        if (NullUtil.IsNull(wnd))
        {
            return null;
        }
        return wnd;
    }
    #endregion
    
    #region GuildMenuWindow

    /// <summary>
    /// Opens or closes the guild menu window and, when opening, wires its seven buttons before
    /// drawing guild info and self info.
    /// </summary>
    private void ShowGuildMenuWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, RessType.RT_Window, show, -1, "", () =>
        {
            HandleGuildMenuWindow wnd = GetGuildMenuWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open guild window error");
                return;
            }
            if (show)
            {
                wnd.m_onInfoClicked = ShowGuildMenuItemWindow;
                wnd.m_onAnnounceClicked = OnChangeAnnounce;
                wnd.m_onDisbandClicked = DisbandOrQuitGuild;
                wnd.m_onRankClicked = ViewRank;
                wnd.m_onManageClicked = ViewMember;
                wnd.m_onNoteClicked = ViewLog;
                wnd.m_onReNameClicked = ReGuildName;

                wnd.RefreshWindow(m_data.m_guildInfo, m_data.m_selfInfo);
            }
            else
            {
                wnd.ClearDelegate();
            }
        });
    }
    
    /// <summary>
    /// Redraws the menu's main panel from the current guild info. Called after a member joins or
    /// the member window closes.
    /// </summary>
    private void RefreshGuildManageWindow()
    {
        HandleGuildMenuWindow wnd = GetGuildMenuWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("open guild window error");
            return;
        }
        wnd.RefreshMenuMainWindow(m_data.m_guildInfo, m_data.m_selfInfo);
    }

    /// <summary>
    /// Event-driven twin of the opening path of ShowGuildMenuWindow. It sets the same delegates and
    /// draws the same data, so a new menu button must be wired in both places.
    /// </summary>
    public void OnOpenedGuildMenuWindow(EEventType eventId,object param1, object param2)
    {
        HandleGuildMenuWindow wnd = GetGuildMenuWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("open guild window error");
            return;
        }

        wnd.m_onInfoClicked = ShowGuildMenuItemWindow;
        wnd.m_onAnnounceClicked = OnChangeAnnounce;
        wnd.m_onDisbandClicked = DisbandOrQuitGuild;
        wnd.m_onRankClicked = ViewRank;
        wnd.m_onManageClicked = ViewMember;
        wnd.m_onNoteClicked = ViewLog;
        wnd.m_onReNameClicked = ReGuildName;

        wnd.RefreshWindow(m_data.m_guildInfo, m_data.m_selfInfo);
    }
    /// <summary>
    /// Entry point for each guild feature tile. Nothing happens unless CheckGuildFunctionLevel
    /// allows the type, and a type matched by none of the branches is ignored.
    /// </summary>
    public void ShowGuildMenuItemWindow(GuildMenuType type)
    {
        if (CheckGuildFunctionLevel(type))
        {
            // This tile sends a request for the guild war time slots instead of opening a window
            // itself.
            if (type == GuildMenuType.Info) //战场
            {
                CGuildWarSys.Instance.SendGMStartGuildTime();//探查公会战时间段
            }
            else if (type == GuildMenuType.TreasureTower) //宝藏塔
            {
                ShowGuildTreasureTowerWindow(true);
            }
            else if (type == GuildMenuType.Raid)//公会副本
            {
                ShowGuildFuBenWindow();
            }
            else if (type == GuildMenuType.Booty) //必夺战
            {
                ShowShopInfoWindow(true);
            }
            else if (type == GuildMenuType.Mine) //矿工
            {
                ShowMineWindow(true);
            }
            else if (type == GuildMenuType.Shop) //商店
            {
                ViewShop();
            }
            else if (type == GuildMenuType.Yayun) //押运
            {
                YunBiaoSys.Instance.OpenMainWindow();
            }
            else if (type == GuildMenuType.Boss) //BOSS
            {
                // The boss feature is opened by calling a Lua function by name with argument 0,
                // not through a C# window.
                WindowBaseLua.m_luaMgr.CallLuaFunction("guildBossSys.OpenGuildPVESelectDiffWindow", 0);
            }
            else if (type == GuildMenuType.ISGuildWar)
            {
                CGuildWarSys.Instance.SendGMStartISGuildWarTime();
            }
        }
    }

    private void OnChangeAnnounce()
    {
        ShowGuildAnnounceWindow(true);
    }

    /// <summary>
    /// Chooses between disbanding and quitting by whether the player's title allows Disband. Both
    /// paths are blocked with a tip while an ordinary or inter-server guild war is running. Each
    /// real request is sent only after the player confirms in a dialog.
    /// </summary>
    private void DisbandOrQuitGuild()
    {
        //公会战期间禁止解散公会
        if (CheckTitleWithOperation((GuildTitleType)m_data.m_selfInfo.job, GuildOperatorType.Disband))
        {
            //解散
            if (CGuildWarSys.Instance.CheckOrdinaryGuildWarStart() || CGuildWarSys.Instance.CheckInterServiceGuildWarStart())
            {
                // The tip text depends on which kind of guild war is active.
                HandleErrTipsWindow.m_contentStr = TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190066 : 160072);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            }
            else
            {
                HandleErrorWindow.m_titleStr = TextData.GetText(EnumText.ET_Guild311);
                HandleErrorWindow.m_contentID = 100486;
                // The disband request is sent only from the dialog's OK callback, and
                // OnDisbandOrQuitGuild runs when the server answers.
                HandleErrorWindow.m_okCallBack = (p1, p2) => SendDisbandGuild(OnDisbandOrQuitGuild);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            }
        }
        else
        {
            if (CGuildWarSys.Instance.CheckOrdinaryGuildWarStart() || CGuildWarSys.Instance.CheckInterServiceGuildWarStart())
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(400465);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                return;
            }
            //退出
            bool isWord = true;
            // Plain int text ids cast to EnumText to fit ShowGuildTipsWindow's signature. The
            // cancel callback just hides the tips window.
            int contentID = 100311;
            int cancel = 100313;
            System.Action okCB = () => { SendQuitGuild(OnDisbandOrQuitGuild); };
            System.Action cancelCB = () => { ShowGuildTipsWindow(false); };
            ShowGuildTipsWindow(isWord, (EnumText)contentID, (EnumText)cancel, okCB, cancelCB);
        }
    }

    /// <summary>
    /// Shared response handler for disband and quit. It reports the leave event using the guild id
    /// and name before ResetGuildData runs, then returns the player to the main city. Finally it
    /// asks the server for the player's guild id again.
    /// </summary>
    private void OnDisbandOrQuitGuild(SCPackage msg0)
    {
        if (AppsFlyerMgr.CheckNeedAppFlyer())
        {
            AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.LeaveGuild, m_data.m_guildID.ToString(), m_data.m_guildInfo.name);
        }
        ResetGuildData();
        TortaDorWindowMgr.Instance.ReturnToMainCity();
        // After leaving, the server is expected to report an id of 0 or less. Any positive id is
        // logged as an error, and the red-point events at the end of this callback are skipped.
        PullGuildID(msg =>
        {
            m_data.m_guildID = msg.body.guildMineInfoRsp.gid;
            if (m_data.m_guildID <= 0)
            {
                // The guild list is pulled again from offset 0, m_pullGuildNum entries at a time,
                // so the main window shows the guilds available to join.
                m_curPulledGuildOff = 0;
                PullGuildList(m_curPulledGuildOff, msg1 =>
                {
                    // m_guilds is created on first use and otherwise cleared, so the list holds
                    // only this first page.
                    if (NullUtil.IsNull(m_guilds))
                    {
		                m_guilds = new List<GuildListItem>();
                    }
                    else
                    {
                        m_guilds.Clear();
                    }
                    AddGuilds(msg1.body.guildListRsp.items);
                    if (m_curPulledGuildOff < 0)
                    {
                        m_curPulledGuildOff = 0;
                    }

                    RefreshGuildMainWindow(m_guilds, false);
                }, m_pullGuildNum);
            }
            else
            {
                CDebug.LogError("disband guild error");
                return;
            }

            // Re-evaluates the guild red point for the main city icon now that the player has no
            // guild.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
            EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
        });
    }



    private void ViewRank()
    {
        ShowGuildRankWindow(true);
    }

    private void ViewMember()
    {
        ShowGuildMemberWindow(true);
    }

    /// <summary>
    /// Finds the clicked id first among members and then among applicants, and opens the
    /// player-watch view with that entry's data. If neither list contains rid, nothing opens.
    /// </summary>
    private void ShowWatchUI(long rid,Transform trans,Transform cam)
    {
        GuildMember member = GetGuildMember(rid);
        if (!NullUtil.IsNull(member))
        {
            ShowWatchUI(member.rid, member.name, member.level, member.avatar, member.vip, trans, cam);
            return;
        }
        GuildApplicant applicant = GetGuildApplicantMember(rid);
        if (!NullUtil.IsNull(applicant))
        {
            ShowWatchUI(applicant.rid, applicant.name, applicant.level, applicant.avatar, applicant.vip, trans, cam);
        }
    }

    private void SetRecruit()
    {
        ShowRecruitGuildWindow(true);
    }

    private void PublishRecruit()
    {
        ShowJoinGuildWindow(true);
    }

    private void ViewLog()
    {
        ShowGuildLogWindow(true);
    }

    /// <summary>
    /// Shows the applicants tab. When no applicants are cached, it pulls them first and redraws in
    /// the callback; otherwise it redraws at once. isPushed is passed through to the redraw in both
    /// cases.
    /// </summary>
    private void ShowApprovalList(bool isPushed=false)
    {
        if (NullUtil.IsNull(m_data.m_guildApplicants))
        {
            NetMsgCallBack cb = (msg) =>
            {
                RefreshApprovalList(isPushed);
            };
            PullGuildApprovals(cb);
        }
        else
        {
            RefreshApprovalList(isPushed);
        }
    }

    /// <summary>
    /// Approves applicant rid. Once the server answers, the applicant is removed locally, the
    /// approval list is redrawn, and Guild_ApprovalApply is raised.
    /// </summary>
    private void ApprovalApply(int rid)
    {
        SendApprovalApply(rid, msg => 
        {
            DelApplicant((int)rid);
            
            RefreshApprovalList();
            
            EventSys.Instance.AddEvent(EEventType.Guild_ApprovalApply);
        });
    }

    private void MemberOperation(int id,Vector3 pos)
    {
        // Member rows report id and screen position; this forwards them to the operation popup
        // with show left at true.
        ShowGuildMemberOpWindow(pos, id);
    }

    private void ReGuildName()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_rename_ui_window, true);
    }

    HandleGuildMenuWindow GetGuildMenuWindow()
    {
        WindowRoot oriWnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_menu_ui_window);
        if (NullUtil.IsNull(oriWnd))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        HandleGuildMenuWindow wnd = oriWnd as HandleGuildMenuWindow;
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        return wnd;
    }
    #endregion

    #region HandleGuildMineWindow

    /// <summary>
    /// Opening loads mine data first when none is cached: SetMineData stores it, then the window
    /// opens. Closing switches the window off and clears the handler's delegate.
    /// </summary>
    public void ShowMineWindow(bool show = true)
    {
        if (show)
        {
            if (NullUtil.IsNull(m_data.m_mineData))
            {
                NetMsgCallBack cb = (msg) =>
                {
                    SetMineData(msg);
                    OpenGuildMineWindow();
                };
                PullGuildMineData(cb);
            }
            else
            {
                OpenGuildMineWindow();
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_mine_ui_window, show);
            HandleGuildMineWindow wnd = GetMineWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open guild mine window error");
                return;
            }
            wnd.ClearDelegate();
        }
    }

    /// <summary>
    /// Opens the mine window and, in the open callback, wires DigMine to the mine button and draws
    /// the window from the current data.
    /// </summary>
    private void OpenGuildMineWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_mine_ui_window, RessType.RT_Window, true, 0, "", () =>
        {
            HandleGuildMineWindow wnd = GetMineWindow();
            if (NullUtil.IsNull(wnd))
            {
                CDebug.LogError("open mine window error");
                return;
            }
            wnd.m_onMineClicked = DigMine;
            RefreshMineWindow();
        });
    }

    /// <summary>
    /// Stores the mine response in m_data and re-evaluates red points, since CanMineRedPoint reads
    /// used_times from this data.
    /// </summary>
    private void SetMineData(SCPackage msg)
    {
        m_data.m_mineData = msg.body.guildMineDataRsp;
        CheckMineRedPoint();
    }

    /// <summary>
    /// Returns the mine window handler or null, without logging.
    /// </summary>
    HandleGuildMineWindow GetMineWindow()
    {
        WindowRoot oriWnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_mine_ui_window);
        if (NullUtil.IsNull(oriWnd))
        {
            return null;
        }
        HandleGuildMineWindow wnd = oriWnd as HandleGuildMineWindow;
        if (NullUtil.IsNull(wnd))
        {
            return null;
        }
        return wnd;
    }

    /// <summary>
    /// Redraws the mine window from guild level and mine data, only while it is open.
    /// </summary>
    private void RefreshMineWindow()
    {
        HandleGuildMineWindow wnd = GetMineWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("get guild mine window error");
            return;
        }
        if (wnd.m_open)
        {
            wnd.RefreshMineWindow(m_data.m_guildInfo.level, m_data.m_mineData);
        }
    }

    /// <summary>
    /// Runs the checks for one dig in a fixed order before sending the request. First the daily use
    /// count is compared with minelimit from the guild-level config row; then the diamond cost is
    /// checked. For mineType 4 only, the VIP level and the god_mine count are also checked against
    /// two constants. Every early exit shows a tip and still calls cb, so the caller is always
    /// notified even when nothing is sent. Example: minelimit 5 and used_times 5 stop here.
    /// </summary>
    private void DigMine(int mineType, System.Action cb = null)
    {
        int mineLv = m_data.m_guildInfo.level;
        //找配置表配置的公会等级挖矿次数上限在决定这个值
        zenrelin.ResGuild resguildres = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(mineLv) as zenrelin.ResGuild;

        if (m_data.m_mineData.used_times >= resguildres.minelimit)
        {
            WindowRoot.ShowTips(TextData.GetText(100458));
            if (cb != null)
            {
                cb();
            }
            return;
        }

        if (!CheckDigMineDiamondEnough(mineType))
        {
            WindowRoot.HandleDiamondNotEngough();
            if (cb != null)
            {
                cb();
            }
            return;
        }

        GuildMineInfo myguildMineInfo = getGuildMineInfo();
        if (mineType == 4)
        {
            if (VipSys.Instance.GetVipLv() < ConstantsData.GetValue(220037))
            {
                WindowRoot.ShowTips(TextData.GetText(61020));
                if (cb != null)
                {
                    cb();
                }
                return;
            }

            if (myguildMineInfo.god_mine >= ConstantsData.GetValue(220038))
            {
                WindowRoot.ShowTips(TextData.GetText(100484));
                if (cb != null)
                {
                    cb();
                }
                return;
            }
        }
        bool cancel = false;
        // Starts a 30-second watchdog. If it fires before cancel is set, it logs a timeout. Both
        // server callbacks set cancel and remove the timer.
        TimerSys.Instance.AddTimerEventByLeftTime(onLeftTimeOver, 30);
        // The use count this dig should produce. Example: used_times 2 gives digTime 3. If the
        // second callback finds used_times already at 3 or more, the dig was counted, and the
        // watchdog is stopped.
        int digTime = m_data.m_mineData.used_times + 1;
        SendGuildMineStartReq(mineType, msg =>
        {
            cancel = true;
            TimerSys.Instance.RemoveTimerEvent(onLeftTimeOver);
            OnDigMineEnd(msg);
            if (cb != null)
            {
                cb();
            }

        }, () =>
        {
            WindowRoot.CloseModalPanle();
            if (digTime <= m_data.m_mineData.used_times)
            {
                cancel = true;
                TimerSys.Instance.RemoveTimerEvent(onLeftTimeOver);
            }
        });

        // Local function captured by both callbacks; it reads the shared cancel flag.
        void onLeftTimeOver()
        {
            if (!cancel)
            {
                CDebug.LogError("Dig Mine CD Time Out");
            }
        }
    }

    /// <summary>
    /// Turns the dig response into rewards. Each item becomes a RewardItem, except that items with
    /// id 100100 are dropped when GetCanGainExpMemberNum for mining returns 0. The list goes to the
    /// temp data pool under ETD_RewardData for the result window to read.
    /// </summary>
    private void OnDigMineEnd(SCPackage msg)
    {
        List<RewardItem> rewardItems = new List<RewardItem>();
        for (int i = 0; i < msg.body.guildMineStartRsp.items.Count; ++i)
        {
            var item = msg.body.guildMineStartRsp.items[i];
            if(GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Mine) == 0)
            {
                if(item.id == 100100)
                {
                    continue;
                }
            }
            RewardItem rewardItem = new RewardItem(item.id, item.num);
            rewardItems.Add(rewardItem);
        }
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(69013), rewardItems));

        // Gives the task result window a callback that redraws the mine window with the updated
        // data.
        HandleTaskResultWindow.m_cbk = DelayRefreshMineDisplay;
        HandleGuildMineWindow wnd = GetMineWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("get guild mine window error");
            return;
        }
        // A strike value of 1 turns on the effect on the mine window and starts PlayBaojiFX. Any
        // other value opens the completion window instead. The miner animation and red point
        // update run in both cases.
        if (msg.body.guildMineStartRsp.strike == 1)
        {
            wnd.IsPlayBaojiFX(true);
            StartCoroutine(PlayBaojiFX());
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        }
        wnd.PlayMinerAnimation(0);
        CheckMineRedPoint();
    }

    private IEnumerator PlayBaojiFX()
    {
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Matches the int-taking callback type of HandleTaskResultWindow.m_cbk and only redraws the
    /// mine window.
    /// </summary>
    private void DelayRefreshMineDisplay(int i=5)
    {
        RefreshMineWindow();
    }

    /// <summary>
    /// Type 1 is free. Types 2 to 4 read mineprice[type - 1] from the guild-level config row, use
    /// it as a ConstantsData key, and check the diamond balance against that value. Example: type 3
    /// reads mineprice[2]. Any other type returns false, which DigMine reports as not enough
    /// diamonds.
    /// </summary>
    private bool CheckDigMineDiamondEnough(int mineType)
    {
        if (mineType == 1)
        {
            return true;
        }
        else if (mineType == 2)
        {
            int mineLv = m_data.m_guildInfo.level;
            zenrelin.ResGuild resguildres = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(mineLv) as zenrelin.ResGuild;
            return CheckDiamondEnough((int)ConstantsData.GetValue(resguildres.mineprice[1]));
        }
        else if (mineType == 3)
        {
            int mineLv = m_data.m_guildInfo.level;
            zenrelin.ResGuild resguildres = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(mineLv) as zenrelin.ResGuild;
            return CheckDiamondEnough((int)ConstantsData.GetValue(resguildres.mineprice[2]));
        }
        else if (mineType == 4)
        {
            int mineLv = m_data.m_guildInfo.level;
            zenrelin.ResGuild resguildres = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(mineLv) as zenrelin.ResGuild;
            return CheckDiamondEnough((int)ConstantsData.GetValue(resguildres.mineprice[3]));
        }
        return false;
    }

    private void PlayColorStoneAnimation()
    {
        HandleGuildMineWindow wnd = GetMineWindow();
        if (NullUtil.IsNull(wnd))
        {
            CDebug.LogError("get guild mine window error");
            return;
        }
        wnd.PlayColorStoneAnimation();
    }

    /// <summary>
    /// Pushes the guild red point state to the main city icon and asks the guild red point handler
    /// to refresh.
    /// </summary>
    private void CheckMineRedPoint()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
    }

    /// <summary>
    /// True only when guild, guild info and mine data are all loaded, the account level has reached
    /// the guild system's unlock level, and used_times is below the config minelimit for the
    /// guild's level.
    /// </summary>
    public bool CanMineRedPoint()
    {
        if (m_data == null || m_data.m_guildInfo == null || m_data.m_mineData == null)
        {
            return false;
        }

        int mineLv = m_data.m_guildInfo.level;
        //找配置表配置的公会等级挖矿次数上限在决定这个值
        zenrelin.ResGuild resguildres = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuildList>(mineLv) as zenrelin.ResGuild;
        return (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem)
            && m_data.m_mineData.used_times < resguildres.minelimit);
    }

    #endregion

    /// <summary>
    /// Handles the pushed guild id. Pushes are ignored when the player is not eligible, has no
    /// data, or was forced out (unless forceInit is set). With no guild, the guild list is pulled.
    /// With a guild, self info is stored and guild info and members are pulled. Either way,
    /// PullGuildListInTime is scheduled 60 seconds later by name.
    /// </summary>
    public void OnPushedGuildID(SCPackage msg, bool forceInit = false)
    {
        if (!IsEligible())
        {
            return;
        }
        if (CNetSys.Instance.m_isForceOut == true && !forceInit)
        {
            return;
        }
        if (m_data == null)
        {
            return;
        }
        m_data.m_guildID = msg.body.guildMineInfoRsp.gid;

        if (m_data.m_guildID <= 0)
        {
            m_curPulledGuildOff = 0;
            PullGuildList(m_curPulledGuildOff, msg1 =>
            {
                OnPulledGuildList(msg1);
            }, m_pullGuildNum);
        }
        else
        {
            // Self info comes from the push itself, so the job check for approvals below can use
            // it before any pull returns.
            m_data.m_selfInfo = msg.body.guildMineInfoRsp.info;

            // Feature pulls, the log, the experience check and the window switch run inside the
            // guild info callback, so m_guildInfo is already set when they read it.
            NetMsgCallBack cb1 = (msg2) =>
            {
                m_data.m_guildInfo = msg2.body.guildInfoRsp;

                if (CheckGuildFunctionLevel(GuildMenuType.TreasureTower, false))
                {
                    PullTreasureTowerInfo(SetTreasureTowerData, false);
                }

                if (CheckGuildFunctionLevel(GuildMenuType.Mine, false))
                {
                    PullGuildMineData(SetMineData, false);
                }

                if (CheckGuildFunctionLevel(GuildMenuType.Booty, false))
                {
                    PullBootyList(msg3 =>
                    {
                        CheckBootyRedPoint();
                    });
                }
                PullGuildLog(SetGuildLog);

                ReqGuildAddExpValid();

                // If the guild list window is open, the player has just joined or created a guild,
                // so the view switches from that window to the guild menu.
                HandleGuildMainWindow wnd = GetGuildMainWindow();
                if (!NullUtil.IsNull(wnd) && wnd.m_open)
                {
                    TortaDorWindowMgr.Instance.ReturnToMainCity();
                    ShowGuildMenuWindow();
                }
                // A one-shot flag: the success tip and join event fire once and the flag is
                // cleared.
                if (m_needShowCreateSucTips)
                {
                    WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild427));
                    m_needShowCreateSucTips = false;
                    if (AppsFlyerMgr.CheckNeedAppFlyer())
                    {
                        AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.JoinGuild, m_data.m_guildID.ToString(), m_data.m_guildInfo.name);
                    }
                }
            };

            NetMsgCallBack cb2 = (msg2) =>
            {
                m_data.m_guildMembers = msg2.body.guildMembersRsp.members;
                SortGuildMember();
            };

            PullGuildInfo(cb1);
            PullGuildMembers(cb2);

            //公会管理人员
            if (m_data != null &&
                m_data.m_selfInfo != null &&
                (m_data.m_selfInfo.job == 1 || m_data.m_selfInfo.job == 2))
            {
                // Only job 1 or 2 members pull the pending applications.
                PullGuildApprovals();
            }

            //拉取公会战竞猜数据
            PullGuildwarGuessInfo();
        }
        Invoke("PullGuildListInTime", 60);
    }

    private void PullGuildwarGuessInfo()
    {
        CGuildWarSys.Instance.SafeUseGuessInfo(null);
    }

    /// <summary>
    /// Replaces m_guilds with the received page and advances the offset by its item count. Example:
    /// offset 0 and 20 items gives offset 20 for the next page. A pending request to show the main
    /// guild window is served once, before the list redraw.
    /// </summary>
    private void OnPulledGuildList(SCPackage msg1)
    {
        m_guildNum = msg1.body.guildListRsp.g_num;
        if (NullUtil.IsNull(m_guilds))
        {
		    m_guilds = new List<GuildListItem>();
        }
        else
        {
            m_guilds.Clear();
        }
        AddGuilds(msg1.body.guildListRsp.items);
        if (m_curPulledGuildOff < 0)
        {
            m_curPulledGuildOff = 0;
        }
        m_curPulledGuildOff += msg1.body.guildListRsp.items.Count;

        if (m_needShowMainGuildWindow)
        {
            m_needShowMainGuildWindow = false;
            ShowMainGuildWindow(true, true);
        }

        RefreshGuildMainWindow(m_guilds, false);
    }

    /// <summary>
    /// Adds the pushed member locally, bumps member_num when guild info is loaded, and redraws the
    /// menu panel.
    /// </summary>
    public void OnNewMemberJoin(SCPackage msg)
    {
        AddGuildMember(msg.body.guildNewerPush.newer);

        if (m_data != null && m_data.m_guildInfo != null)
        {
            m_data.m_guildInfo.member_num += 1;
        }

        RefreshGuildManageWindow();
    }

    /// <summary>
    /// Handles a pushed disband. It reports the leave event with the current guild id and name,
    /// resets guild data, and returns to the main city if the menu, member, rank or log window is
    /// open.
    /// </summary>
    public void OnDisBandGuild(SCPackage msg)
    {
        if (AppsFlyerMgr.CheckNeedAppFlyer())
        {
            AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.LeaveGuild, m_data.m_guildID.ToString(), m_data.m_guildInfo.name);
        }

        ResetGuildData();

        HandleGuildMenuWindow guildMenuWnd = GetGuildMenuWindow();
        if (!NullUtil.IsNull(guildMenuWnd) && guildMenuWnd.m_open)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }

        HandleGuildMenuWindow guildWnd = GetGuildMenuWindow();
        if (!NullUtil.IsNull(guildWnd) && guildWnd.m_open)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }

        HandleGuildMemberWindow memberWnd = GetGuildMemberWindow();
        if (!NullUtil.IsNull(memberWnd) && memberWnd.m_open)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }

        HandleGuildRankWindow rankWnd = GetGuildRankWindow();
        if (!NullUtil.IsNull(rankWnd) && rankWnd.m_open)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }

        HandleGuildLogWindow guildLogWnd = GetGuildLogWindow();
        if (!NullUtil.IsNull(guildLogWnd) && guildLogWnd.m_open)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }
    }
}
