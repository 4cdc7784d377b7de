// Stand-in for the game's server (not the real server): the guilds, a record per guild (id, name, level,
// exp, notice, leader, members with their job 1 leader / 2 general / 3 member, applicants, log, the dungeon's
// bosses, damage and fights, booty) and a role's treasure tower, mine and dungeon counts; pushes reach the members'
// connections.
using System.Collections.Generic;
using System.IO;
using LitJson;
using tortador;

public static partial class Replies
{
    // The costs, as the client's constants table says (ResConstantList 220002, 220003, 220009, 220011).
    const int GuildCreateGold = 20000;
    const int GuildCreateDiamond = 500;
    const int GuildDiceTimes = 5;
    const int GuildDiceCost = 20;
    // A rename takes the rename card or these diamonds (HandleGuildReNameWindow).
    const int GuildRenameCardId = 100270;
    const int GuildRenameDiamond = 500;
    // What one dig of the mine gives (the first vein's gold).
    const int GuildMineGold = 1000;
    // The treasure tower: 14 grids a floor; a grid gives 100 of item 600001 (ResCangbaogeList 1), times the floor's
    // factor (220020-220023).
    const int GuildDiceGrids = 14;
    const int GuildDiceItem = 600001;
    static float[] ms_diceFactors = { 1f, 1.5f, 2f, 3f };
    // A floor's box (ResCangbaogeList 2), times the floor's factor.
    static int[][] ms_diceBox = { new[] { 600001, 10 }, new[] { 610001, 1 }, new[] { GoldId, 1000 }, new[] { DiamondId, 10 } };
    // The mine's day limit and its veins' prices in diamonds (ResGuildList 1: minelimit, mineprice).
    const int GuildMineLimit = 5;
    static int[] ms_minePrices = { 0, 50, 100, 200 };
    // The guild dungeon's fights a day and a bought fight's price in diamonds (ResConstantList 220013, 220012).
    const int GuildPworldTimes = 3;
    const int GuildPworldBuyCost = 50;
    // The exp a member's dig or dungeon fight gives the guild (GuildActivity Mine 4, Fuben 3), for up to the
    // members a level holds (ResGuildList memberNum) a day.
    const int GuildActivityExp = 10;
    const int GuildExpMembers = 20;
    // The dungeon's maps (ResGongHuiMapList: HP, stageReward, finishReward), read from beside the item table.
    static Dictionary<int, JsonData> ms_guildMaps = new Dictionary<int, JsonData>();

    class Guild
    {
        public int m_id;
        public string m_name;
        public int m_level = 1;
        public int m_exp;
        public string m_notice = "";
        public long m_leader;
        public int m_fight;
        public int m_audit = 1;
        public int m_recruitTime;
        // rid to job, in the order they joined.
        public Dictionary<long, int> m_jobs = new Dictionary<long, int>();
        public List<long> m_applicants = new List<long>();
        public List<GuildLog> m_logs = new List<GuildLog>();
        // The dungeon cities the leader opened.
        public List<int> m_cities = new List<int>();
        // The booty by item id: the guild's stock and who applied for it.
        public Dictionary<int, ZlpInfo> m_booty = new Dictionary<int, ZlpInfo>();
        // The dungeon: each map's boss hp left and each member's damage on it.
        public Dictionary<int, long> m_bossHp = new Dictionary<int, long>();
        public Dictionary<int, Dictionary<long, long>> m_damage = new Dictionary<int, Dictionary<long, long>>();
        // Each member's fights on each map.
        public Dictionary<int, Dictionary<long, int>> m_fights = new Dictionary<int, Dictionary<long, int>>();
        // The members that gave exp today, by GuildActivity.
        public Dictionary<int, List<long>> m_expGivers = new Dictionary<int, List<long>>();
    }

    partial class Role
    {
        public int m_diceUsed;
        public int m_diceBought;
        public int m_diceSteps;
        public int m_diceGifts;
        // The four floor boxes: 1 once the floor is passed, 2 once taken.
        public int[] m_diceBoxes = new int[4];
        public int m_mineUsed;
        public int m_godMine;
        public int m_pworldUsed;
        public int m_pworldBought;
    }

    static Dictionary<int, Guild> ms_guilds = new Dictionary<int, Guild>();
    static int ms_lastGuildId;

