/*
 * Keeps the client-side copy of the player's guild and turns server pushes and local events into
 * changes to it. Init builds the static lookup tables, reads configured limits, creates m_data and
 * registers event and network handlers, and each handler routes its message into helpers that edit
 * the member, applicant and log lists in m_data. Member changes re-sort the list, and applicant or
 * title changes recompute the apply red point. SysUpdate throttles work to once per second to
 * drive the recruit and booty countdowns on whichever of those windows is open. Reset and
 * ResetGuildData clear this state back to sentinel values.
 */
using tortador;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public partial class GuildSys : ISystem
{
    /// <summary>
    /// Lists the operations each title may perform. It is filled by InitTitleOperatorMap during
    /// Init, so CheckTitleWithOperation must not be called before Init has run, because the map is
    /// still null until then.
    /// </summary>
    public static Dictionary<GuildTitleType, List<GuildOperatorType>> m_titleOpMap;
    private const int m_pullGuildNum = 10;
    /// <summary>
    /// Number of guilds PullGuildListInTime requests when the player already belongs to a guild.
    /// </summary>
    public const int m_maxPullGuildNum = 50;
    /// <summary>
    /// Minimum gap between recruits, in the same unit that TortaDorTools.GetTimeInterval returns,
    /// because CheckCanRecruit subtracts that result from it.
    /// </summary>
    private int m_recruitInterval;
    private int m_guildNameLength;
    private int m_guildAnnounceLength;
    /// <summary>
    /// Together with m_bootyEndTime, this is compared against the local clock hour, and UpdateBooty
    /// only runs for hours in the range [start, end).
    /// </summary>
    private int m_bootyStartTime;
    private int m_bootyEndTime;
    /// <summary>
    /// GetGuild searches this list first and falls back to m_searchedGuilds. ResetGuildData sets
    /// both lists to null, so lookups need a fresh pull first.
    /// </summary>
    private List<GuildListItem> m_guilds;
    private List<GuildListItem> m_searchedGuilds;
    private SCGuildPreviewRsp m_curPreviewGuild;
    /// <summary>
    /// Game time of the last per-second tick in SysUpdate.
    /// </summary>
    private float m_lastUpdateTime;
    /// <summary>
    /// TimerSys timestamp of the last guild-list reply. Reset sets it to 0 so the next
    /// PullGuildListInTime passes the 300-second check at once.
    /// </summary>
    private int m_lastUpdateGuildListTime;
    public GuildSysData m_data;
    /// <summary>
    /// Set to true by the Lang_Switch handler that Init registers.
    /// </summary>
    public bool IsSwitchLang;
    private bool m_needShowCreateSucTips;
    public int m_freeTime;
    public int m_canBuyTime;
    public int m_alreadyFightTime;
    private int m_TodayFightTime;
    public bool m_isRequestNedData;
    private int m_touchedChapterIndex;
    private int m_touchedCityIndex;
    public float m_lastAttackLevelFinishPercent;
    public float m_lastAttakCityFinishiPercent;
    public int m_buffAddRatio;
    public const int LEVEL_NUM = 3;
    private int m_joinWindowType;
    private int m_zid;
    private const int ColorStoneID = 100140;
    private bool m_needShowMainGuildWindow;
    private List<GuildOperatorType> m_memberOps;
    private List<string> m_memberOpsTxts;
    private List<int> m_guildBootiesID;
    private const int m_steps = 14;
    private int m_totalSteps;

    /// <summary>
    /// Runs the table and constant setup before publishing Instance and registering handlers, so
    /// nothing reached through a handler or through Instance sees empty maps or zero limits.
    /// </summary>
    public override void Init()
    {
        // Created first because ResetGuildData calls m_data.Reset() and every push handler writes
        // into this object.
        m_data = new GuildSysData();
        base.Init();
        InitTitleOperatorMap();
        InitLogTextMap();
        InitTitleTextMap();
        InitGuildConstData();

        GuildSys.Instance = this;
        InitFuBenStaticData();
        EventSys gameSystem = GameRoot.GetGameSystem<EventSys>();
        // On every level-up, players who have reached the guild function's open level re-request
        // their guild ID.
        gameSystem.AddHander(EEventType.PlayerLevelUp, delegate (EEventType eventId, object p1, object p2) {
            if (this.IsEligible())
            {
                this.PullGuildData(OnLevelUpGuildDataPulled);
            }
        });
        gameSystem.AddHander(EEventType.UI_Msg_OpenGuildMenuWindow, this.OnOpenedGuildMenuWindow);
        // One of two Lang_Switch handlers registered here. This one clears dungeon data, and the
        // one at the end of Init sets IsSwitchLang, so both run on each language switch.
        gameSystem.AddHander(EEventType.Lang_Switch, delegate (EEventType eventId, object param1, object param2) {
            this.ClearGuildFuBenData();
        });
        CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();
        // Unsolicited pushes of the guild ID pass false to OnPushedGuildID, while replies to
        // explicit requests (OnGuildIDPulled, OnHaveGuildIDPulled) pass true. The flag therefore
        // tells a pushed message from a requested one.
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, delegate (SCPackage msg) {
            this.OnPushedGuildID(msg, false);
        });
        // Each remaining push command is bound to exactly one handler that updates m_data.
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_NEWER_PUSH, this.OnNewMemberJoin);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH, this.OnDisBandGuild);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED, this.OnRejectAllApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_AUDIT_PUSH, this.OnAudit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_QUIT_PUSH, this.OnMemberQuit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_NOTICE_PUSH, this.OnChangeNotice);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_KICKED_PUSH, this.OnMemberKicked);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER_PUSH, this.OnTransfer);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH, this.OnChangeAttribute);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_LEVEL_PUSH, this.OnChangeGuildLevel);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_PUSH, this.OnNewApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_DELETED, this.OnDelApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_LOG_PUSH, this.OnNewLog);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT_PUSH, this.OnRecruit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH, this.OnTreasureTowerInfoChanged);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_NOTIFY, this.OnBootyInfoChanged);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_COLORFULSTONE_PUSH, this.OnMineColorStoneChanged);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH, this.OnGuildAddExpValidPush);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_RENAME_PUSH, this.UpdateGuildName);
        EventSys.Instance.AddHander(EEventType.Lang_Switch, delegate (EEventType eventId, object p1, object p2) {
            this.IsSwitchLang = true;
        });
    }

    /// <summary>
    /// Throttled guild-list pull. Nothing happens, and cb is not called, when there is no current
    /// window root or the current window is the guild rank or guild war main window. Otherwise a
    /// new pull goes out at most once per 300 seconds, and in between cb runs straight away against
    /// the cached list.
    /// </summary>
    public void PullGuildListInTime(Action cb = null)
    {
        WindowRoot currentWindowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if ((currentWindowRoot != null) && ((currentWindowRoot == null) || ((currentWindowRoot.m_currentWindowEnum != TortaDorWindowEnum.guild_rank_ui_window) && (currentWindowRoot.m_currentWindowEnum != TortaDorWindowEnum.guildwar_main_ui_window))))
        {
            // Example: with the last reply at 1000 and the current time 1200, the gap is 200,
            // which is under 300, so no request is sent and cb is invoked directly.
            if (TimerSys.Instance.GetCurrentDateTime() - this.m_lastUpdateGuildListTime >= 300)
            {
                int guildId = 0;
                // The time is stamped when the reply arrives, not when the request is sent, so a
                // request that gets no reply leaves the next call free to pull again. The reply's
                // item count is stored for the next unjoined pull.
                NetMsgCallBack callBack = delegate (SCPackage msg) {
                    this.m_lastUpdateGuildListTime = TimerSys.Instance.GetCurrentDateTime();
                    this.OnPulledGuildList(msg);
                    this.m_curPulledGuildOff = msg.body.guildListRsp.items.Count;
                    if (cb != null)
                    {
                        cb();
                    }
                    return;
                };
                // Members of a guild always ask for m_maxPullGuildNum entries. Players without a
                // guild pass the item count returned by the previous pull, which is -1 right after
                // ResetGuildData.
                if (this.CheckHasJoinGuild())
                {
                    this.PullGuildList(guildId, callBack, m_maxPullGuildNum);
                }
                else
                {
                    this.PullGuildList(guildId, callBack, this.m_curPulledGuildOff);
                }
            }
            else if (cb != null)
            {
                cb();
            }
        }
    }

    public override void Reset()
    {
        base.Reset();
        this.m_lastUpdateGuildListTime = 0;
        this.ResetGuildData();
    }

    /// <summary>
    /// Runs the daily reset. It drops the cached dice and mine data and the dungeon data, then
    /// raises the main-city red point check for Rescue. That event carries whether the player's
    /// level reaches Rescue's open level.
    /// </summary>
    private void Reset5AM()
    {
        if (this.m_data != null)
        {
            this.m_data.m_diceData = null;
            this.m_data.m_mineData = null;
        }
        this.ClearGuildFuBenData();
        bool rescueOpened = CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, rescueOpened);
    }

    public bool IsEligible()
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
    }

    public List<GuildMember> GetMyGuildMemberList()
    {
        return this.m_data.m_guildMembers;
    }

    /// <summary>
    /// Builds the member list as Lua table-constructor text: one inner table per member followed by
    /// a count field. Missing data yields "{\n count = 0 }". Trailing commas inside each entry are
    /// valid in Lua.
    /// </summary>
    public string GetMyGuildMemberListLua()
    {
        StringBuilder builder = new StringBuilder("{\n");
        if ((this.m_data != null) && (this.m_data.m_guildMembers != null))
        {
            for (int i = 0; i < this.m_data.m_guildMembers.Count; i++)
            {
                GuildMember member = this.m_data.m_guildMembers[i];
                // Backslashes are escaped first, so the backslashes added by the later
                // replacements are not doubled again. For example, the name O'Neil becomes
                // 'O\'Neil' in the output.
                string name = (member.name == null) ? "" : member.name.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
                builder.Append("{");
                builder.Append("rid = ").Append(member.rid).Append(",");
                builder.Append("name = '").Append(name).Append("',");
                builder.Append("level = ").Append(member.level).Append(",");
                builder.Append("avatar = ").Append(member.avatar).Append(",");
                builder.Append("job = ").Append(member.job).Append(",");
                builder.Append("fight = ").Append(member.fight).Append(",");
                builder.Append("logout_time = ").Append(member.logout_time).Append(",");
                builder.Append("contribute = ").Append(member.contribute).Append(",");
                builder.Append("vip = ").Append(member.vip).Append(",");
                builder.Append("},\n");
            }
            builder.Append(" count = ").Append(this.m_data.m_guildMembers.Count).Append("}");
        }
        else
        {
            builder.Append(" count = 0 }");
        }
        return builder.ToString();
    }

    /// <summary>
    /// Returns a new empty GuildMember rather than null when m_data is null or no member matches.
    /// The loop does not stop at the first hit, so with duplicate rids the last match wins.
    /// </summary>
    public GuildMember GetMyGuildMemberByRid(long rid)
    {
        GuildMember result = new GuildMember();
        if (NullUtil.IsNull(this.m_data))
        {
            return result;
        }
        for (int i = 0; i < this.m_data.m_guildMembers.Count; i++)
        {
            if (rid == this.m_data.m_guildMembers[i].rid)
            {
                result = this.m_data.m_guildMembers[i];
            }
        }
        return result;
    }

    /// <summary>
    /// Reads the configured values and casts each to int, which truncates any fractional part.
    /// </summary>
    private void InitGuildConstData()
    {
        this.m_recruitInterval = (int) ConstantsData.GetValue(EnumConstants.EC_GuildRecruitInterval);
        this.m_guildNameLength = (int) ConstantsData.GetValue(EnumConstants.EC_GuildNameLength);
        this.m_guildAnnounceLength = (int) ConstantsData.GetValue(EnumConstants.EC_GuildAnnounceLength);
        this.m_bootyStartTime = (int) ConstantsData.GetValue(EnumConstants.EC_GuildBootyStartTime);
        this.m_bootyEndTime = (int) ConstantsData.GetValue(EnumConstants.EC_GuildBootyEndTime);
    }

    /// <summary>
    /// Leaders may Disband but not Quit. Generals may Quit, Kick, Enroll, Approve and Assign. Plain
    /// members may only Quit. Promotion and Demoted belong to Leader alone.
    /// </summary>
    private void InitTitleOperatorMap()
    {
        List<GuildOperatorType> leaderOps = new List<GuildOperatorType> {
            GuildOperatorType.Disband,
            GuildOperatorType.Kick,
            GuildOperatorType.Promotion,
            GuildOperatorType.Demoted,
            GuildOperatorType.Enroll,
            GuildOperatorType.Approval,
            GuildOperatorType.Assign
        };
        List<GuildOperatorType> generalOps = new List<GuildOperatorType> {
            GuildOperatorType.Quit,
            GuildOperatorType.Kick,
            GuildOperatorType.Enroll,
            GuildOperatorType.Approval,
            GuildOperatorType.Assign
        };
        List<GuildOperatorType> memberOps = new List<GuildOperatorType> {
            GuildOperatorType.Quit
        };
        m_titleOpMap = new Dictionary<GuildTitleType, List<GuildOperatorType>> {
            { GuildTitleType.Leader, leaderOps },
            { GuildTitleType.General, generalOps },
            { GuildTitleType.Member, memberOps }
        };
    }

    private void InitLogTextMap()
    {
        m_logTextMap = new Dictionary<GuildLogType, EnumText> {
            { GuildLogType.quit, EnumText.ET_Guild329 },
            { GuildLogType.be_kick, EnumText.ET_Guild330 },
            { GuildLogType.newer, EnumText.ET_Guild331 },
            { GuildLogType.promote_up, EnumText.ET_Guild332 },
            { GuildLogType.promote_down, EnumText.ET_Guild333 },
            { GuildLogType.transferLeader, EnumText.ET_Guild368 },
            { GuildLogType.dice_3, EnumText.ET_Guild439 },
            { GuildLogType.pworld_pass_city, EnumText.ET_Guild408 },
            { GuildLogType.pworld_pass_map, EnumText.ET_Guild407 },
            { GuildLogType.dice_4, EnumText.ET_Guild446 },
            { GuildLogType.log13, EnumText.ET_Guild073 },
            { GuildLogType.log14, EnumText.ET_Guild074 },
            { GuildLogType.escort_carriage_4, EnumText.ET_Guild075 },
            { GuildLogType.escort_carriage_5, EnumText.ET_Guild076 },
            { GuildLogType.log15, EnumText.ET_Guild077 },
            { GuildLogType.log16, EnumText.ET_Guild080 },
            { GuildLogType.transfer_auto, EnumText.ET_Guild081 },
            { GuildLogType.digGoldMine, EnumText.ET_Guild078 },
            { GuildLogType.digMineColorFull, EnumText.ET_Guild079 },
            { GuildLogType.pvp_guild_war_finalist, EnumText.ET_Guild090 },
            { GuildLogType.pvp_guild_war_rank, EnumText.ET_Guild091 }
        };
    }

    private void InitTitleTextMap()
    {
        m_titleTextMap = new Dictionary<GuildTitleType, EnumText> {
            { GuildTitleType.Leader, EnumText.ET_Guild318 },
            { GuildTitleType.General, EnumText.ET_Guild319 },
            { GuildTitleType.Member, EnumText.ET_Guild320 }
        };
    }

    /// <summary>
    /// Requests the guild ID. The reply is handled by OnGuildIDPulled, which forwards it with the
    /// requested flag set to true.
    /// </summary>
    private void PullGuildData(Action onPulled = null)
    {
        this.PullGuildID(OnGuildIDPulled);
    }

    private void OnGuildIDPulled(SCPackage msg)
    {
        this.OnPushedGuildID(msg, true);
    }

    private void OnHaveGuildIDPulled(SCPackage msg)
    {
        this.OnPushedGuildID(msg, true);
    }

    private void OnLevelUpGuildDataPulled()
    {
        this.CheckCanApplyRedPoint();
    }

    /// <summary>
    /// Each tick moves m_lastUpdateTime to the current game time, so a long frame gap produces a
    /// single tick rather than catching up. Example: last tick at 0 and a frame at 1.2 gives a
    /// tick, and the next one needs 2.2 or later.
    /// </summary>
    public override void SysUpdate()
    {
        if (GameRoot.m_gameTime - this.m_lastUpdateTime >= 1f)
        {
            this.m_lastUpdateTime = GameRoot.m_gameTime;
            this.UpdatePerSecond();
        }
    }

    private void UpdatePerSecond()
    {
        this.UpdateRecruit();
        this.UpdateBooty();
    }

    /// <summary>
    /// Only acts while the player has guild info and the join window is open.
    /// </summary>
    private void UpdateRecruit()
    {
        if (NullUtil.IsNull(this.m_data) || NullUtil.IsNull(this.m_data.m_guildInfo))
        {
            return;
        }
        HandleGuildJoinWindow joinWindow = this.GetGuildJoinWindow();
        if (NullUtil.IsNull(joinWindow) || !joinWindow.m_open)
        {
            return;
        }
        // The value -1 acts as a sentinel. CheckCanRecruit leaves it unchanged when guild info is
        // null or recruit_time is 0 or less, so the countdown is only refreshed when recruiting is
        // blocked and a remaining time was actually computed. Example: interval 600 and elapsed
        // 200 give 400, so RefreshRecruitTime(400) is called; otherwise the countdown UI and
        // button are reset.
        long timeInterval = -1L;
        if (!this.CheckCanRecruit(ref timeInterval) && (timeInterval != -1L))
        {
            joinWindow.RefreshRecruitTime(timeInterval);
        }
        else
        {
            joinWindow.SetCountDownUIAndBtn(true);
        }
    }

    /// <summary>
    /// Uses the device's local clock, both for the hour range and for the countdown.
    /// </summary>
    private void UpdateBooty()
    {
        int hour = DateTime.Now.Hour;
        if ((hour < this.m_bootyStartTime) || (hour >= this.m_bootyEndTime))
        {
            return;
        }
        HandleGuildBootyApplyWindow bootyWindow = this.GetBootyApplyWindow();
        if (NullUtil.IsNull(bootyWindow) || !bootyWindow.m_open)
        {
            return;
        }
        DateTime now = DateTime.Now;
        // Seconds left until the next full hour. Example: at 14:45:30 the result is 3600 - 2700 -
        // 30 = 870.
        int leftSeconds = 3600 - (now.Minute * 60) - now.Second;
        bootyWindow.SetAllocTime(leftSeconds);
    }

    /// <summary>
    /// Members get the guild menu and non-members the main guild window. Either way, guide module
    /// 60 is cancelled afterwards.
    /// </summary>
    public void ShowGuildUI(bool show = true)
    {
        if (this.CheckHasJoinGuild())
        {
            this.ShowJoinedGuildUI(show);
        }
        else
        {
            this.ShowUnJoinedGuildUI(show);
        }
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module60, false);
    }

    public int GetSelfGuildID()
    {
        return this.m_data.m_guildID;
    }

    private void ShowJoinedGuildUI(bool show = true)
    {
        this.ShowGuildMenuWindow(show);
    }

    private void ShowUnJoinedGuildUI(bool show = true)
    {
        this.ShowMainGuildWindow(show, true);
    }

    /// <summary>
    /// A zid of 0 builds the role info with type 3 and opens the watch window in state 0. Any other
    /// zid builds it with type 5 and the zid, and uses state 1. The role info goes to the chat
    /// system and the temp data pool before the window opens, so the window can read them when it
    /// shows.
    /// </summary>
    private void ShowWatchUI(long rid, string name, int level, int ico, int vip, Transform trans, Transform cam, int zid = 0)
    {
        CRoleInfo roleInfo;
        if (zid == 0)
        {
            roleInfo = new CRoleInfo(rid, name, level, ico, 3, vip);
        }
        else
        {
            roleInfo = new CRoleInfo(rid, name, level, ico, 5, vip, zid);
        }
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
        CWatchPeopleData watchData = new CWatchPeopleData(trans, roleInfo, cam);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, watchData);
        if (zid == 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0, "");
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 1, "");
        }
    }

    /// <summary>
    /// Compares the player's money with the configured guild-creation gold cost.
    /// </summary>
    private bool CheckCreateGuildGoldEnough()
    {
        int gold = (int) ConstantsData.GetValue(EnumConstants.EC_CreateGuildGold);
        return this.CheckGoldEnough(gold);
    }

    private bool CheckGoldEnough(int num)
    {
        return PackSys.CreateInstance().GetMoney() >= num;
    }

    private bool CheckCreateGuildDiamondEnough()
    {
        int diamond = (int) ConstantsData.GetValue(EnumConstants.EC_CreateGuildDiamond);
        return PackSys.CreateInstance().GetDiamond() >= diamond;
    }

    private bool CheckDiamondEnough(int num)
    {
        return PackSys.CreateInstance().GetDiamond() >= num;
    }

    /// <summary>
    /// Returns 0 when the name is acceptable, 1 when it contains a space or a banned word, and 2
    /// when it is empty or too long. The length check comes second, so 2 overrides 1. Example: a
    /// name with a space that is also over the limit returns 2.
    /// </summary>
    public int CheckGuildNameIsEligible(string guildName)
    {
        int result = 0;
        if (guildName.Contains(" ") || GameRoot.GetGameSystem<CChatSys>().HaveBannnedWord(guildName))
        {
            result = 1;
        }
        // The length counts characters with TortaDorTools.GetCharacterCount and compares against the
        // configured name limit.
        if ((TortaDorTools.GetCharacterCount(guildName) > this.m_guildNameLength) || string.IsNullOrEmpty(guildName))
        {
            result = 2;
        }
        return result;
    }

    /// <summary>
    /// Null announcements are rejected. An empty one passes, since its character count of 0 cannot
    /// exceed the limit.
    /// </summary>
    private bool CheckGuildAnnounceIsEligible(string announce)
    {
        if (NullUtil.IsNull(announce))
        {
            return false;
        }
        if (TortaDorTools.GetCharacterCount(announce) > this.m_guildAnnounceLength)
        {
            return false;
        }
        return true;
    }

    private bool CheckCombatValue(int combatValue)
    {
        return CombatValue.GetCurrentTotalAttackCombat() >= combatValue;
    }

    /// <summary>
    /// Both m_guilds and m_searchedGuilds must be non-null here, which is not the case right after
    /// ResetGuildData. Returns null when neither list holds the id.
    /// </summary>
    private GuildListItem GetGuild(int guildID)
    {
        for (int i = 0; i < this.m_guilds.Count; i++)
        {
            GuildListItem guild = this.m_guilds[i];
            if (guild.id == guildID)
            {
                return guild;
            }
        }
        for (int j = 0; j < this.m_searchedGuilds.Count; j++)
        {
            GuildListItem searchedGuild = this.m_searchedGuilds[j];
            if (searchedGuild.id == guildID)
            {
                return searchedGuild;
            }
        }
        return null;
    }

    /// <summary>
    /// Wipes all local guild state before re-requesting the guild ID, so the reply rebuilds from an
    /// empty slate.
    /// </summary>
    private void OnHaveGuild()
    {
        this.ResetGuildData();
        this.PullGuildID(OnHaveGuildIDPulled);
    }

    /// <summary>
    /// Requires m_curPreviewGuild to be set. Returns null when no preview member has the given rid.
    /// </summary>
    private tortador.GuildPreviewMember GetPreviewGuildMember(int rID)
    {
        for (int i = 0; i < this.m_curPreviewGuild.members.Count; i++)
        {
            GuildPreviewMember member = this.m_curPreviewGuild.members[i];
            if (member.rid == rID)
            {
                return member;
            }
        }
        return null;
    }

    /// <summary>
    /// Treats the player's own job number as a GuildTitleType.
    /// </summary>
    public bool CheckSelfTitleWithOperation(GuildOperatorType op)
    {
        return CheckTitleWithOperation((GuildTitleType) this.m_data.m_selfInfo.job, op);
    }

    /// <summary>
    /// A title missing from the map, such as None, is allowed no operation.
    /// </summary>
    public static bool CheckTitleWithOperation(GuildTitleType title, GuildOperatorType op)
    {
        if (!m_titleOpMap.ContainsKey(title))
        {
            return false;
        }
        List<GuildOperatorType> list = m_titleOpMap[title];
        return list.Contains(op);
    }
    private bool CheckCanRecruit()
    {
        long timeInterval = 0L;
        return this.CheckCanRecruit(ref timeInterval);
    }

    /// <summary>
    /// A recruit_time of 0 or less means recruiting is allowed, and timeInterval is left untouched.
    /// Otherwise timeInterval becomes the remaining wait, and recruiting is allowed once it drops
    /// to 0 or below.
    /// </summary>
    public bool CheckCanRecruit(ref long timeInterval)
    {
        if (NullUtil.IsNull(this.m_data.m_guildInfo))
        {
            return false;
        }
        if (this.m_data.m_guildInfo.recruit_time <= 0)
        {
            return true;
        }
        long num = TortaDorTools.GetTimeInterval(this.m_data.m_guildInfo.recruit_time);
        timeInterval = this.m_recruitInterval - num;
        return (timeInterval <= 0L);
    }

    /// <summary>
    /// The window's content, button texts and callbacks are passed through static fields on
    /// HandleErrorWindow, set before the window is opened. Hiding the window leaves those fields as
    /// they were.
    /// </summary>
    public void ShowTipsWindow(bool show = true, string contentText = "", int yesTextID = 0, int noTextID = 0, HandleErrorWindow.CallBack okCB = null, HandleErrorWindow.CallBack noCB = null, int windowState = 1)
    {
        if (show)
        {
            HandleErrorWindow.m_contentStr = contentText;
            HandleErrorWindow.m_yesTextID = yesTextID;
            HandleErrorWindow.m_noTextID = noTextID;
            HandleErrorWindow.m_okCallBack = okCB;
            HandleErrorWindow.m_noCallBack = noCB;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, windowState, "");
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0, "");
        }
    }

    /// <summary>
    /// Shows one reward entry of itemID times itemNum in the completion window. The reward data and
    /// callback are stored before the window opens.
    /// </summary>
    public void ShowResultWindow(int itemID, int itemNum, bool show = true, HandleTaskResultWindow.CallBack okCB = null)
    {
        if (show)
        {
            List<RewardItem> items = new List<RewardItem>();
            string text = TextData.GetText(400053);
            items.Add(new RewardItem(itemID, itemNum, 0));
            HandleTaskResultWindow.m_okCallBack = okCB;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(text, items));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false, 0, "");
        }
    }

    /// <summary>
    /// Returns every cached list and index to its empty or -1 sentinel. The red point is recomputed
    /// last so that it reflects the emptied data.
    /// </summary>
    private void ResetGuildData()
    {
        this.m_data.Reset();
        this.m_curPulledGuildOff = -1;
        this.m_guilds = null;
        this.m_guildNum = -1;
        this.m_searchedGuilds = null;
        this.m_curPreviewGuild = null;
        this.m_totalSteps = 0;
        this.m_bootyIndex = -1;
        this.ClearGuildFuBenData();
        this.ClearBootyList();
        this.CheckCanApplyRedPoint();
    }

    /// <summary>
    /// Empties the applicant list, refreshes the approval list view and updates the red point to
    /// match.
    /// </summary>
    private void ResetGuildApplications()
    {
        this.m_data.m_guildApplicants.Clear();
        this.ShowApprovalList(true);
        this.CheckCanApplyRedPoint();
    }

    /// <summary>
    /// An autoJoin value of true stores audit 0, and false stores audit 1. The call does nothing
    /// when there is no guild info.
    /// </summary>
    private void SetGuildRecruitCondition(int combatValue, bool autoJoin)
    {
        if ((this.m_data != null) && (this.m_data.m_guildInfo != null))
        {
            this.m_data.m_guildInfo.newer_fight = combatValue;
            this.m_data.m_guildInfo.audit = autoJoin ? 0 : 1;
        }
    }

    /// <summary>
    /// Re-sorts after each add so the list keeps its display order.
    /// </summary>
    private void AddGuildMember(GuildMember member)
    {
        if (NullUtil.IsNull(this.m_data.m_guildMembers))
        {
            CDebug.LogError("guild member error");
        }
        else
        {
            this.m_data.m_guildMembers.Add(member);
            this.SortGuildMember();
        }
    }

    /// <summary>
    /// Removes only the first member with this rid. No re-sort is needed, because a removal keeps
    /// the remaining order.
    /// </summary>
    private void DelGuildMember(long rid)
    {
        if (NullUtil.IsNull(this.m_data.m_guildMembers))
        {
            CDebug.LogError("guild member error");
        }
        else
        {
            for (int i = 0; i < this.m_data.m_guildMembers.Count; i++)
            {
                GuildMember member = this.m_data.m_guildMembers[i];
                if (member.rid == rid)
                {
                    this.m_data.m_guildMembers.RemoveAt(i);
                    return;
                }
            }
        }
    }

    private void ModifyAnnounce(string announce)
    {
        this.m_data.m_guildInfo.notice = announce;
    }

    /// <summary>
    /// Job 1 marks the leader. The member holding it is skipped by the rid test through the
    /// continue, so passing the current leader's own rid leaves the target null and only logs an
    /// error.
    /// </summary>
    private void TransferLeader(long rid)
    {
        if (NullUtil.IsNull(this.m_data.m_guildMembers))
        {
            CDebug.LogError("guild member error");
        }
        else
        {
            GuildMember member = null;
            GuildMember member2 = null;
            for (int i = 0; i < this.m_data.m_guildMembers.Count; i++)
            {
                GuildMember member3 = this.m_data.m_guildMembers[i];
                if (member3.job == 1)
                {
                    member = member3;
                    continue;
                }
                if (member3.rid == rid)
                {
                    member2 = member3;
                }
            }
            if (NullUtil.IsNull(member) || NullUtil.IsNull(member2))
            {
                CDebug.LogError("guild member error");
            }
            else
            {
                // The target's old job is read before it is overwritten, so the two members swap
                // titles: the old leader takes the target's former job and the target becomes 1.
                this.ChangeMemberTitle(member2.job, member.rid);
                this.ChangeMemberTitle(1, member2.rid);
                this.SortGuildMember();
            }
        }
    }

    /// <summary>
    /// Attribute keys map as follows: 1 level, 2 fight, 3 logout_time, 4 name, 5 avatar, 6 job
    /// (also copied to the player's own info when the rid is theirs), 7 contribute. Any other key
    /// changes nothing, but the list is still re-sorted.
    /// </summary>
    private void SyncMemberAttribute(SCGuildAttributePush attr)
    {
        GuildMember guildMember = this.GetGuildMember(attr.rid);
        if (NullUtil.IsNull(guildMember))
        {
            CDebug.LogError("no this member");
        }
        else
        {
            if (attr.key == 4)
            {
                guildMember.name = attr.svalue;
            }
            else if (attr.key == 1)
            {
                guildMember.level = attr.ivalue;
            }
            else if (attr.key == 2)
            {
                guildMember.fight = attr.ivalue;
            }
            else if (attr.key == 3)
            {
                guildMember.logout_time = attr.ivalue;
            }
            else if (attr.key == 5)
            {
                guildMember.avatar = attr.ivalue;
            }
            else if (attr.key == 6)
            {
                guildMember.job = attr.ivalue;
                if (attr.rid == CAccMgr.Instance.RID)
                {
                    this.m_data.m_selfInfo.job = guildMember.job;
                }
            }
            else if (attr.key == 7)
            {
                guildMember.contribute = attr.ivalue;
            }
            this.SortGuildMember();
        }
    }

    /// <summary>
    /// Mirrors the new title into the player's own info when the rid is theirs, then re-sorts and
    /// recomputes the red point.
    /// </summary>
    private void ChangeMemberTitle(int title, long rid)
    {
        GuildMember guildMember = this.GetGuildMember(rid);
        if (NullUtil.IsNull(guildMember))
        {
            CDebug.LogError("no this member");
        }
        else
        {
            guildMember.job = title;
            if (rid == CAccMgr.Instance.RID)
            {
                this.m_data.m_selfInfo.job = title;
            }
            this.SortGuildMember();
            this.CheckCanApplyRedPoint();
        }
    }

    private void SyncGuildLvAndExp(int lv, int exp, int weekExp)
    {
        if (NullUtil.IsNull(this.m_data.m_guildInfo))
        {
            CDebug.LogError("guild info error");
        }
        else
        {
            this.m_data.m_guildInfo.level = lv;
            this.m_data.m_guildInfo.exp = exp;
            this.m_data.m_guildInfo.week_exp = weekExp;
        }
    }

    /// <summary>
    /// Creates the list on first use. Duplicate rids are not checked, so the same applicant can be
    /// added twice.
    /// </summary>
    private void AddApplicant(GuildApplicant applicant)
    {
        if (NullUtil.IsNull(this.m_data.m_guildApplicants))
        {
            this.m_data.m_guildApplicants = new List<GuildApplicant>();
        }
        this.m_data.m_guildApplicants.Add(applicant);
        this.CheckCanApplyRedPoint();
    }

    /// <summary>
    /// Removes only the first matching applicant. The red point is recomputed even when no match is
    /// found.
    /// </summary>
    private void DelApplicant(long rid)
    {
        if (NullUtil.IsNull(this.m_data.m_guildApplicants))
        {
            CDebug.LogError("guild applicant error");
        }
        else
        {
            for (int i = 0; i < this.m_data.m_guildApplicants.Count; i++)
            {
                if (this.m_data.m_guildApplicants[i].rid == rid)
                {
                    this.m_data.m_guildApplicants.RemoveAt(i);
                    break;
                }
            }
            this.CheckCanApplyRedPoint();
        }
    }

    /// <summary>
    /// Inserts at index 0, so the log list stays newest-first.
    /// </summary>
    private void AddGuildLog(GuildLog log)
    {
        if (NullUtil.IsNull(this.m_data.m_guildLogs))
        {
            this.m_data.m_guildLogs = new List<GuildLog>();
        }
        this.m_data.m_guildLogs.Insert(0, log);
    }

    /// <summary>
    /// Unlike GetMyGuildMemberByRid, this returns null on a miss and stops at the first match.
    /// </summary>
    public GuildMember GetGuildMember(long rid)
    {
        if (NullUtil.IsNull(this.m_data.m_guildMembers))
        {
            return null;
        }
        for (int i = 0; i < this.m_data.m_guildMembers.Count; i++)
        {
            if (this.m_data.m_guildMembers[i].rid == rid)
            {
                return this.m_data.m_guildMembers[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Logs an error and returns null when the applicant list is missing. An ordinary miss returns
    /// null silently.
    /// </summary>
    private GuildApplicant GetGuildApplicantMember(long rid)
    {
        if (NullUtil.IsNull(this.m_data.m_guildApplicants))
        {
            CDebug.LogError("guild applicant member error");
            return null;
        }
        for (int i = 0; i < this.m_data.m_guildApplicants.Count; i++)
        {
            if (this.m_data.m_guildApplicants[i].rid == rid)
            {
                return this.m_data.m_guildApplicants[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Widens the int rid to long for the lookup and returns None when the member is not found.
    /// </summary>
    private GuildTitleType GetGuildMemberTitle(int rid)
    {
        GuildMember guildMember = this.GetGuildMember((long) rid);
        if (NullUtil.IsNull(guildMember))
        {
            CDebug.LogError("guild member error");
            return GuildTitleType.None;
        }
        return (GuildTitleType) guildMember.job;
    }
}
