// Stand-in for the game's server (not the real server): the arena ladder, its duels' results and the
// record of each role's duels; the challenge, the Juxian hall's view and fishing (PVP area).
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // The arena ladder, best rank first: the roles that opened the arena, below three stand-in rows (the top one
    // of level 60, ResPlayerList's row 60, strong enough to beat the start's role).
    class ArenaEntry
    {
        public long m_rid;
        public string m_name;
        public int m_level;
    }

    static List<ArenaEntry> ms_ladder = new List<ArenaEntry>
    {
        new ArenaEntry { m_rid = 1, m_name = "Arena guard 1", m_level = 60 },
        new ArenaEntry { m_rid = 2, m_name = "Arena guard 2", m_level = 1 },
        new ArenaEntry { m_rid = 3, m_name = "Arena guard 3", m_level = 1 },
    };

    const int ArenaTimes = 5;
    const int ArenaCD = 300;
    const int ArenaResetCost = 10;
    const int ArenaBuyCost = 20;
    const int FishTimes = 5;
    const int FishCatch = 10001;

    partial class Role
    {
        public int m_arenaSpent;
        public int m_arenaBought;
        public int m_arenaCDEnd;
        public List<Record> m_arenaRecords = new List<Record>();
        // The view (scene) the role stands in, 0 outside; its place and status there, as the client sends them.
        public int m_viewScreen;
        public int m_viewX, m_viewY, m_viewZ, m_viewStatus;
        // The role whose challenge this role was last sent.
        public long m_challenger;
        // The fishing tries the role has used; the task's fish caught since its reward was taken.
        public int m_fishUsed;
        public int m_fishCaught;
    }

    // How a role shows in a view: on foot, in the clothes of its profession, with the plain knife.
    static SCActivityViewEnterNotify ViewEntry(Role role)
    {
        SCActivityViewEnterNotify e = new SCActivityViewEnterNotify();
        e.rid = role.m_rid;
        e.name = role.m_name;
        e.level = role.m_level;
        e.x = role.m_viewX;
        e.y = role.m_viewY;
        e.z = role.m_viewZ;
        e.status = role.m_viewStatus;
        e.avatar = role.Avatar();
        e.weapon = 809000;
        e.pet = new PetsInfo();
        e.horse = new detailHorse { horse_hided = 1 };
        e.guildName = "";
        e.zname = "";
        return e;
    }

    // Sends a push to the other roles online in the role's view.
    static void PushView(Role role, CS_CMD cmd, SCPackageBody body)
    {
        foreach (Role other in ms_roles.Values)
        {
            if (other != role && other.m_viewScreen == role.m_viewScreen) Push(other.m_rid, cmd, body);
        }
    }

    // The role's place on the ladder (0 based), putting it at the end the first time.
    static int LadderIndex(Role role)
    {
        int index = ms_ladder.FindIndex(e => e.m_rid == role.m_rid);
        if (index >= 0) return index;
        ms_ladder.Add(new ArenaEntry { m_rid = role.m_rid, m_name = role.m_name });
        return ms_ladder.Count - 1;
    }

    static Opponent ArenaOpponent(int index)
    {
        ArenaEntry e = ms_ladder[index];
        Role role = FindRole(e.m_rid);
        Opponent o = new Opponent();
        o.rid = e.m_rid;
        o.rank = index + 1;
        o.name = role != null ? role.m_name : e.m_name;
        o.level = role != null ? role.m_level : e.m_level;
        o.fight = 1;
        o.avtar = 1101;
        o.guildName = "";
        return o;
    }

    // What a fight reads of a role: of a role, its clothes and its worn gear (Equipment.cs), else the plain knife
    // as main weapon; every other part (wing, pet, ...) empty.
    static DetailInfo Detail(Role role = null)
    {
        DetailInfo info = new DetailInfo();
        foreach (System.Reflection.PropertyInfo p in typeof(DetailInfo).GetProperties())
        {
            if (p.CanWrite && p.PropertyType.IsClass && p.PropertyType != typeof(string) && p.GetValue(info, null) == null) p.SetValue(info, System.Activator.CreateInstance(p.PropertyType), null);
        }
        if (role == null)
        {
            info.new_equips.Add(new Equip { pos = (int)EquipPos.MainWeapon, equip_id = 809000 });
            return info;
        }
        info.avatar.id = role.Avatar();
        foreach (KeyValuePair<int, UEquip> worn in role.m_worn) info.new_equips.Add(new Equip { pos = worn.Key, equip_id = worn.Value.equip_id, strength_level = worn.Value.strength_level });
        return info;
    }

    // The fishing task's bonus (ResFishbonusList's first row, which has no ID): (id, num) pairs.
    static List<int> FishBonus()
    {
        List<int> items = new List<int>();
        LitJson.JsonData row = LitJson.JsonMapper.ToObject(System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ms_tables), "ResFishbonusList.json")))["list"][0];
        for (int i = 0; i < row["item"].Count; i++) items.AddRange(new[] { (int)row["item"][i]["id"], (int)row["item"][i]["num"] });
        return items;
    }

    // The role's fishing: its tries left, its rod (the first) and its task: a carp for the bonus 1, which
    // waits (rewardItems) once the carp is caught.
    static SCFishDataRsp FishData(Role role)
    {
        SCFishDataRsp data = new SCFishDataRsp { curr_rod = 1, surplus_times = FishTimes - role.m_fishUsed, used_times = role.m_fishUsed, target = new FishTarget { ID = FishCatch, num = 1, rewardID = 1 } };
        data.rodIDs.Add(1);
        if (role.m_fishCaught > 0) data.items.Add(new CSItem { id = FishCatch, num = role.m_fishCaught });
        List<int> bonus = role.m_fishCaught > 0 ? FishBonus() : new List<int>();
        for (int i = 0; i < bonus.Count; i += 2) data.rewardItems.Add(new CSItem { id = bonus[i], num = bonus[i + 1] });
        return data;
    }

    // The push of the role's fishing data: the client's only update of it.
    static void PushFishData(Role role)
    {
        Push(role.m_rid, CS_CMD.SC_LOGIC_CMD_WORLDFISH_DATA, new SCPackageBody { fishDataRsp = FishData(role) });
    }

    partial class Session
    {
        // The own rank, tries and cooldown, the three places above it (below it at the top) and the record.
        void CS_LOGIC_CMD_ARENA_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            int index = LadderIndex(role);
            SCArenaDataRsp data = new SCArenaDataRsp();
            data.currRank = index + 1;
            data.historyRank = index + 1;
            data.times = ArenaTimes + role.m_arenaBought - role.m_arenaSpent;
            data.buy_times = role.m_arenaBought;
            data.CDTime = System.Math.Max(0, role.m_arenaCDEnd - Now());
            int first = System.Math.Max(0, System.Math.Min(index - 3, ms_ladder.Count - 4));
            for (int i = first; i < ms_ladder.Count && data.opponent.Count < 3; i++)
            {
                if (i != index) data.opponent.Add(ArenaOpponent(i));
            }
            data.records.AddRange(role.m_arenaRecords);
            rsp.body.arenaDataRsp = data;
        }

        void CS_LOGIC_CMD_ARENA_OPPONENT_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            int index = ms_ladder.FindIndex(e => e.m_rid == body.arenaOpponentInfoReq.rid);
            Role other = FindRole(body.arenaOpponentInfoReq.rid);
            rsp.body.arenaOpponentInfoRsp = new SCArenaOpponentInfoRsp();
            rsp.body.arenaOpponentInfoRsp.detailInfo = Detail(other);
            rsp.body.arenaOpponentInfoRsp.basicInfo = index >= 0 ? ArenaOpponent(index) : other != null ? FightOpponent(other) : new Opponent { name = "", guildName = "" };
        }

        // A duel spends a try and starts the cooldown.
        void CS_LOGIC_CMD_ARENA_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (ArenaTimes + role.m_arenaBought - role.m_arenaSpent <= 0)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_ARENA_CHALLENGETIMES_LIMIT;
                return;
            }
            role.m_arenaSpent++;
            role.m_arenaCDEnd = Now() + ArenaCD;
            rsp.body.arenaStartRsp = new SCArenaStartRsp();
            rsp.body.arenaStartRsp.detailInfo = Detail();
        }

        // Status 1 (the opponent fell) is a win: a winner ranked below takes the opponent's place. The prize of
        // the role's level (ResArenaprize1List), a win's or a loss's, goes to the bag.
        void CS_LOGIC_CMD_ARENA_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            Change(role, rsp, TableItems("ResArenaprize1List", role.m_level, body.arenaFinishReq.status == 1 ? "winitem" : "loseitem").ToArray());
            int index = LadderIndex(role);
            int other = ms_ladder.FindIndex(e => e.m_rid == body.arenaFinishReq.rid);
            Record record = new Record();
            record.type = 1;
            record.status = body.arenaFinishReq.status;
            record.time = Now();
            record.avtar = 1101;
            record.oldrank = index + 1;
            record.opponentName = other >= 0 ? ArenaOpponent(other).name : "";
            record.opponentLevel = other >= 0 ? ArenaOpponent(other).level : 0;
            if (body.arenaFinishReq.status == 1 && other >= 0 && other < index)
            {
                ArenaEntry e = ms_ladder[other];
                ms_ladder[other] = ms_ladder[index];
                ms_ladder[index] = e;
                index = other;
            }
            record.newrank = index + 1;
            role.m_arenaRecords.Insert(0, record);
            rsp.body.arenaFinishRsp = new SCArenaFinishRsp();
        }

        // The top three of the ladder, for the Juxian hall's statues.
        void CS_LOGIC_CMD_ARENA_TOPTHREE_INFO__Pvp(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (rsp.body.arenaTopthreeInfoRsp == null) rsp.body.arenaTopthreeInfoRsp = new SCArenaTopthreeInfoRsp();
        }

        // Entering a view: the roles already there, the role itself among them; they see it enter.
        void CS_LOGIC_CMD_ENTER_VIEW__Pvp(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_viewScreen = body.viewEnterReq.screen;
            role.m_viewX = body.viewEnterReq.x;
            role.m_viewY = body.viewEnterReq.y;
            role.m_viewStatus = 0;
            rsp.body.viewEnterRsp = new SCActivityViewEnter();
            foreach (Role other in ms_roles.Values)
            {
                if (other.m_viewScreen == role.m_viewScreen && ms_online.ContainsKey(other.m_rid) || other == role) rsp.body.viewEnterRsp.list.Add(ViewEntry(other));
            }
            PushView(role, CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, new SCPackageBody { viewEnterNotifyRsp = ViewEntry(role) });
        }

        // Moves and leaves are sent without awaiting a reply (no body: none is sent); the others see them.
        void CS_LOGIC_CMD_MOVE__Pvp(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_viewX = body.viewMoveReq.x;
            role.m_viewY = body.viewMoveReq.y;
            role.m_viewZ = body.viewMoveReq.z;
            PushView(role, CS_CMD.CS_LOGIC_CMD_MOVE, new SCPackageBody { viewMoveRsp = new SCActivityViewMove { rid = role.m_rid, x = role.m_viewX, y = role.m_viewY, z = role.m_viewZ } });
            rsp.body = null;
        }

        void CS_LOGIC_CMD_LEAVE_VIEW__Pvp(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushView(role, CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, new SCPackageBody { viewLeaveRsp = new SCActivityViewLeave { rid = role.m_rid } });
            role.m_viewScreen = 0;
            rsp.body = null;
        }

        // A challenge goes to the other role's connection; the answer goes back to the challenger: a
        // refusal (2, or 3 when it cannot take one) as rejected, an acceptance as accepted (Battle.cs).
        void CS_LOGIC_CMD_PVP_CHANLLENGE_REQ(Role role, CSPackageBody body, SCPackage rsp)
        {
            Role other = FindRole(body.PVPChanllengeReq.rid);
            SCPackageBody push = new SCPackageBody { PVPChanllengePush = new SCPVPChanllengePush { rid = role.m_rid, name = role.m_name, level = role.m_level, fight = 1 } };
            if (other == null || !Push(other.m_rid, CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH, push))
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            other.m_challenger = role.m_rid;
        }

        void CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_challenger != body.PVPChanllengeReply.rid) return;
            role.m_challenger = 0;
            if (body.PVPChanllengeReply.accept != 1)
            {
                Push(body.PVPChanllengeReply.rid, CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED,
                    new SCPackageBody { PVPChanllengeReject = new SCPVPChanllengeRejected { rid = role.m_rid, reply = body.PVPChanllengeReply.accept } });
            }
            else if (FindRole(body.PVPChanllengeReply.rid) != null)
            {
                rsp.body.PVPChanllengeReply = StartFight(FindRole(body.PVPChanllengeReply.rid), role);
            }
        }

        void SC_LOGIC_CMD_WORLDFISH_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.fishDataRsp = FishData(role);
        }

        void CS_LOGIC_CMD_FISH_DATA(Role role, CSPackageBody body, SCPackage rsp)
        {
            SC_LOGIC_CMD_WORLDFISH_DATA(role, body, rsp);
        }

        // A cast spends a try; the role's fishing data, updated, is pushed to it.
        void CS_LOGIC_CMD_FISH_START_EX(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_fishUsed >= FishTimes)
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            role.m_fishUsed++;
            PushFishData(role);
        }

        // The catch: the task's carp (ResFishTaskList 10001), its 100 gold into the bag; none when no fish was hit.
        void CS_LOGIC_CMD_FISH_FINISH(Role role, CSPackageBody body, SCPackage rsp)
        {
            bool hit = body.fishFinishReq.pretty + body.fishFinishReq.perfect > 0;
            rsp.body.fishFinishRsp = new SCFishFinishRsp { fishID = hit ? FishCatch : 0 };
            if (!hit) return;
            Change(role, rsp, GoldId, 100);
            role.m_fishCaught++;
            PushFishData(role);
        }

        // The task's bonus (rewardID 1) once its fish is caught; the task starts again.
        void CS_LOGIC_CMD_FISH_GET_REWARD(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (role.m_fishCaught < 1 || !Change(role, rsp, FishBonus().ToArray()))
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                return;
            }
            role.m_fishCaught = 0;
            rsp.body.fishGetrewardRsp = new SCFishGetrewardRsp { rewardID = 1 };
            PushFishData(role);
        }

        void CS_LOGIC_CMD_ARENA_RESET_CD(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (Change(role, rsp, DiamondId, -ArenaResetCost)) role.m_arenaCDEnd = 0;
        }

        void CS_LOGIC_CMD_ARENA_BUY_TIMES(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (Change(role, rsp, DiamondId, -ArenaBuyCost)) role.m_arenaBought++;
        }
    }
}