    // The role's guild, or null.
    static Guild GuildOf(Role role)
    {
        foreach (Guild g in ms_guilds.Values)
        {
            if (role != null && g.m_jobs.ContainsKey(role.m_rid)) return g;
        }
        return null;
    }

    static SCGuildMineInfoRsp GuildMineInfo(Role role)
    {
        Guild g = GuildOf(role);
        return new SCGuildMineInfoRsp { gid = g != null ? g.m_id : 0, info = new GuildMineInfo { job = g != null ? g.m_jobs[role.m_rid] : 0, god_mine = role.m_godMine } };
    }

    static GuildListItem GuildItem(Guild g)
    {
        Role leader = FindRole(g.m_leader);
        return new GuildListItem { id = g.m_id, name = g.m_name, level = g.m_level, member_num = g.m_jobs.Count, leader = g.m_leader, leader_name = leader.m_name, leader_level = leader.m_level, leader_avatar = leader.m_model };
    }

    // A log line (GuildLogType) for the guild and a push of it to the members.
    static void GuildLog(Guild g, GuildLogType op, string name1, string name2)
    {
        GuildLog log = new GuildLog { ID = g.m_logs.Count + 1, op = (int)op, time = Now(), name_1 = name1, name_2 = name2 ?? "" };
        g.m_logs.Add(log);
        GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_LOG_PUSH, new SCPackageBody { guildLogPush = new SCGuildLogPush { item = log } });
    }

    // Sends a push to every member of the guild that is online.
    static void GuildPush(Guild g, CS_CMD cmd, SCPackageBody body)
    {
        foreach (long rid in new List<long>(g.m_jobs.Keys))
        {
            Push(rid, cmd, body);
        }
    }

    // A role joins: it learns its guild as the mine-info push, the members learn the newcomer.
    static void GuildJoin(Guild g, Role role)
    {
        g.m_applicants.Remove(role.m_rid);
        g.m_jobs[role.m_rid] = (int)GuildTitleType.Member;
        GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_NEWER_PUSH, new SCPackageBody { guildNewerPush = new SCGuildNewerPush { newer = GuildMemberOf(g, role.m_rid) } });
        GuildLog(g, GuildLogType.newer, role.m_name, null);
        Push(role.m_rid, CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, new SCPackageBody { guildMineInfoRsp = GuildMineInfo(role) });
    }

    static JsonData GuildMap(int mapID)
    {
        if (ms_guildMaps.Count == 0) ReadRows(Path.Combine(Path.GetDirectoryName(ms_tables), "ResGongHuiMapList.json"), ms_guildMaps);
        return ms_guildMaps[mapID];
    }

    static long GuildBossHp(Guild g, int mapID)
    {
        long hp;
        return g.m_bossHp.TryGetValue(mapID, out hp) ? hp : (int)GuildMap(mapID)["HP"];
    }

    // A map's schedule (percent times 100, by the boss hp taken) and its city's (the three maps' mean).
    static int GuildMapSchedule(Guild g, int mapID)
    {
        long hp = (int)GuildMap(mapID)["HP"];
        return (int)((hp - GuildBossHp(g, mapID)) * 10000 / hp);
    }

    static int GuildCitySchedule(Guild g, int city)
    {
        int sum = 0;
        for (int stage = 1; stage <= 3; stage++) sum += GuildMapSchedule(g, city * 1000 + stage);
        return sum / 3;
    }

    // Rewards (a table's list of id and num) join the guild's booty stock; the members learn it by the notify.
    static void GuildAddBooty(Guild g, JsonData rewards, int from, int to)
    {
        SCPackageBody push = new SCPackageBody { guildZlpInfoRsp = new SCGuildZlpInfoRsp() };
        for (int i = from; i < to; i++)
        {
            int id = (int)rewards[i]["id"];
            ZlpInfo booty;
            if (!g.m_booty.TryGetValue(id, out booty)) g.m_booty[id] = booty = new ZlpInfo { itemid = id };
            booty.num += (int)rewards[i]["num"];
            if (!push.guildZlpInfoRsp.items.Contains(booty)) push.guildZlpInfoRsp.items.Add(booty);
        }
        if (push.guildZlpInfoRsp.items.Count > 0) GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_NOTIFY, push);
    }

    // A member's activity (GuildActivity) gives the guild exp, from as many members a day as a level holds;
    // the members learn the givers' count and the guild's level and exp by the pushes.
    static void GuildAddExp(Guild g, Role role, int source)
    {
        List<long> givers;
        if (!g.m_expGivers.TryGetValue(source, out givers)) g.m_expGivers[source] = givers = new List<long>();
        if (!givers.Contains(role.m_rid))
        {
            if (givers.Count >= GuildExpMembers) return;
            givers.Add(role.m_rid);
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH, new SCPackageBody { guildAddexpvalidPushRsp = new SCGuildAddexpvalidPushRsp { valid = new AddExpValid { source = source, num = givers.Count } } });
        }
        g.m_exp += GuildActivityExp;
        // The level rises when the exp reaches its need (ResGuildList exp), while the table has a next level.
        int need = (int)TableRow("ResGuildList", g.m_level)["exp"];
        if (g.m_exp >= need && TableRow("ResGuildList", g.m_level + 1) != null)
        {
            g.m_exp -= need;
            g.m_level++;
        }
        GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_LEVEL_PUSH, new SCPackageBody { guildLevelPush = new SCGuildLevelPush { level = g.m_level, exp = g.m_exp, week_exp = g.m_exp } });
    }

    static GuildMember GuildMemberOf(Guild g, long rid)
    {
        Role r = FindRole(rid);
        return new GuildMember { rid = rid, name = r.m_name, level = r.m_level, avatar = r.m_model, job = g.m_jobs[rid], logout_time = 0 };
    }

    // A member leaves (quit or kicked): the members, the leaver too, learn it by the push named.
    static void GuildLeave(Guild g, long rid, CS_CMD cmd, GuildLogType op)
    {
        SCPackageBody push = new SCPackageBody();
        if (cmd == CS_CMD.CS_LOGIC_CMD_GUILD_KICKED_PUSH) push.guildKickedPush = new SCGuildKickedPush { rid = rid };
        else push.guildQuitPush = new SCGuildQuitPush { rid = rid };
        GuildPush(g, cmd, push);
        g.m_jobs.Remove(rid);
        GuildLog(g, op, FindRole(rid).m_name, null);
    }

    partial class Session
    {
        void CS_LOGIC_CMD_INFO__Guild(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildMineInfoRsp = GuildMineInfo(role);
        }

        void CS_LOGIC_CMD_GUILD_MINE_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildMineInfoRsp = GuildMineInfo(role);
        }

        void CS_LOGIC_CMD_GUILD_LIST(Role role, CSPackageBody body, SCPackage rsp)
        {
            List<Guild> all = new List<Guild>(ms_guilds.Values);
            for (int i = body.guildListReq.off; i < all.Count && i < body.guildListReq.off + body.guildListReq.num; i++)
            {
                rsp.body.guildListRsp.items.Add(GuildItem(all[i]));
            }
            rsp.body.guildListRsp.g_num = all.Count;
        }

        void CS_LOGIC_CMD_GUILD_SEARCH(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildSearchRsp = new SCGuildSearchRsp();
            foreach (Guild g in ms_guilds.Values)
            {
                if (g.m_name.Contains(body.guildSearchReq.name)) rsp.body.guildSearchRsp.items.Add(GuildItem(g));
            }
        }

        // Cost 1 pays gold, 2 diamonds; the maker leads.
        void CS_LOGIC_CMD_GUILD_CREATE(Role role, CSPackageBody body, SCPackage rsp)
        {
            bool gold = body.guildCreateReq.cost == 1;
            if (GuildOf(role) != null || !Change(role, rsp, gold ? GoldId : DiamondId, gold ? -GuildCreateGold : -GuildCreateDiamond)) return;
            Guild g = new Guild { m_id = ++ms_lastGuildId, m_name = body.guildCreateReq.name, m_leader = role.m_rid };
            g.m_jobs[role.m_rid] = (int)GuildTitleType.Leader;
            ms_guilds[g.m_id] = g;
        }

        void CS_LOGIC_CMD_GUILD_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            Role leader = FindRole(g.m_leader);
            rsp.body.guildInfoRsp = new SCGuildInfoRsp
            {
                id = g.m_id, name = g.m_name, level = g.m_level, exp = g.m_exp, notice = g.m_notice, newer_fight = g.m_fight, audit = g.m_audit,
                recruit_time = g.m_recruitTime, member_num = g.m_jobs.Count, leader = g.m_leader, leader_name = leader.m_name,
                leader_level = leader.m_level, leader_avatar = leader.m_model, rank = g.m_id
            };
        }

        void CS_LOGIC_CMD_GUILD_MEMBERS(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            rsp.body.guildMembersRsp = new SCGuildMembersRsp();
            foreach (long rid in g.m_jobs.Keys)
            {
                rsp.body.guildMembersRsp.members.Add(GuildMemberOf(g, rid));
            }
        }

        void CS_LOGIC_CMD_GUILD_PREVIEW(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = ms_guilds[body.guildPreviewReq.gid];
            rsp.body.guildPreviewRsp = new SCGuildPreviewRsp { name = g.m_name, level = g.m_level, exp = g.m_exp, notice = g.m_notice, member_num = g.m_jobs.Count, rank = g.m_id };
            foreach (long rid in g.m_jobs.Keys)
            {
                Role r = FindRole(rid);
                rsp.body.guildPreviewRsp.members.Add(new GuildPreviewMember { rid = rid, name = r.m_name, level = r.m_level, avatar = r.m_model, job = g.m_jobs[rid] });
            }
        }

        void CS_LOGIC_CMD_GUILD_APPLY_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = ms_guilds[body.guildApplyInfoReq.gid];
            rsp.body.guildApplyInfoRsp = new SCGuildApplyInfoRsp { notice = g.m_notice, fight = g.m_fight };
        }

        // A guild that audits keeps the application (gid 0 in the reply) and tells its leader and generals;
        // one that does not takes the role at once.
        void CS_LOGIC_CMD_GUILD_APPLY(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = ms_guilds[body.guildApplyReq.gid];
            rsp.body.guildApplyRsp = new SCGuildApplyRsp();
            if (g.m_audit == 0)
            {
                GuildJoin(g, role);
                rsp.body.guildApplyRsp.gid = g.m_id;
                return;
            }
            if (!g.m_applicants.Contains(role.m_rid)) g.m_applicants.Add(role.m_rid);
            GuildApplicant applicant = new GuildApplicant { rid = role.m_rid, name = role.m_name, level = role.m_level, avatar = role.m_model, atime = Now() };
            foreach (KeyValuePair<long, int> m in g.m_jobs)
            {
                if (m.Value < (int)GuildTitleType.Member) Push(m.Key, CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_PUSH, new SCPackageBody { guildApplicantPush = new SCGuildApplicantPush { applicant = applicant } });
            }
        }

        // The newest guild takes the role (gid 0 when there is none).
        void CS_LOGIC_CMD_GUILD_ONE_KEY_ADD(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildOneKeyAddRsp = new SCGuildOneKeyAddRsp();
            Guild newest = null;
            foreach (Guild g in ms_guilds.Values)
            {
                if (newest == null || g.m_id > newest.m_id) newest = g;
            }
            if (newest == null) return;
            GuildJoin(newest, role);
            rsp.body.guildOneKeyAddRsp.gid = newest.m_id;
            rsp.body.guildOneKeyAddRsp.name = newest.m_name;
        }

        void CS_LOGIC_CMD_GUILD_APPLICANTS(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildApplicantsRsp = new SCGuildApplicantsRsp();
            foreach (long rid in GuildOf(role).m_applicants)
            {
                Role r = FindRole(rid);
                rsp.body.guildApplicantsRsp.applicants.Add(new GuildApplicant { rid = rid, name = r.m_name, level = r.m_level, avatar = r.m_model });
            }
        }

        void CS_LOGIC_CMD_GUILD_ACCEPT(Role role, CSPackageBody body, SCPackage rsp)
        {
            GuildJoin(GuildOf(role), FindRole(body.guildAcceptReq.rid));
        }

        void CS_LOGIC_CMD_GUILD_REJECT_ALL(Role role, CSPackageBody body, SCPackage rsp)
        {
            GuildOf(role).m_applicants.Clear();
        }

        void CS_LOGIC_CMD_GUILD_PROMOT(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            bool up = body.guildPromoteReq.job < g.m_jobs[body.guildPromoteReq.rid];
            g.m_jobs[body.guildPromoteReq.rid] = body.guildPromoteReq.job;
            GuildLog(g, up ? GuildLogType.promote_up : GuildLogType.promote_down, FindRole(body.guildPromoteReq.rid).m_name, null);
            // The other members learn the new job (attribute 6); the promoter's client sets it from the reply.
            foreach (long rid in g.m_jobs.Keys)
            {
                if (rid != role.m_rid) Push(rid, CS_CMD.CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH, new SCPackageBody { guildAttributePush = new SCGuildAttributePush { rid = body.guildPromoteReq.rid, key = (int)GuildMemberAttr.job, svalue = "", ivalue = body.guildPromoteReq.job } });
            }
        }

        // The leader hands over: the new leader takes job 1, the old one 3, which it learns as the mine-info push.
        void CS_LOGIC_CMD_GUILD_TRANSFER(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            g.m_jobs[role.m_rid] = (int)GuildTitleType.Member;
            g.m_jobs[body.guildTransferReq.rid] = (int)GuildTitleType.Leader;
            g.m_leader = body.guildTransferReq.rid;
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER_PUSH, new SCPackageBody { guildTransferPush = new SCGuildTransferPush { rid = body.guildTransferReq.rid } });
            GuildLog(g, GuildLogType.transferLeader, role.m_name, FindRole(body.guildTransferReq.rid).m_name);
            Push(role.m_rid, CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, new SCPackageBody { guildMineInfoRsp = GuildMineInfo(role) });
        }

        void CS_LOGIC_CMD_GUILD_KICK_MEMBER(Role role, CSPackageBody body, SCPackage rsp)
        {
            GuildLeave(GuildOf(role), body.guildKickMemberReq.rid, CS_CMD.CS_LOGIC_CMD_GUILD_KICKED_PUSH, GuildLogType.be_kick);
        }

        void CS_LOGIC_CMD_GUILD_QUIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            GuildLeave(GuildOf(role), role.m_rid, CS_CMD.CS_LOGIC_CMD_GUILD_QUIT_PUSH, GuildLogType.quit);
        }

        void CS_LOGIC_CMD_GUILD_DISSOLVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH, new SCPackageBody());
            ms_guilds.Remove(g.m_id);
        }

        void CS_LOGIC_CMD_GUILD_SET_NOTICE(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            g.m_notice = body.guildSetNoticeReq.notice;
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_NOTICE_PUSH, new SCPackageBody { guildNoticePush = new SCGuildNoticePush { notice = g.m_notice } });
        }

        void CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            g.m_fight = body.guildSetAddConditionReq.fight;
            g.m_audit = body.guildSetAddConditionReq.audit;
        }

        // The recruit notice goes to every role online.
        void CS_LOGIC_CMD_GUILD_RECRUIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            g.m_recruitTime = Now();
            PushAll(CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT_PUSH, new SCPackageBody { guildRecuritPush = new SCGuildRecuritPush { id = g.m_id, name = g.m_name, notice = g.m_notice, fight = g.m_fight } });
        }

        void CS_LOGIC_CMD_GUILD_READ_LOG(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildReadLogRsp = new SCGuildReadLogRsp();
            rsp.body.guildReadLogRsp.logs.AddRange(GuildOf(role).m_logs);
        }

        // The treasure tower: the day's rolls, the floor and grid (1-based) the role stands on, the four floor
        // boxes, the 14 grids' rewards (ResCangbaogeList 1) and the tower's own level (ResCangbaogeLevelList 1, not
        // the guild's; DICE_LEVEL_CHANGE never raises it).
        void CS_LOGIC_CMD_GUILD_DICE_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            SCGuildDiceDataRsp dice = new SCGuildDiceDataRsp { times = role.m_diceUsed, surplus_times = GuildDiceTimes + role.m_diceBought + role.m_diceGifts - role.m_diceUsed, gift_times = role.m_diceGifts,
                layer = role.m_diceSteps / GuildDiceGrids + 1, level = 1, currGrid = role.m_diceSteps % GuildDiceGrids + 1 };
            dice.rewardStatus.AddRange(role.m_diceBoxes);
            for (int i = 0; i < GuildDiceGrids; i++)
            {
                dice.diceGridInfos.Add(1);
                dice.diceGridRewardStatus.Add(0);
            }
            rsp.body.guildDiceDataRsp = dice;
        }

        // A roll moves the role by the count of rolls made so far (1 to 6 in turn); the grid it lands on
        // gives its reward times the floor's factor (220020-220023), a floor's first grid a roll more, and a
        // floor passed opens its box.
        void CS_LOGIC_CMD_GUILD_DICE_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_diceUsed >= GuildDiceTimes + role.m_diceBought + role.m_diceGifts)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            int num = role.m_diceUsed % 6 + 1;
            role.m_diceUsed++;
            role.m_diceSteps += num;
            for (int floor = 1; floor <= role.m_diceSteps / GuildDiceGrids && floor <= 4; floor++)
            {
                if (role.m_diceBoxes[floor - 1] == 0) role.m_diceBoxes[floor - 1] = 1;
            }
            if (role.m_diceSteps % GuildDiceGrids == 0) role.m_diceGifts++;
            else Change(role, rsp, GuildDiceItem, (int)(100 * ms_diceFactors[System.Math.Min(role.m_diceSteps / GuildDiceGrids, 3)]));
            rsp.body.guildDiceStartRsp = new SCGuildDiceStartRsp { num = num };
        }

        void CS_LOGIC_CMD_GUILD_DICE_GET_REWARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            int layer = body.guildDicegetrewardReq.layer;
            if (role.m_diceBoxes[layer - 1] != 1)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            role.m_diceBoxes[layer - 1] = 2;
            rsp.body.guildDiceRewardRsp = new SCGuildDiceRewardRsp();
            foreach (int[] reward in ms_diceBox)
            {
                int num = (int)(reward[1] * ms_diceFactors[layer - 1]);
                Change(role, rsp, reward[0], num);
                rsp.body.guildDiceRewardRsp.items.Add(new CSItem { id = reward[0], num = num });
            }
        }

        void CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (Change(role, rsp, DiamondId, -GuildDiceCost * body.guildDicebuytimesReq.times)) role.m_diceBought += body.guildDicebuytimesReq.times;
        }

        void CS_LOGIC_CMD_GUILD_MINE_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildMineDataRsp = new SCGuildMineDataRsp { used_times = role.m_mineUsed };
        }

        // A dig of a vein (miner 1-4) takes its price and gives the first vein's gold, never a strike, up to
        // the day's limit; the guild gains exp.
        void CS_LOGIC_CMD_GUILD_MINE_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            int vein = body.guildMineStartReq.miner;
            if (role.m_mineUsed >= GuildMineLimit)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_GUILD_MINE_TIMES_LESS;
                return;
            }
            if (!Change(role, rsp, DiamondId, -ms_minePrices[vein - 1], GoldId, GuildMineGold)) return;
            role.m_mineUsed++;
            if (vein == 4) role.m_godMine++;
            GuildAddExp(GuildOf(role), role, (int)GuildActivity.Mine);
            rsp.body.guildMineStartRsp = new SCGuildMineStartRsp();
            rsp.body.guildMineStartRsp.items.Add(new CSItem { id = GoldId, num = GuildMineGold });
        }

        void CS_LOGIC_CMD_GUILD_ZLP_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildZlpInfoRsp = new SCGuildZlpInfoRsp();
            rsp.body.guildZlpInfoRsp.items.AddRange(GuildOf(role).m_booty.Values);
        }

        // An application for a booty item puts the role in its queue.
        void CS_LOGIC_CMD_GUILD_ZLP_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            ZlpInfo booty;
            if (!g.m_booty.TryGetValue(body.guildZlpSqReq.itemid, out booty)) g.m_booty[body.guildZlpSqReq.itemid] = booty = new ZlpInfo { itemid = body.guildZlpSqReq.itemid };
            if (!booty.reqRole.Contains(role.m_rid)) booty.reqRole.Add(role.m_rid);
        }

        // The leader hands one of the stock to an applicant.
        void CS_LOGIC_CMD_GUILD_ZLP_FEN(Role role, CSPackageBody body, SCPackage rsp)
        {
            ZlpInfo booty = GuildOf(role).m_booty[body.guildZlpFenReq.itemid];
            if (booty.num <= 0) return;
            booty.num--;
            booty.reqRole.Remove(body.guildZlpFenReq.rid);
            Change(FindRole(body.guildZlpFenReq.rid), rsp, booty.itemid, 1);
            SCPackageBody push = new SCPackageBody { guildZlpInfoRsp = new SCGuildZlpInfoRsp() };
            push.guildZlpInfoRsp.items.Add(booty);
            GuildPush(GuildOf(role), CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_NOTIFY, push);
        }

        // A new name for the guild, paid by the rename card or diamonds; the members learn it by the push.
        void CS_LOGIC_CMD_GUILD_RENAME(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            if (!Change(role, rsp, body.guildRenameReq.isItem ? GuildRenameCardId : DiamondId, body.guildRenameReq.isItem ? -1 : -GuildRenameDiamond)) return;
            g.m_name = body.guildRenameReq.name;
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_RENAME_PUSH, new SCPackageBody { guildRenamePushRsp = new SCGuildRenamePushRsp { newname = g.m_name } });
        }

        // The guild dungeon: the day's fights and the cities under attack.
        void CS_LOGIC_CMD_GUILD_PWORLD_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            rsp.body.guildPworldDataRsp = new SCGuildPworldDataRsp { times = role.m_pworldUsed, surplus_times = GuildPworldTimes + role.m_pworldBought - role.m_pworldUsed };
            foreach (int city in g.m_cities)
            {
                AttackCity attack = new AttackCity { cityID = city, city_schedule = GuildCitySchedule(g, city) };
                for (int map = city * 1000 + 1; map <= city * 1000 + 3; map++)
                {
                    long hp = GuildBossHp(g, map);
                    attack.maps.Add(new AttackMap { mapID = map, curr_schedule = GuildMapSchedule(g, map), boss_hp = (int)hp, boss_hp64 = hp, info = new ChallengerInfo { name = "" } });
                }
                rsp.body.guildPworldDataRsp.citys.Add(attack);
            }
        }

        // The leader opens a city; the members learn it as the city's reset push.
        void CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            if (!g.m_cities.Contains(body.guildPworldOpencityReq.cityID)) g.m_cities.Add(body.guildPworldOpencityReq.cityID);
            rsp.body.guildPworldOpencityRsp = new SCGuildPworldOpencityRsp();
            GuildPush(g, CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH, new SCPackageBody { guildPworldResetcityPushRsp = new SCGuildPworldResetcityPushRsp { cityID = body.guildPworldOpencityReq.cityID } });
        }

        // A city's damage rank: its three maps (ResGongHuiMapList ids city*1000+stage), each member's damage and
        // fights on the map and the map's schedule.
        void CS_LOGIC_CMD_GUILD_PWORLD_RANK(Role role, CSPackageBody body, SCPackage rsp)
        {
            int city = body.guildPworldRankReq.cityID;
            Guild g = GuildOf(role);
            rsp.body.guildPworldRankRsp = new SCGuildPworldRankRsp { cityID = city };
            for (int stage = 1; stage <= 3; stage++)
            {
                GuildPworldRecord record = new GuildPworldRecord { mapID = city * 1000 + stage };
                Dictionary<long, long> damage;
                if (g.m_damage.TryGetValue(record.mapID, out damage))
                {
                    int schedule = GuildMapSchedule(g, record.mapID);
                    foreach (KeyValuePair<long, long> d in damage)
                    {
                        Role r = FindRole(d.Key);
                        record.records.Add(new GuildMapRecord { rid = r.m_rid, name = r.m_name, level = r.m_level, avatar = r.m_model, damage = (int)d.Value, damage64 = d.Value,
                            times = g.m_fights[record.mapID][r.m_rid], schedule = schedule });
                    }
                    record.records.Sort((a, b) => b.damage64.CompareTo(a.damage64));
                }
                rsp.body.guildPworldRankRsp.MapRecords.Add(record);
            }
        }

        // A stage's fight, while the day's fights last: the battle's random seeds.
        void CS_LOGIC_CMD_GUILD_PWORLD_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_pworldUsed >= GuildPworldTimes + role.m_pworldBought)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_GUILD_PWORLD_TIMES_LESS;
                return;
            }
            role.m_pworldUsed++;
            rsp.body.guildPworldStartRsp = new SCGuildPworldStartRsp();
            rsp.body.guildPworldStartRsp.random.AddRange(new[] { 1, 2, 3 });
        }

        // A fight's end: its damage (boss_hp) comes off the boss and joins the rank; each quarter of the map
        // passed puts its stage reward in the booty stock, the city's end its finish rewards; the guild gains
        // exp and the other members learn the schedule.
        void CS_LOGIC_CMD_GUILD_PWORLD_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild g = GuildOf(role);
            int map = body.guildPworldFinishReq.mapID, city = map / 1000;
            int mapBefore = GuildMapSchedule(g, map), cityBefore = GuildCitySchedule(g, city);
            long hp = GuildBossHp(g, map), damage = System.Math.Min(body.guildPworldFinishReq.boss_hp, hp);
            g.m_bossHp[map] = hp - damage;
            if (!g.m_damage.ContainsKey(map)) g.m_damage[map] = new Dictionary<long, long>();
            long done;
            g.m_damage[map].TryGetValue(role.m_rid, out done);
            g.m_damage[map][role.m_rid] = done + damage;
            if (!g.m_fights.ContainsKey(map)) g.m_fights[map] = new Dictionary<long, int>();
            int fights;
            g.m_fights[map].TryGetValue(role.m_rid, out fights);
            g.m_fights[map][role.m_rid] = fights + 1;
            int mapNow = GuildMapSchedule(g, map), cityNow = GuildCitySchedule(g, city);
            GuildAddBooty(g, GuildMap(map)["stageReward"], mapBefore / 2500, mapNow / 2500);
            if (cityBefore < 10000 && cityNow >= 10000) GuildAddBooty(g, GuildMap(map)["finishReward"], 0, GuildMap(map)["finishReward"].Count);
            GuildAddExp(g, role, (int)GuildActivity.Fuben);
            rsp.body.guildPworldFinishRsp = new SCGuildPworldFinishRsp { curr_boss_hp64 = hp - damage, curr_boss_hp = (int)(hp - damage), curr_map_schedule = mapNow, curr_city_schedule = cityNow };
            foreach (long rid in g.m_jobs.Keys)
            {
                if (rid != role.m_rid) Push(rid, CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH, new SCPackageBody { guildPworldSchedulePushRsp = new SCGuildPworldSchedulePushRsp { mapID = map, boss_hp64 = hp - damage, curr_map_schedule = mapNow, curr_city_schedule = cityNow } });
            }
        }

        void CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (Change(role, rsp, DiamondId, -GuildPworldBuyCost * body.guildPworldBuytimesReq.times)) role.m_pworldBought += body.guildPworldBuytimesReq.times;
        }

        // The members that gave the guild exp today, by activity.
        void CS_LOGIC_CMD_GUILD_ADD_EXP_VALID(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildAddexpvalidRsp = new SCGuildAddexpvalidRsp();
            Guild g = GuildOf(role);
            if (g == null) return;
            foreach (KeyValuePair<int, List<long>> givers in g.m_expGivers)
            {
                rsp.body.guildAddexpvalidRsp.valids.Add(new AddExpValid { source = givers.Key, num = givers.Value.Count });
            }
        }

        // The war: no time set by the game master.
        void CS_LOGIC_CMD_GWAR_GM_TIME(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.gwarGMTimeRep = new SCGWarGMTime();
        }

        // The war's screens (this week's or last week's): no guild has fought.
        void CS_LOGIC_CMD_GWAR_CLIENT_UI(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.gwarSiegeRankRsp = new SCGWarSiegeRank();
            rsp.body.gwarSiegeGRankRsp = new SCGWarSiegeGRank();
            rsp.body.gwarDuelFinalistRsp = new SCGWarDuelFinalist();
            rsp.body.gwarDuelStatusRsp = new SCGWarDuelStatus();
            rsp.body.gwarDuelResultRep = new SCGWarDuelResult();
            rsp.body.gwarDuelPairsRep = new SCGWarDuelPairs();
        }
    }
}
