/*
 * Handles the guild messages the server pushes and sends the guild requests the client makes. Push
 * handlers named On… write into the shared m_data state, such as guild info, members, applicants,
 * booty, dice, mine and exp-valid entries. They then refresh whichever guild windows are affected
 * or raise EventSys events. Each request method builds a CSPackageBody for a single CS_CMD and
 * hands it to the network system's SendNetMsg, with the caller's success callback and a failure
 * handler that logs. Responses are interpreted by the caller's callback; PullGuildApprovals and
 * ReqGuildAddExpValid store the response themselves.
 */
using tortador;
using System;
using System.Collections.Generic;

public partial class GuildSys : ISystem
{
    #region Network Callback
    /// <summary>
    /// Fired when the server reports that every pending applicant was rejected; only local
    /// application state is cleared, and the message body is not read.
    /// </summary>
    public void OnRejectAllApplicant(SCPackage msg)
    {
        ResetGuildApplications();
    }

    public void OnAudit(SCPackage msg)
    {
        // The audit flag is decoded as "audit 0 means true, any other value means false". This
        // mirrors SendSetRecruitCondition, where autoJoin true is sent as audit 0, so the second
        // argument is the auto-join setting.
        SetGuildRecruitCondition(msg.body.guildAuditPush.fight, msg.body.guildAuditPush.audit == 0 ? true : false );
    }

    public void OnMemberQuit(SCPackage msg)
    {
        // The member is removed from the local list first, whatever the state of the guild info.
        // The count below is decremented locally rather than re-read from the server, and it has
        // no lower bound.
        DelGuildMember(msg.body.guildQuitPush.rid);
        //删掉仙盟成员后，仙盟现有人数-1
        if (m_data != null && m_data.m_guildInfo != null)
        {
            m_data.m_guildInfo.member_num--;
        }
        // The refresh runs even when guild info is absent and the count was not touched.
        RefreshGuildManageWindow();
    }

    public void OnChangeNotice(SCPackage msg)
    {
        // Every level of the message is null-checked, so a push without a notice changes nothing
        // but still refreshes the manage window.
        if (msg != null && msg.body != null && msg.body.guildNoticePush != null)
        {
            ModifyAnnounce(msg.body.guildNoticePush.notice);
        }

        RefreshGuildManageWindow();
    }


