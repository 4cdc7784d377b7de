// Stand-in for the game's server (not the real server): the PvE modes' records and replies (the tower,
// the beauty and money activities, the expedition, the snatch, the world boss, the team dungeon).
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // What a won fight of a mode gives: one stone (600001, the reward of the modes' table rows), the same
    // for every floor and level (no drop tables).
    const int PveModeReward = 600001;

    // The world boss: one for the whole server, on all day (start at midnight, 24 hours), its hp (the
    // settings' "worldboss HP", 1 without), each role's damage and the roles in its level; a killed boss
    // comes back whole for the next fight.
    static long ms_worldBossMaxHp = 1;
    static long ms_worldBossHp = ms_worldBossMaxHp;
    static Dictionary<long, long> ms_worldBossDamage = new Dictionary<long, long>();
    static HashSet<long> ms_worldBossFighters = new HashSet<long>();

    // The team dungeon's teams, of every role.
    static List<TeamPVETeamInfo> ms_pveTeams = new List<TeamPVETeamInfo>();

    // A started team's run: the quest giver (task 0), the war 1001 (ResPveTeamMapList) and the quest
    // giver again, all on running map 1 (ResPveTeamRunningList: screen 101); a task's status 1 running, 2 won.
    static List<TeamPVETask> PveTeamTasks()
    {
        return new List<TeamPVETask> { new TeamPVETask { id = 0, map = 1 }, new TeamPVETask { id = 1001, map = 1 }, new TeamPVETask { id = 0, map = 1 } };
    }

    const int PveTeamRunScreen = 101;

    // Each started team's run (its tasks, start time and running map's screen), by team number.
    static Dictionary<int, SCTeamPVEStart> ms_pveTeamRuns = new Dictionary<int, SCTeamPVEStart>();
    // Each team's running war (its start notify: war index and start time), by team number.
    static Dictionary<int, SCTeamPVETaskStartNotify> ms_pveTeamWars = new Dictionary<int, SCTeamPVETaskStartNotify>();

    static TeamPVETeamInfo PveTeamOf(Role role)
    {
        return ms_pveTeams.Find(t => t.members.Exists(m => m.rid == role.m_rid));
    }

    // Sends a push to each member of the team but the role (null: to all).
    static void PushPveTeam(TeamPVETeamInfo team, Role role, CS_CMD cmd, SCPackageBody body)
    {
        foreach (TeamPVEMember member in team.members)
        {
            if (role == null || member.rid != role.m_rid) Push(member.rid, cmd, body);
        }
    }

    static TeamPVEMember PveTeamMember(Role role)
    {
        return new TeamPVEMember { rid = role.m_rid, name = role.m_name, level = role.m_level, avatar = role.m_model, hufu = Count(role, StaminaId) };
    }

    // A member leaves the team (reason 0 quits, 1 kicked by the leader): a team left empty is gone (the
    // last one's client clears its own), else every member hears it, the one who left too unless its
    // client cleared its own already, and a leader who leaves hands the team to the next member.
    static void LeavePveTeam(TeamPVETeamInfo team, long rid, int reason, bool toRole = true)
    {
        team.members.RemoveAll(m => m.rid == rid);
        if (team.members.Count == 0)
        {
            ms_pveTeams.Remove(team);
            ms_pveTeamRuns.Remove(team.teamID);
            ms_pveTeamWars.Remove(team.teamID);
            return;
        }
        if (team.leader == rid) team.leader = team.members[0].rid;
        SCPackageBody quit = new SCPackageBody { teamPVEQuitNotify = new SCTeamPVEQuitNotify { rid = rid, reason = reason, leader = team.leader } };
        if (toRole) Push(rid, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT_NOTIFY, quit);
        PushPveTeam(team, null, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_QUIT_NOTIFY, quit);
    }

    partial class Role
    {
        // The tower: the floor to fight next of each tier (type 1 normal .. 4) and the best floor cleared.
        public Dictionary<int, int> m_towerLayer = new Dictionary<int, int> { { (int)TowerDifficult.TOWER_NORMAL, 1 } };
        public int m_towerBest;
        public int m_towerUsedResets;
        // The activities (ActivityType: 1 gold, 2 exp, 3-5 the beauty, 7 equipment): the fights left today.
        public Dictionary<int, int> m_activityTimes = new Dictionary<int, int> { { (int)ActivityType.Activity_Gold, 2 }, { (int)ActivityType.Activity_Exp, 2 }, { (int)ActivityType.Activity_ProectGirlOne, 2 }, { (int)ActivityType.Activity_ProectGirlTwo, 2 }, { (int)ActivityType.Activity_ProectGirlThree, 2 }, { (int)ActivityType.Activity_Equip, 2 } };
        // The expedition (map type 1): the stages fought (mapID, status 1 won, rewardStatus 1 taken) and the hp left.
        public List<ExpeditionMap> m_expeditionMaps = new List<ExpeditionMap>();
        public float m_expeditionHp = 1;
        // The snatch: the fragment (ResComposeList item) and the opponent (rid, 0 a robot) of the fight started;
        // the snatches won against the role (snatcher, fragment, time) and the time of the last one the client
        // keeps (SNATCH_DEL_RECORD).
        public int m_snatchItem;
        public long m_snatchFrom;
        public List<SnatchRecord> m_snatchedBy = new List<SnatchRecord>();
        public int m_snatchKept;
        // The tag match: the cards the role set to fight.
        public List<int> m_tagMatchCards = new List<int>();
    }

    partial class Session
    {
        SCTowerDataRsp TowerData(Role role)
        {
            SCTowerDataRsp data = new SCTowerDataRsp();
            data.history_layer = role.m_towerBest;
            data.curr_layer = role.m_towerLayer[(int)TowerDifficult.TOWER_NORMAL];
            data.free_times = 1;
            data.used_times = role.m_towerUsedResets;
            foreach (KeyValuePair<int, int> tier in role.m_towerLayer)
            {
                data.info.Add(new TowerInfo { type = tier.Key, curr_layer = tier.Value });
            }
            return data;
        }

        // The fights left of each activity, no cooldown.
        SCActivityGetCDtimeRsp ActivityTimes(Role role)
        {
            SCActivityGetCDtimeRsp times = new SCActivityGetCDtimeRsp();
            foreach (KeyValuePair<int, int> a in role.m_activityTimes)
            {
                times.CDTimes.Add(new ActivityCD { type = a.Key, times = a.Value });
            }
            return times;
        }

        void CS_LOGIC_CMD_INFO__PveModes(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            rsp.body.towerDataRsp = TowerData(role);
            rsp.body.activityGetCDtimeRsp = ActivityTimes(role);
            rsp.body.expeditionDataRsp = ExpeditionData(role);
            rsp.body.worldbossInfoRsp = WorldBossInfo();
            SnatchRecords(role, rsp.body.snatchInfoRsp);
        }

        SCWorldBossInfoRsp WorldBossInfo()
        {
            return new SCWorldBossInfoRsp { boss_lv = 1, start_time = 0, end_time = 24 * 3600, cur_boss_hp = ms_worldBossHp, max_hp = ms_worldBossMaxHp };
        }

        void CS_LOGIC_CMD_WORLDBOSS_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.worldbossInfoRsp = WorldBossInfo();
        }

        // A role entering or leaving the boss's level.
        void CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.worldbossenterOrLeaveRsp.enter) ms_worldBossFighters.Add(role.m_rid);
            else ms_worldBossFighters.Remove(role.m_rid);
        }

        // A role's damage: the boss's hp goes to the roles in its level (the hp push); the killing damage
        // ends the fight for all who struck it, each with its rank by damage and the reward (one stone).
        void CS_LOGIC_CMD_WORLDBOSS_DAMAGE(Role role, CSPackageBody body, SCPackage rsp)
        {
            long damage;
            ms_worldBossDamage.TryGetValue(role.m_rid, out damage);
            ms_worldBossDamage[role.m_rid] = damage + body.worldbossdamageReq.damage;
            ms_worldBossHp = System.Math.Max(0, ms_worldBossHp - body.worldbossdamageReq.damage);
            foreach (long rid in ms_worldBossFighters)
            {
                Push(rid, CS_CMD.CS_LOGIC_CMD_WORLDBOSS_HPSYN, new SCPackageBody { worldbossHpsynRsp = new SCWorldBossHPsynRsp { left_hp = ms_worldBossHp } });
            }
            if (ms_worldBossHp > 0) return;
            List<KeyValuePair<long, long>> ranks = new List<KeyValuePair<long, long>>(ms_worldBossDamage);
            ranks.Sort((a, b) => b.Value.CompareTo(a.Value));
            SCWorldBossEndRsp end = new SCWorldBossEndRsp { isSuccess = true, last_shotname = role.m_name };
            for (int i = 0; i < ranks.Count; i++)
            {
                end.ranks.Add(new world_rank { rank = i + 1, name = FindRole(ranks[i].Key).m_name, damage = (int)ranks[i].Value });
            }
            foreach (KeyValuePair<long, long> r in ranks)
            {
                Change(FindRole(r.Key), rsp, PveModeReward, 1);
                Push(r.Key, CS_CMD.CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK, new SCPackageBody { worldbossrankRsp = new SCWorldBossRankRsp { my_rank = end.ranks[ranks.IndexOf(r)] } });
                Push(r.Key, CS_CMD.CS_LOGIC_CMD_WORLDBOSS_END, new SCPackageBody { worldbossEndRsp = end });
            }
            ms_worldBossDamage.Clear();
            ms_worldBossHp = ms_worldBossMaxHp;
        }

        // An activity's fight (ResActivityList ID 1TTLL: type TT, level LL): the drops' random seeds.
        void CS_LOGIC_CMD_ACTIVITY_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.activityStartRsp = new SCActivityStartRsp();
            rsp.body.activityStartRsp.random.AddRange(new[] { 1, 2, 3 });
        }

        // A won activity fight spends one of the type's fights and gives its reward (status 0: accepted).
        void CS_LOGIC_CMD_ACTIVITY_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSActivityFinishReq req = body.activityFinishReq;
            rsp.body.activityFinishRsp = new SCActivityFinishRsp { mapID = req.mapID };
            if (req.status != 1) return;
            role.m_activityTimes[req.mapID / 100 % 100]--;
            rsp.body.activityFinishRsp.dropItems.Add(new CSItem { id = PveModeReward, num = 1 });
            Change(role, rsp, PveModeReward, 1);
        }

        SCExpeditionDataRsp ExpeditionData(Role role)
        {
            ExpeditionData data = new ExpeditionData { map_type = 1, hp = role.m_expeditionHp };
            data.maps.AddRange(role.m_expeditionMaps);
            SCExpeditionDataRsp rsp = new SCExpeditionDataRsp { hp = role.m_expeditionHp };
            rsp.expeditions.Add(data);
            return rsp;
        }

        void CS_LOGIC_CMD_EXPEDITION_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.expeditionDataRsp = ExpeditionData(role);
        }

        // A stage's opponent: no player, its boss (the chief of the stage's map, ResMonsterList 1002)
        // and the stage's buff (1; the window closes on none).
        void CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.expeditionOpponentInfoRsp = new SCExpeditionOpponentInfoRsp { mapID = body.expeditionOpponentInfoReq.mapID, buff = 1 };
            rsp.body.expeditionOpponentInfoRsp.boss.Add(new ExpeditionBoss { id = 1002, batch = 1, pass = 2 });
        }

        // A stage's fight: nothing changes until its end.
        void CS_LOGIC_CMD_EXPEDITION_START(Role role, CSPackageBody body, SCPackage rsp)
        {
        }

        // A won stage is recorded fought (status 1) with the hp left; the reply's status 0 accepts the end.
        void CS_LOGIC_CMD_EXPEDITION_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSExpeditionFinishReq req = body.expeditionFinishReq;
            rsp.body.expeditionFinishRsp = new SCExpeditionFinishRsp();
            if (req.status != 1) return;
            role.m_expeditionHp = req.hp;
            if (role.m_expeditionMaps.Find(m => m.mapID == req.mapID) == null)
            {
                role.m_expeditionMaps.Add(new ExpeditionMap { mapID = req.mapID, status = 1 });
            }
        }

        // The cards called in a stage stay called: nothing kept.
        void CS_LOGIC_CMD_EXPEDITION_SUMMON(Role role, CSPackageBody body, SCPackage rsp)
        {
        }

        // A won stage's box: its reward, once.
        void CS_LOGIC_CMD_EXPEDITION_GETREWARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            ExpeditionMap map = role.m_expeditionMaps.Find(m => m.mapID == body.expeditionGetRewardReq.mapID);
            rsp.body.expeditionGetRewardRsp = new SCExpeditionGetRewardRsp();
            if (map == null || map.status != 1 || map.rewardStatus == 1) return;
            map.rewardStatus = 1;
            rsp.body.expeditionGetRewardRsp.items.Add(new CSItem { id = PveModeReward, num = 1 });
            Change(role, rsp, PveModeReward, 1);
        }

        void CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.activityGetCDtimeRsp = ActivityTimes(role);
        }

        void CS_LOGIC_CMD_TOWER_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.towerDataRsp = TowerData(role);
        }

        void CS_LOGIC_CMD_TOWER_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.towerStartReq == null || !role.m_towerLayer.ContainsKey(body.towerStartReq.type)
                || role.m_towerLayer[body.towerStartReq.type] != body.towerStartReq.layer)
            {
                rsp.head.errno = CS_ERRNO.ERRNOR_TOWER_LAYER_ERROR;
            }
        }

        // A won floor: the next floor and its reward; a lost one leaves the floor.
        void CS_LOGIC_CMD_TOWER_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSTowerFinishReq req = body.towerFinishReq;
            rsp.body.towerFinishRsp = new SCTowerFinishRsp { type = req.type, curr_layer = role.m_towerLayer[req.type] };
            if (req.status != 1 || req.layer != role.m_towerLayer[req.type]) return;
            role.m_towerLayer[req.type] = req.layer + 1;
            if (req.layer > role.m_towerBest) role.m_towerBest = req.layer;
            rsp.body.towerFinishRsp.curr_layer = req.layer + 1;
            Change(role, rsp, PveModeReward, 1);
        }

        // A sweep clears the floors up to the best one, each giving its reward, for a coupon (40066) when the
        // role holds one, otherwise the diamonds of ResConstantList 802025 each fifth floor among them (as
        // the client's TowerSaoDangCost counts).
        void CS_LOGIC_CMD_TOWER_SWEEP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSTowerSweepReq req = body.towerSweepReq;
            int from = role.m_towerLayer[req.type];
            int to = System.Math.Min(req.dst_layer, role.m_towerBest);
            if (to >= from)
            {
                int[] cost = Count(role, 40066) > 0 ? new[] { 40066, -1 } : new[] { DiamondId, -(to / 5 - (from - 1) / 5) * ConstantValue(802025) };
                if (!Change(role, rsp, PveModeReward, to - from + 1, cost[0], cost[1])) return;
                role.m_towerLayer[req.type] = to + 1;
            }
            rsp.body.towerSweepRsp = new SCTowerSweepRsp { type = req.type, curr_layer = role.m_towerLayer[req.type] };
        }

        // A reset puts the tier 50 floors back (at least to its first floor).
        void CS_LOGIC_CMD_TOWER_RESET_LAYER(Role role, CSPackageBody body, SCPackage rsp)
        {
            int type = body.towerResetlayerReq.type;
            role.m_towerUsedResets++;
            role.m_towerLayer[type] = System.Math.Max(1, role.m_towerLayer[type] - 50);
        }

        // The snatch's opponents: the other roles on the server.
        void CS_LOGIC_CMD_SNATCH_SEARCH(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.snatchSearchRsp = new SCSnatchSearchRsp();
            foreach (Role other in ms_roles.Values)
            {
                if (other == role) continue;
                rsp.body.snatchSearchRsp.players.Add(new SnatchPlayer { rid = other.m_rid, name = other.m_name, level = other.m_level, avatar = other.Avatar() });
            }
        }

        // The fight against an opponent: what the fight reads of it (the arena's Detail: its main weapon, no
        // cards, so the client loads activity_snatch_0).
        void CS_LOGIC_CMD_SNATCH_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_snatchItem = body.snatchStartReq.id;
            role.m_snatchFrom = body.snatchStartReq.isPlayer ? body.snatchStartReq.rid : 0;
            rsp.body.snatchStartRsp = new SCSnatchStartRsp { detailInfo = Detail() };
        }

        // A won snatch gets the fragment; the role snatched from loses it (if it holds one; its bag pushed)
        // and gets a line in its records (pushed, if online).
        void CS_LOGIC_CMD_SNATCH_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.snatchFinishRsp = new SCSnatchFinishRsp { isGot = body.snatchFinishReq.status == 1 };
            if (!rsp.body.snatchFinishRsp.isGot) return;
            rsp.body.snatchFinishRsp.items.Add(new CSItem { id = role.m_snatchItem, num = 1 });
            Change(role, rsp, role.m_snatchItem, 1);
            Role other = FindRole(role.m_snatchFrom);
            if (other == null) return;
            if (Count(other, role.m_snatchItem) > 0) Change(other, rsp, role.m_snatchItem, -1);
            other.m_snatchedBy.Add(new SnatchRecord { rid = role.m_rid, name = role.m_name, level = role.m_level, avatar = role.Avatar(), id = role.m_snatchItem, result = true, time = Now() });
            SCPackageBody push = new SCPackageBody { snatchInfoRsp = new SCSnatchInfoRsp { power = new Power { num = Count(other, StaminaId), maxNum = SnatchSys.MAX_LILIANVALUE } } };
            SnatchRecords(other, push.snatchInfoRsp);
            Push(other.m_rid, CS_CMD.CS_LOGIC_CMD_SNATCH_INFO, push);
        }

        // The records of snatches against the role that the client does not keep yet.
        static void SnatchRecords(Role role, SCSnatchInfoRsp info)
        {
            info.record.AddRange(role.m_snatchedBy.FindAll(r => r.time > role.m_snatchKept));
        }

        // The client keeps the records up to this time.
        void CS_LOGIC_CMD_SNATCH_DEL_RECORD(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_snatchKept = body.snatchDelRecordReq.time;
        }

        // The revenge on a snatcher: what the fight reads of it (the arena's main weapon, no cards) and the
        // fragments it took from the role, one of which the revenge fight is for.
        void CS_LOGIC_CMD_SNATCH_REVENGE_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.snatchRevengeInfoRsp = new SCSnatchRevengeInfoRsp { defendWeapon = Detail().new_equips[0].equip_id };
            foreach (SnatchRecord r in role.m_snatchedBy)
            {
                if (r.rid == body.snatchRevengeInfoReq.rid && !rsp.body.snatchRevengeInfoRsp.items.Contains(r.id)) rsp.body.snatchRevengeInfoRsp.items.Add(r.id);
            }
        }

        // The peace token: a token (isItem, item 100160) or the diamonds of ResConstantList 800109 buy the
        // snatch's avoid time (the client adds its 800027 hours itself).
        const int SnatchAvoidDiamonds = 50;
        void CS_LOGIC_CMD_SNATCH_BUY_AVOID(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.snatchBuyAoidReq.isItem) Change(role, rsp, 100160, -1);
            else Change(role, rsp, DiamondId, -SnatchAvoidDiamonds);
        }

        // The tag match's buff of the day: none (ResTagMatchBuffList holds no buff).
        void CS_LOGIC_CMD_WHEELWAR_GET_BUFF(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.wheelwarGetbuffRsp = new SCWheelwarGetbuffRsp();
        }

        // The tag match's card team (chelunzhan_sec_ui_window) is the role's.
        void CS_LOGIC_CMD_WHEELWAR_SET_CARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_tagMatchCards = new List<int>(body.wheelwarSetcardReq.cardIDs);
        }

        // Entering the world boss's or the team dungeon's waiting scene: the role alone, at the origin.
        void CS_LOGIC_CMD_ENTER_VIEW__PveModes(Role role, CSPackageBody body, SCPackage rsp)
        {
            int screen = body.viewEnterReq.screen;
            if (screen != (int)SceneType.WorldBoss && screen != (int)SceneType.PveTeamWait) return;
            rsp.body.viewEnterRsp = new SCActivityViewEnter();
            rsp.body.viewEnterRsp.list.Add(new SCActivityViewEnterNotify { rid = role.m_rid, name = role.m_name, level = role.m_level });
        }

        void CS_LOGIC_CMD_TEAM_PVE_LIST(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.teamPVEList = new SCTeamPVEList();
            foreach (TeamPVETeamInfo team in ms_pveTeams)
            {
                rsp.body.teamPVEList.list.Add(new TeamPVETeamAbsInfo { teamID = team.teamID, difficul = team.difficul, leader = team.members[0], memberNum = team.members.Count });
            }
        }

        // A new team led by the role (numbered after the last), for its difficulty's cost (ResPveList).
        void CS_LOGIC_CMD_TEAM_PVE_CREATE(Role role, CSPackageBody body, SCPackage rsp)
        {
            LitJson.JsonData cost = TableRow("ResPveList", body.teamPVECreate.difficul)["cost"];
            if (!Change(role, rsp, (int)cost["id"], -(int)cost["num"])) return;
            TeamPVETeamInfo team = new TeamPVETeamInfo { teamID = ms_pveTeams.Count == 0 ? 1 : ms_pveTeams[ms_pveTeams.Count - 1].teamID + 1, difficul = body.teamPVECreate.difficul, leader = role.m_rid };
            team.members.Add(PveTeamMember(role));
            ms_pveTeams.Add(team);
            rsp.body.teamPVECreate = new SCTeamPVECreate { teamInfo = team };
        }

        // Joining a team by its number (0: the first of the difficulty, or of any with 0, with room:
        // the matching); its
        // members hear of the new one.
        void CS_LOGIC_CMD_TEAM_PVE_JOIN(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSTeamPVEJoin req = body.teamPVEJoin;
            TeamPVETeamInfo team = ms_pveTeams.Find(t => req.teamID != 0 ? t.teamID == req.teamID : (req.difficul == 0 || t.difficul == req.difficul) && t.members.Count < 3);
            if (team == null)
            {
                rsp.head.errno = req.teamID == 0 ? CS_ERRNO.ERRNO_TEAM_PVE_NOT_TEAM : CS_ERRNO.ERRNO_TEAM_PVE_TEAM_NOT_EXIST;
                return;
            }
            TeamPVEMember member = PveTeamMember(role);
            foreach (TeamPVEMember other in team.members)
            {
                Push(other.rid, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_JOIN_NOTIFY, new SCPackageBody { teamPVEJoinNotify = new SCTeamPVEJoinNotify { member = member } });
            }
            team.members.Add(member);
            rsp.body.teamPVEJoin = new SCTeamPVEJoin { teamInfo = team };
        }

        // The leader's start: the team runs, and its members get the run's tasks.
        void CS_LOGIC_CMD_TEAM_PVE_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            team.status = 1;
            SCTeamPVEStart run = new SCTeamPVEStart { teamID = team.teamID, stime = Now(), screen = PveTeamRunScreen };
            run.task.AddRange(PveTeamTasks());
            ms_pveTeamRuns[team.teamID] = run;
            SCTeamPVEStartNotify start = new SCTeamPVEStartNotify { teamID = team.teamID, stime = run.stime };
            start.task.AddRange(run.task);
            PushPveTeam(team, null, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_START_NOTIFY, new SCPackageBody { teamPVEStartNotify = start });
        }

        // A member back to its team's begun run: the run as it stands; a role whose team has none is refused
        // and is out of that team (its client resets its team data; the others hear its quit).
        void CS_LOGIC_CMD_TEAM_PVE_REBACK(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            if (team == null || team.status != 1)
            {
                if (team != null) LeavePveTeam(team, role.m_rid, 0, false);
                rsp.head.errno = CS_ERRNO.ERRNO_TEAM_PVE_TEAM_NOT_EXIST;
                return;
            }
            rsp.body.teamPVEStart = ms_pveTeamRuns[team.teamID];
        }

        // A member back into its team's running war: the war's start notify; with no war running it is refused.
        void CS_LOGIC_CMD_TEAM_PVE_TASK_REBACK(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            SCTeamPVETaskStartNotify war;
            if (team == null || !ms_pveTeamWars.TryGetValue(team.teamID, out war))
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TEAM_PVE_TEAM_NOT_EXIST;
                return;
            }
            rsp.body.teamPVETaskStartNotify = war;
        }

        // A member back into the running map of its team's run (the screen of TEAM_PVE_REBACK): as the
        // members who followed the leader in, it is in the leader's view, with no entries of its own.
        void CS_LOGIC_CMD_VIEW_REBACK(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.viewEnterRsp = new SCActivityViewEnter();
        }

        void CS_LOGIC_CMD_TEAM_PVE_QUIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            if (team != null) LeavePveTeam(team, role.m_rid, 0);
        }

        // The leader puts a member out of the team.
        void CS_LOGIC_CMD_TEAM_PVE_KICKOFF(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            if (team != null && team.leader == role.m_rid) LeavePveTeam(team, body.teamPVEKickoff.rid, 1);
        }

        // A member ready (status 1) or not (0): the team hears it.
        void CS_LOGIC_CMD_TEAM_PVE_READY(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            team.members.Find(m => m.rid == role.m_rid).status = body.teamPVEReady.status;
            PushPveTeam(team, null, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_READY_NOTIFY, new SCPackageBody { teamPVEReadyNotify = new SCTeamPVEReadyNotify { teamID = team.teamID, rid = role.m_rid, status = body.teamPVEReady.status } });
        }

        // The leader's messages go to the other members as they are.
        void CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushPveTeam(PveTeamOf(role), role, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_MEMBER_SYNC, new SCPackageBody { teamPVEMemberSync = body.teamPVEMemberSync });
        }

        // The leader at a war's portal: the war (task idx, counted without the quest giver) runs for all,
        // and the run's first quest giver is done.
        void CS_LOGIC_CMD_TEAM_PVE_TASK_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            int idx = body.teamPVETaskStart.idx;
            List<TeamPVETask> tasks = ms_pveTeamRuns[team.teamID].task;
            tasks[0].status = (int)PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Success;
            tasks.FindAll(t => t.id != 0)[idx - 1].status = (int)PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running;
            SCTeamPVETaskStartNotify war = new SCTeamPVETaskStartNotify { teamID = team.teamID, idx = idx, stime = Now() };
            ms_pveTeamWars[team.teamID] = war;
            PushPveTeam(team, null, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_START_NOTIFY, new SCPackageBody { teamPVETaskStartNotify = war });
        }

        // A member leaving the running map's view through the running war's portal: the stand-in
        // holds no war (no monsters, no fight), so the war is won at once; each member gets the
        // result and its reward (one stone). The last war's result ends the run: the team is no longer begun.
        void CS_LOGIC_CMD_LEAVE_VIEW__PveModes(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = PveTeamOf(role);
            SCTeamPVEStart run;
            if (team == null || !ms_pveTeamRuns.TryGetValue(team.teamID, out run)) return;
            List<TeamPVETask> wars = run.task.FindAll(t => t.id != 0);
            int idx = wars.FindIndex(t => t.status == (int)PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Running) + 1;
            if (idx == 0) return;
            wars[idx - 1].status = (int)PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Success;
            ms_pveTeamWars.Remove(team.teamID);
            if (idx == wars.Count) team.status = 0;
            foreach (TeamPVEMember member in team.members)
            {
                Change(FindRole(member.rid), rsp, PveModeReward, 1);
                Push(member.rid, CS_CMD.CS_LOGIC_CMD_TEAM_PVE_TASK_RESULT_NOTIFY, new SCPackageBody { teamPVETaskResultNotify = new SCTeamPVETaskResultNotify { result = true, idx = idx } });
            }
        }
    }
}

