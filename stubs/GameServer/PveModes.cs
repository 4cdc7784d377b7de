// Stand-in for the game's server (not the real server): the PvE modes' records and replies (the tower,
// the beauty and money activities, the expedition, the snatch, the world boss).
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // What a won fight of a mode gives: one stone (600001, the reward of the modes' table rows), the same
    // for every floor and level (no drop tables).
    const int PveModeReward = 600001;

    // The team dungeon's teams, of every role.
    static List<TeamPVETeamInfo> ms_pveTeams = new List<TeamPVETeamInfo>();

    static TeamPVEMember PveTeamMember(Role role)
    {
        return new TeamPVEMember { rid = role.m_rid, name = role.m_name, level = role.m_level, avatar = role.m_model };
    }

    partial class Role
    {
        // The tower: the floor to fight next of each tier (type 1 normal .. 4) and the best floor cleared.
        public Dictionary<int, int> m_towerLayer = new Dictionary<int, int> { { 1, 1 } };
        public int m_towerBest;
        public int m_towerUsedResets;
        // The activities (ActivityType: 1 gold, 2 exp, 3-5 the beauty, 7 equipment): the fights left today.
        public Dictionary<int, int> m_activityTimes = new Dictionary<int, int> { { 1, 2 }, { 2, 2 }, { 3, 2 }, { 4, 2 }, { 5, 2 }, { 7, 2 } };
        // The expedition (map type 1): the stages fought (mapID, status 1 won, rewardStatus 1 taken) and the hp left.
        public List<ExpeditionMap> m_expeditionMaps = new List<ExpeditionMap>();
        public float m_expeditionHp = 1;
        // The snatch: the fragment (ResComposeList item) of the fight started.
        public int m_snatchItem;
    }

    partial class Session
    {
        SCTowerDataRsp TowerData(Role role)
        {
            SCTowerDataRsp data = new SCTowerDataRsp();
            data.history_layer = role.m_towerBest;
            data.curr_layer = role.m_towerLayer[1];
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

        // A stage's opponent: no player, its boss (the monster of the stage's map, ResMonsterList 26002)
        // and the stage's buff (1; the window closes on none).
        void CS_LOGIC_CMD_EXPEDITION_OPPONENT_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.expeditionOpponentInfoRsp = new SCExpeditionOpponentInfoRsp { mapID = body.expeditionOpponentInfoReq.mapID, buff = 1 };
            rsp.body.expeditionOpponentInfoRsp.boss.Add(new ExpeditionBoss { id = 26002, batch = 1, pass = 1 });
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

        // A sweep clears the floors up to the best one, each giving its reward.
        void CS_LOGIC_CMD_TOWER_SWEEP(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSTowerSweepReq req = body.towerSweepReq;
            int from = role.m_towerLayer[req.type];
            int to = System.Math.Min(req.dst_layer, role.m_towerBest);
            if (to >= from)
            {
                role.m_towerLayer[req.type] = to + 1;
                Change(role, rsp, PveModeReward, to - from + 1);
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
                rsp.body.snatchSearchRsp.players.Add(new SnatchPlayer { rid = other.m_rid, name = other.m_name, level = other.m_level, avatar = other.m_model });
            }
        }

        void CS_LOGIC_CMD_SNATCH_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_snatchItem = body.snatchStartReq.id;
            rsp.body.snatchStartRsp = new SCSnatchStartRsp { detailInfo = new DetailInfo() };
        }

        // A won snatch gets the fragment.
        void CS_LOGIC_CMD_SNATCH_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.snatchFinishRsp = new SCSnatchFinishRsp { isGot = body.snatchFinishReq.status == 1 };
            if (!rsp.body.snatchFinishRsp.isGot) return;
            rsp.body.snatchFinishRsp.items.Add(new CSItem { id = role.m_snatchItem, num = 1 });
            Change(role, rsp, role.m_snatchItem, 1);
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

        // A new team led by the role.
        void CS_LOGIC_CMD_TEAM_PVE_CREATE(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = new TeamPVETeamInfo { teamID = ms_pveTeams.Count + 1, difficul = body.teamPVECreate.difficul, leader = role.m_rid };
            team.members.Add(PveTeamMember(role));
            ms_pveTeams.Add(team);
            rsp.body.teamPVECreate = new SCTeamPVECreate { teamInfo = team };
        }

        // Joining a team by its number.
        void CS_LOGIC_CMD_TEAM_PVE_JOIN(Role role, CSPackageBody body, SCPackage rsp)
        {
            TeamPVETeamInfo team = ms_pveTeams.Find(t => t.teamID == body.teamPVEJoin.teamID);
            if (team == null)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TEAM_PVE_TEAM_NOT_EXIST;
                return;
            }
            team.members.Add(PveTeamMember(role));
            rsp.body.teamPVEJoin = new SCTeamPVEJoin { teamInfo = team };
        }
    }
}