    public void OnMemberKicked(SCPackage msg)
    {
        // Handles any member being kicked. It updates the local list and count as OnMemberQuit
        // does, but it refreshes the member list instead of the manage window.
        DelGuildMember(msg.body.guildKickedPush.rid);
        //删掉仙盟成员后，仙盟现有人数-1
        if (m_data != null && m_data.m_guildInfo != null)
        {
            m_data.m_guildInfo.member_num--;
        }
        ShowMemberList();

        
        // Only when the kicked role id is the local player's does the client leave the guild.
        if (msg.body.guildKickedPush.rid == CAccMgr.Instance.RID)
        {
            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                // The event reads the guild id and name from m_data, so it is sent before
                // ResetGuildData runs.
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.AF_SCHOOL_OUT,
                new string[2] { m_data.m_guildID.ToString(), m_data.m_guildInfo.name });
            }
            ResetGuildData();
            UnityEngine.MonoBehaviour.print("TODO 要修改为在公会战界面时返回主城。");
            // Each of the four guild windows is checked on its own. If several are open,
            // ReturnToMainCity is called once for each of them.
            HandleGuildMenuWindow guildMenuWnd = GetGuildMenuWindow();
            if (!NullUtil.IsNull(guildMenuWnd) && guildMenuWnd.m_open)
            {
                TortaDorWindowMgr.Instance.ReturnToMainCity();
            }
            HandleGuildMemberWindow guildMemberWnd = GetGuildMemberWindow();
            if (!NullUtil.IsNull(guildMemberWnd) && guildMemberWnd.m_open)
            {
                TortaDorWindowMgr.Instance.ReturnToMainCity();
            }
            HandleGuildRankWindow guildRankWnd = GetGuildRankWindow();
            if (!NullUtil.IsNull(guildRankWnd) && guildRankWnd.m_open)
            {
                TortaDorWindowMgr.Instance.ReturnToMainCity();
            }
            HandleGuildLogWindow guildLogWndl = GetGuildLogWindow();
            if (!NullUtil.IsNull(guildLogWndl) && guildLogWndl.m_open)
            {
                TortaDorWindowMgr.Instance.ReturnToMainCity();
            }
        }
    }

    /// <summary>
    /// A recruit push opens no UI directly. The prompt logic is wrapped in an action and attached
    /// to a world-chat system message item, and the chat system invokes it later. Everything inside
    /// reads msg through the closure.
    /// </summary>
    public void OnRecruit(SCPackage msg)
    {
        CChatSys chatSys = CChatSys.Instance;
        System.Action action = (() =>
        {
            string content = msg.body.guildRecuritPush.notice;
            // An empty notice is replaced with a default guild text, so the prompt always has an
            // announcement to show.
            if (content.Equals(""))
            {
                content = TextData.GetText(EnumText.ET_Guild363);
            }

            // Gate on the unlock level of the guild function. For example, if 30 is required and
            // the player is level 29, no prompt is shown and a tip containing "30" is shown
            // instead.
            int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);

            if (CAccMgr.Instance.Level >= level)
            {
                string leaderName = msg.body.guildRecuritPush.name;
                string announce = content;
                int combatValue = msg.body.guildRecuritPush.fight;

                // Runs when the recruit prompt is confirmed. The combat value of the push is
                // checked again through CheckCombatValue; a pass sends a join request for the
                // guild id in the push, and a failure shows a tip.
                System.Action onComfirm = () =>
                {
                    NetMsgCallBack onPulled = null;
                    if(CheckCombatValue(msg.body.guildRecuritPush.fight))
                    {
                        int gid = msg.body.guildRecuritPush.id;
                        if (onPulled == null)
                        {
                            onPulled = (msg1) =>
                            {
                                // The recruit prompt is closed before a result dialog is shown.
                                ShowGuildTips2Window(false);
                                // A response gid of 0 selects one tip and description pair, whose
                                // confirm only closes the dialog. Any other gid selects a second
                                // pair, whose confirm calls OnHaveGuild. Both descriptions include
                                // the recruiter's name from the push.
                                if (msg1.body.guildApplyRsp.gid == 0)
                                {
                                    string tips = TextData.GetText(EnumText.ET_Guild355);
                                    string desc = TextData.GetText((EnumText)100339, msg.body.guildRecuritPush.name);
                                    System.Action comfirm = () =>
                                    {
                                        ShowGuildTipsWindow(false, "", "", null, null);
                                    };
                                    ShowGuildTipsWindow(true, tips, desc, comfirm, null);
                                }
                                else
                                {
                                    string tips = TextData.GetText(EnumText.ET_Guild354);
                                    string desc = TextData.GetText((EnumText)100338, msg.body.guildRecuritPush.name);
                                    System.Action comfirm = () =>
                                    {
                                        OnHaveGuild();
                                    };
                                    ShowGuildTipsWindow(true, tips, desc, comfirm, null);
                                }
                            };
                        }
                        SendJoinGuild(gid, onPulled);
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild337));
                    }
                };

                ShowGuildTips2Window(leaderName, announce, combatValue, onComfirm, true);
            }
            else
                WindowRoot.ShowTips(TextData.GetText((EnumText)100452, level.ToString()));
        });
        // The chat item receives the recruiter's name and combat value as strings.
        string[] data = { msg.body.guildRecuritPush.name, msg.body.guildRecuritPush.fight.ToString() };
        chatSys.AddWorldOtherSysMsgItem(SystemMsgType.GUILD, action, data);
    }

    public void OnTransfer(SCPackage msg)
    {
        // TransferLeader runs before the member lookup, so it has already run even when the lookup
        // fails below.
        TransferLeader(msg.body.guildTransferPush.rid);

        GuildMember member = GetGuildMember(msg.body.guildTransferPush.rid);
        // If the new leader is not in the local member list, the method logs and returns. The
        // leader fields, the list and the window are then left as they were, and no event is
        // raised.
        if( NullUtil.IsNull(member) )
        {
            CDebug.LogError( "no this member " + msg.body.guildTransferPush.rid );
            return;
        }
        m_data.m_guildInfo.leader = member.rid;
        m_data.m_guildInfo.leader_avatar = member.avatar;
        m_data.m_guildInfo.leader_level = member.level;
        m_data.m_guildInfo.leader_name = member.name;
        // When the local player is the new leader, their own job value is set to 1.
        if (member.rid == CAccMgr.Instance.RID)
        {
            m_data.m_selfInfo.job = 1;
        }

        ShowMemberList();

        RefreshGuildManageWindow();

        // Listeners are notified and the applicant red point is checked again after the UI
        // refresh.
        EventSys.Instance.AddEvent(EEventType.Guild_Transfer);
        CheckCanApplyRedPoint();
    }

    public void OnChangeAttribute(SCPackage msg)
    {
        SyncMemberAttribute(msg.body.guildAttributePush);
    }

    /// <summary>
    /// Handles a level or exp push. The comparison below must use the cached level, so it runs
    /// before SyncGuildLvAndExp overwrites that level with the pushed one.
    /// </summary>
    public void OnChangeGuildLevel(SCPackage msg)
    {
        if(m_data == null || m_data.m_guildInfo == null)
        {
            return;
        }
        if (msg.body.guildLevelPush.level != m_data.m_guildInfo.level)
        {
            RefreshFubenOpenLevel();
            // The booty table is reloaded for the new level, and the booty list is created if
            // missing so that it can be padded.
            InitGuildBootyTableData(msg.body.guildLevelPush.level);
            if (NullUtil.IsNull(m_data.m_bootyData))
            {
                m_data.m_bootyData = new List<ZlpInfo>();
            }
            // Pads the booty list so that every table id has an entry. For example, table ids
            // {101,102,103} with cached entries {101} add 102 and 103 with num 0. Existing entries
            // are left untouched.
            for (int i = 0; i < m_guildBootiesID.Count; i++)
            {
                bool inList = false;
                for (int j = 0; j < m_data.m_bootyData.Count; j++)
                {
                    if (m_guildBootiesID[i] == m_data.m_bootyData[j].itemid)
                    {
                        inList = true;
                        break;
                    }
                }
                if (!inList)
                {
                    ZlpInfo zlpInfo = new ZlpInfo();
                    zlpInfo.itemid = m_guildBootiesID[i];
                    zlpInfo.num = 0;
                    m_data.m_bootyData.Add(zlpInfo);
                }
            }
            RefreshGuildShopWindow();
            RefreshBootyApplyWindow();
        }
        // Level, exp and weekly exp are synced on every push, including pushes where the level is
        // unchanged.
        SyncGuildLvAndExp(msg.body.guildLevelPush.level, msg.body.guildLevelPush.exp, msg.body.guildLevelPush.week_exp);
        RefreshGuildManageWindow();

        // Tower and mine data are pulled again only for functions whose level requirement the
        // guild currently meets, with false passed as the popup argument.
        if (CheckGuildFunctionLevel(GuildMenuType.TreasureTower, false))
        {
            PullTreasureTowerInfo(new NetMsgCallBack(SetTreasureTowerData), false);
        }

        if (CheckGuildFunctionLevel(GuildMenuType.Mine, false))
        {
            PullGuildMineData(new NetMsgCallBack(SetMineData), false);
        }

        // Reads the level through Instance.getGuildInfo after the sync, so the dungeon data pull
        // fires whenever the synced level is exactly 2.
        if (Instance.getGuildInfo().level == 2)
        {
            PullGuildFubenData(new NetMsgCallBack(setFubenData));
        }
    }

    public void OnNewApplicant(SCPackage msg)
    {
        // The applicant list is changed locally, the approval list is redrawn, and an event is
        // raised; the deletion handler below follows the same order.
        AddApplicant(msg.body.guildApplicantPush.applicant);
        ShowApprovalList(true);
        EventSys.Instance.AddEvent(EEventType.Guild_NewApplicant);
    }

    public void OnDelApplicant(SCPackage msg)
    {
        DelApplicant(msg.body.guildApplicantDeleted.rid);
        ShowApprovalList(true);
        EventSys.Instance.AddEvent(EEventType.Guild_DelApplicant);
    }

    public void OnNewLog(SCPackage msg)
    {
        AddGuildLog(msg.body.guildLogPush.item);
        RefreshGuildLogWindow();
    }

    public void OnTreasureTowerInfoChanged(SCPackage msg)
    {
        // Returns when no dice data has been loaded; the push only patches level and fate on the
        // existing object.
        if (NullUtil.IsNull(m_data.m_diceData))
        {
            return;
        }
        m_data.m_diceData.level = msg.body.guildDicelevelchangeRsp.new_level;
        m_data.m_diceData.fate = msg.body.guildDicelevelchangeRsp.new_fate;
        RefreshTreasureTowerGuildWindow();
    }

    /// <summary>
    /// The booty push has two modes. With no cached list, the pushed list is adopted and padded
    /// with table ids. With a cached list, the pushed items are merged into it by item id.
    /// </summary>
    public void OnBootyInfoChanged(SCPackage msg)
    {
        if(m_data == null)
        {
            return;
        }
        if(NullUtil.IsNull(m_data.m_bootyData))
        {
            if (NullUtil.IsNull(m_guildBootiesID))
            {
                // The booty table is loaded from the current guild level only when it does not
                // exist yet, so that the padding loop has ids to walk.
                InitGuildBootyTableData(m_data.m_guildInfo.level);
            }
            // The pushed list object itself becomes the cache, and padding entries are appended to
            // that same list.
            m_data.m_bootyData = msg.body.guildZlpInfoRsp.items;
            for (int i = 0; i < m_guildBootiesID.Count; i++)
            {
                bool inList = false;
                for (int j = 0; j < m_data.m_bootyData.Count; j++)
                {
                    if( m_guildBootiesID[i] == m_data.m_bootyData[j].itemid)
                    {
                        inList = true;
                        break;
                    }
                }
                if (!inList)
                {
                    ZlpInfo zlpInfo = new ZlpInfo();
                    zlpInfo.itemid = m_guildBootiesID[i];
                    zlpInfo.num = 0;
                    m_data.m_bootyData.Add(zlpInfo);
                }
            }
        }
        else
        {
            // Merges the pushed items by item id: a matching entry is replaced, and an unknown id
            // is appended. For example, cached {A:2,B:5} with pushed {B:7,C:1} becomes
            // {A:2,B:7,C:1}; cached items missing from the push are kept.
            for(int i = 0; i < msg.body.guildZlpInfoRsp.items.Count; i++)
            {
                ZlpInfo info = msg.body.guildZlpInfoRsp.items[i];
                bool hasUpdated = false;
                for(int j = 0; j < m_data.m_bootyData.Count; j++)
                {
                    if(m_data.m_bootyData[j].itemid == info.itemid)
                    {
                        m_data.m_bootyData[j] = info;
                        hasUpdated = true;
                        break;
                    }
                }
                if(!hasUpdated)
                {
                    m_data.m_bootyData.Add(info);
                }
            }
        }
        // The red point and both booty-related windows are refreshed after either mode.
        CheckBootyRedPoint();
        RefreshGuildShopWindow();
        RefreshBootyApplyWindow();
    }

    public void OnMineColorStoneChanged(SCPackage msg)
    {
        // Returns when no mine data is cached. Otherwise only the colorful stone value is
        // replaced.
        if (NullUtil.IsNull(m_data.m_mineData))
        {
            return;
        }
        m_data.m_mineData.colorfulStone = msg.body.guildMineColorfulstonePushRsp.colorfulStone;
        // The window refresh and the stone animation happen only while isRefresh is true, but the
        // value is stored either way.
        if (isRefresh)
        {
            RefreshMineWindow();
            PlayColorStoneAnimation();
        }

    }

    public void OnGuildAddExpValidPush(SCPackage msg)
    {
        // The exp-valid map is created on first use and keyed by the entry's source.
        if (m_data.m_addExpValid == null)
        {
            m_data.m_addExpValid = new Dictionary<int, AddExpValid>();
        }

        AddExpValid addExpValid = null;
        // Upsert by source: an existing key is overwritten and a new key is added. A push
        // therefore replaces exactly one source's entry and leaves the others.
        if (m_data.m_addExpValid.TryGetValue(msg.body.guildAddexpvalidPushRsp.valid.source, out addExpValid))
        {
            m_data.m_addExpValid[msg.body.guildAddexpvalidPushRsp.valid.source] = msg.body.guildAddexpvalidPushRsp.valid;
        }
        else
        {
            m_data.m_addExpValid.Add(msg.body.guildAddexpvalidPushRsp.valid.source, msg.body.guildAddexpvalidPushRsp.valid);
        }

        EventSys.Instance.AddEvent(EEventType.Guild_CanGainExpMemberChanged);
    }

    /// <summary>
    /// Requests the full exp-valid list. The response goes to OnReqGuildAddExpValid, and no failure
    /// callback is given.
    /// </summary>
    public void ReqGuildAddExpValid()
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID;
        CSPackageBody body = new CSPackageBody();

        CNetSys.Instance.SendNetMsg(cmd, body, OnReqGuildAddExpValid, null, true, false, null, true, false, null);
    }

    public void OnReqGuildAddExpValid(SCPackage msg)
    {
        // Any missing level of the response leaves the cache unchanged.
        if (msg == null || msg.body == null || msg.body.guildAddexpvalidRsp == null || msg.body.guildAddexpvalidRsp.valids == null)
        {
            return;
        }

        if (m_data.m_addExpValid == null)
        {
            m_data.m_addExpValid = new Dictionary<int, AddExpValid>();
        }

        // Entries are merged by source with the same upsert as the push handler. Sources absent
        // from the response stay cached, and no event is raised here.
        for (int i = 0; i < msg.body.guildAddexpvalidRsp.valids.Count; i++)
        {
            AddExpValid addExpValid = msg.body.guildAddexpvalidRsp.valids[i];

            AddExpValid temp = null;
            if (m_data.m_addExpValid.TryGetValue(addExpValid.source, out temp))
            {
                m_data.m_addExpValid[addExpValid.source] = addExpValid;
            }
            else
            {
                m_data.m_addExpValid.Add(addExpValid.source, addExpValid);
            }
        }
    }

    #endregion

    #region Network Protocol

    /// <summary>
    /// 拉取仙盟ID
    /// </summary>
    private void PullGuildID(NetMsgCallBack onPulled = null)
    {
        // The body is empty, and the response is handled only by onPulled; when onPulled is null,
        // the data is not used.
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onPulled, OnPullGuildIDFailed, true, false, null, true, false, null);
    }

    private void OnPullGuildIDFailed()
    {
        CDebug.LogError("pull guild data failed");
    }

    /// <summary>
    /// 拉取仙盟列表
    /// </summary>
    /// <param name="pullGuildNum">要拉取的仙盟数量, 默认为10</param>
    private void PullGuildList(int off, NetMsgCallBack onPulled = null, int pullGuildNum = 10)
    {
        // An offset at or beyond m_maxPullGuildNum sends nothing, so onPulled is never called. A
        // negative offset is clamped to 0. For example, off -3 sends off 0 with num 10.
        if(off >= m_maxPullGuildNum)
        {
            return;
        }
        if(off < 0)
        {
            off = 0;
        }
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_LIST;
        CSPackageBody body = new CSPackageBody();

        body.guildListReq = new CSGuildListReq();
        body.guildListReq.off = off;
        body.guildListReq.num = pullGuildNum;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onPulled, OnPullGuildListFailed, true, false, null, true, false, null);
    }
    /// <summary>
    /// 拉取失败执行的方法
    /// </summary>
    private void OnPullGuildListFailed()
    {
        CDebug.LogError("pull unjoined guild list data failed");
    }

    /// <summary>
    /// 拉取仙盟信息
    /// </summary>
    private void PullGuildInfo(NetMsgCallBack onPulled = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_INFO;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onPulled, OnPullGuildInfoFailed, true, false, null, true, false, null);
    }


    private void OnPullGuildInfoFailed()
    {
        CDebug.LogError("pull guild info failed");
    }

    /// <summary>
    /// 向服务器发送加入仙盟的信息
    /// </summary>
    private void SendJoinGuild(int gID,NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_APPLY;
        CSPackageBody body = new CSPackageBody();

        body.guildApplyReq = new CSGuildApplyReq();
        body.guildApplyReq.gid = gID;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendJoinGuildFailed, true, false, null, true, false, null);
    }

    private void OnSendJoinGuildFailed()
    {
        CDebug.LogError("join guild failed");
    }

    private void SendOneKeyJoinGuild(NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_ONE_KEY_ADD;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnOneKeyJoinGuildFailed, true, false, null, true, false, null);
    }

    private void OnOneKeyJoinGuildFailed()
    {
        CDebug.LogError("one key join guild failed");
    }
    /// <summary>
    /// 向服务器发送搜索查询内容
    /// </summary>
    private void SendSearchGuild(string name,NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_SEARCH;
        CSPackageBody body = new CSPackageBody();

        body.guildSearchReq = new CSGuildSearchReq();
        body.guildSearchReq.name = name;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSearchGuildFailed, true, false, null, true, false, null);
    }

    private void OnSearchGuildFailed()
    {
        CDebug.LogError("search guild failed");
    }

    /// <summary>
    /// 向服务器请求创建仙盟
    /// </summary>
    private void SendCreateGuild(string name,int type, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_CREATE;
        CSPackageBody body = new CSPackageBody();

        body.guildCreateReq = new CSGuildCreateReq();
        // The creation type is sent as the cost field.
        body.guildCreateReq.cost = type;
        body.guildCreateReq.name = name;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnCreateGuildFailed, true, false, null, true, false, null);

    }

    private void OnCreateGuildFailed()
    {
        CDebug.LogError("create guild failed");
    }

    private void SendPreviewGuild(int guildID,int zid = 0, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_PREVIEW;
        CSPackageBody body = new CSPackageBody();

        body.guildPreviewReq = new CSGuildPreviewReq();
        body.guildPreviewReq.gid = guildID;


        // zid is written only when it is non-zero; otherwise the request keeps the field's default
        // value.
        if(zid != 0)
        {
            body.guildPreviewReq.zid = zid;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnPreviewGuildFailed, true, false, null, true, false, null);
    }

    private void OnPreviewGuildFailed()
    {
        CDebug.LogError("preview guild error");
    }

    public void SendDisbandGuild(NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnDisbandGuildFailed, true, false, null, true, false, null);
    }

    private void OnDisbandGuildFailed()
    {
        CDebug.LogError("disband guild error");
    }

    private void PullGuildMembers(NetMsgCallBack onPulled = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_MEMBERS;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onPulled, OnPullGuildMembersFailed, true, false, null, true, false, null);
    }

    private void OnPullGuildMembersFailed()
    {
        CDebug.LogError("pull guild members failed");
    }

    private void PullGuildApprovals(NetMsgCallBack onPulled = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANTS;
        CSPackageBody body = new CSPackageBody();

        // The callback is wrapped so that the applicant list is stored, an event is raised and the
        // red point is rechecked before onPulled is called. On failure, only a log entry is
        // written and the cached applicants stay as they were.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body,(tortador.SCPackage msg)=> 
        {
            m_data.m_guildApplicants = msg.body.guildApplicantsRsp.applicants;
            EventSys.Instance.AddEvent(EEventType.Guild_PullGuildApproval);
            CheckCanApplyRedPoint();
            if (onPulled != null)
            {
                onPulled(msg);
            }
        }, OnPullGuildApprovalsFailed, true, false, null, true, false, null);
    }

    private void OnPullGuildApprovalsFailed()
    {
        CDebug.LogError("pull guild approvals failed");
    }

    private void SendSetRecruitCondition(int combatValue, bool autoJoin, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION;
        CSPackageBody body = new CSPackageBody();

        body.guildSetAddConditionReq = new CSGuildSetAddConditionReq();
        body.guildSetAddConditionReq.fight = combatValue;
        // autoJoin true is encoded as audit 0, and false as 1, which matches how OnAudit decodes
        // pushes.
        body.guildSetAddConditionReq.audit = autoJoin ? 0 : 1;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendSetRecruitConditionFailed, true, false, null, true, false, null);
    }

    private void OnSendSetRecruitConditionFailed()
    {
        CDebug.LogError("send set recruit condition failed");
    }

    private void SendRecruit( NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendRecruitFailed, true, false, null, true, false, null);
    }

    private void OnSendRecruitFailed()
    {
        CDebug.LogError("send guild recruit failed");
    }

    private void SendOneKeyReject( NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_REJECT_ALL;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendOneKeyRejectFailed, true, false, null, true, false, null);
    }

    private void OnSendOneKeyRejectFailed()
    {
        CDebug.LogError("send one key reject failed");
    }

    private void PullGuildLog(NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_READ_LOG;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnPullGuildLogFailed, true, false, null, true, false, null);
    }

    private void OnPullGuildLogFailed()
    {
        CDebug.LogError("pull guild log failed");
    }


    /// <summary>
    /// The announcement text is sent as given. The local copy changes only when the server pushes
    /// it back through OnChangeNotice.
    /// </summary>
    private void SendGuildAnnounce(string announce, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_SET_NOTICE;
        CSPackageBody body = new CSPackageBody();

        body.guildSetNoticeReq = new CSGuildSetNoticeReq();
        body.guildSetNoticeReq.notice = announce;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendGuildAnnouceFailed, true, false, null, true, false, null);
    }

    private void OnSendGuildAnnouceFailed()
    {
        CDebug.LogError("send guild announce failed");
    }

    private void SendApprovalApply(int id, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_ACCEPT;
        CSPackageBody body = new CSPackageBody();

        body.guildAcceptReq = new CSGuildAcceptReq();
        // The applicant's role id goes in the accept request; the local applicant list changes
        // only through later pushes or pulls.
        body.guildAcceptReq.rid = id;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendApprovalApplyFailed, true, false, null, true, false, null);
    }

    private void OnSendApprovalApplyFailed()
    {
        CDebug.LogError("send approval apply failed");
    }

    public void SendQuitGuild(NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_QUIT;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendQuitGuildFailed, true, false, null, true, false, null);
    }

    private void OnSendQuitGuildFailed()
    {
        CDebug.LogError("send quit guild failed");
    }

    private void SendTransfer(int rid, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER;
        CSPackageBody body = new CSPackageBody();

        body.guildTransferReq = new CSGuildTransferReq();
        body.guildTransferReq.rid = rid;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendTransferFailed, true, false, null, true, false, null);
    }

    private void OnSendTransferFailed()
    {
        CDebug.LogError("send transfer failed");
    }

    /// <summary>
    /// Sends the target role id with the job value to assign.
    /// </summary>
    private void SendPromot(int rid, int job, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_PROMOT;
        CSPackageBody body = new CSPackageBody();

        body.guildPromoteReq = new CSGuildPromoteReq();
        body.guildPromoteReq.rid = rid;
        body.guildPromoteReq.job = job;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendPromotFailed, true, false, null, true, false, null);
    }

    private void OnSendPromotFailed()
    {
        CDebug.LogError("send promot failed");
    }

    private void SendKickOut(int rid, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_KICK_MEMBER;
        CSPackageBody body = new CSPackageBody();

        body.guildKickMemberReq = new CSGuildKickMemberReq();
        body.guildKickMemberReq.rid = rid;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendKickOutFailed, true, false, null, true, false, null);
    }

    private void OnSendKickOutFailed()
    {
        CDebug.LogError("send kickout failed");
    }

    private void PullAppliedGuildInfo(int gid, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_APPLY_INFO;
        CSPackageBody body = new CSPackageBody();

        body.guildApplyInfoReq = new CSGuildApplyInfoReq();
        body.guildApplyInfoReq.gid = gid;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnPullAppliedGuildInfoFailed, true, false, null, true, false, null);

    }

    private void OnPullAppliedGuildInfoFailed()
    {
        CDebug.LogError("pull applied guild info failed");
    }

    private void PullTreasureTowerInfo(NetMsgCallBack onSend = null, bool isPupop = false)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_DICE_DATA;
        CSPackageBody body = new CSPackageBody();

        // Unlike the other requests, this passes false as the fifth argument and the caller's
        // isPupop as the eighth, where the others pass true for both.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnPullTreasureTowerFailed, false, false, null, isPupop, false, null);
    }

    private void OnPullTreasureTowerFailed()
    {
        CDebug.LogError("pull treasure tower failed");
    }

    private void SendRollDice(NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_DICE_START;
        CSPackageBody body = new CSPackageBody();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendRollDiceFailed, true, false, null, true, false, null);
    }

    private void OnSendRollDiceFailed()
    {
        // Besides logging, the failure path sets the pack system's m_isNeedDelayRefresh flag to
        // false.
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        CDebug.LogError("send roll dice failed");
    }

    private void SendGetTreasureTowerFloorReward(int floor, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_DICE_GET_REWARD;
        CSPackageBody body = new CSPackageBody();
        body.guildDicegetrewardReq = new CSGuildDicegetrewardReq();
        // The floor number is sent in the request's layer field.
        body.guildDicegetrewardReq.layer = floor;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendGetTreasureTowerFloorRewardFailed, true, false, null, true, false, null);
    }

    private void OnSendGetTreasureTowerFloorRewardFailed()
    {
        CDebug.LogError("send get treasure tower floor reward failed");
    }

    private void SendBuyDiceTimes(int times, NetMsgCallBack onSend = null)
    {
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES;
        CSPackageBody body = new CSPackageBody();

        body.guildDicebuytimesReq = new CSGuildDicebuytimesReq();
        // The number of dice rolls to buy goes into the request unchanged.
        body.guildDicebuytimesReq.times = times;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body, onSend, OnSendBuyDiceTimesFailed, true, false, null, true, false, null);
    }

    private void OnSendBuyDiceTimesFailed()
    {
        CDebug.LogError("send buy dice times failed");
    }
    #endregion
}