// The guild escort: a record per role (escorts and grabs left and bought today, the carriage's grade).
// No first-commit code sends the escort's start (YunBiaoSys.ReqStart has no caller), so no carriage is
// ever on the road: the carriage lists are empty and no request makes a record line.
public static partial class Replies
{
    // Escorts and grabs a day (the grabs as ResConstantList 80114 says) and the price in diamonds of a
    // bought one (ResBuytimesList sys 16 and sys 13, num 1).
    const int EscortTimes = 2;
    const int EscortGrabTimes = 3;
    const int EscortTimesPrice = 20;
    const int EscortGrabPrice = 20;

    partial class Role
    {
        public int m_escortLeft = EscortTimes;
        public int m_escortBought;
        public int m_grabLeft = EscortGrabTimes;
        public int m_grabBought;
        public int m_carriageType = 1;
    }

    partial class Session
    {
        // The role's counts, in the main info.
        void CS_LOGIC_CMD_INFO__Escort(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role == null) return;
            rsp.body.guildEscortOnlineDataRsp = new SCGuildEscortOnlineDataRsp { surplus_escort_times = role.m_escortLeft, buy_escort_times = role.m_escortBought, surplus_grab_times = role.m_grabLeft, buy_times = role.m_grabBought };
        }

        // The role's record, its guild's level and the server's guilds as the roads (ranked as made).
        void CS_LOGIC_CMD_GUILD_ESCORT_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            Guild guild = GuildOf(role);
            SCGuildEscortDataRsp data = new SCGuildEscortDataRsp { surplus_escort_times = role.m_escortLeft, buy_escort_times = role.m_escortBought, surplus_grab_times = role.m_grabLeft, buy_times = role.m_grabBought, carriage_type = role.m_carriageType, guild_level = guild != null ? guild.m_level : 1 };
            foreach (Guild g in ms_guilds.Values)
            {
                data.guildRankInfo.Add(new GuildRankInfo { id = g.m_id, name = g.m_name, rank = data.guildRankInfo.Count + 1 });
            }
            rsp.body.guildEscortDataRsp = data;
        }

        // The carriages on a road: none.
        void CS_LOGIC_CMD_GUILD_ESCORT_CARRIAGE_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.guildEscortCarriageInfoRsp = new SCGuildEscortCarriageInfoRsp();
        }

        void CS_LOGIC_CMD_GUILD_ESCORT_BUY_TIMES(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, DiamondId, -EscortGrabPrice)) return;
            role.m_grabBought++;
            role.m_grabLeft++;
        }

        void CS_LOGIC_CMD_GUILD_ESCORT_BUY_ESCORTTIMES(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (!Change(role, rsp, DiamondId, -EscortTimesPrice)) return;
            role.m_escortBought++;
            role.m_escortLeft++;
        }
    }
}
