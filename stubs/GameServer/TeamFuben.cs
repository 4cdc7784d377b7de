// Stand-in for the game's server (not the real server): the Juxian hall's two-player team dungeon
// (TWORLD): its rooms, the run's floor and scores, and the pushes between the room's two roles.
using System.Collections.Generic;
using tortador;

public static partial class Replies
{
    // A room, numbered by its leader's rid; while it runs, the floor and each side's score and state.
    class TRoom
    {
        public long m_leader, m_member;
        public int m_wid, m_rewardTimes, m_status;
        public int m_floor;
        public Dictionary<long, TWorldMember> m_states = new Dictionary<long, TWorldMember>();
    }

    static List<TRoom> ms_trooms = new List<TRoom>();
    // A run's floors (the client's CTeamFuBenSys.MaxPass).
    const int TFloors = 10;

    partial class Role
    {
        // The runs the role has started today.
        public int m_tworldTimes;
    }

    static TRoom TRoomOf(Role role)
    {
        return ms_trooms.Find(r => r.m_leader == role.m_rid || r.m_member == role.m_rid);
    }

    static TWorldRoomMember TMember(Role role)
    {
        return new TWorldRoomMember { rid = role.m_rid, name = role.m_name, level = role.m_level, avatar = role.Avatar(), gname = "", zname = "" };
    }

    // The room as its member sees it: the other side in others.
    static SCTWorldRoomJoin TJoin(TRoom room, Role role)
    {
        SCTWorldRoomJoin join = new SCTWorldRoomJoin { rid = room.m_leader, leader = room.m_leader, wid = room.m_wid, reward_times = room.m_rewardTimes };
        Role other = FindRole(room.m_leader == role.m_rid ? room.m_member : room.m_leader);
        if (other != null) join.others.Add(TMember(other));
        return join;
    }

    // A push to the room's other side.
    static void PushTRoom(TRoom room, Role role, CS_CMD cmd, SCPackageBody body)
    {
        long other = room.m_leader == role.m_rid ? room.m_member : room.m_leader;
        if (other != 0) Push(other, cmd, body);
    }

    // The score a floor needs (ResHuanJingAwardList, difficulty * 10 + floor - 1, as the client reads it).
    static int TFloorScore(TRoom room)
    {
        LitJson.JsonData row = TableRow("ResHuanJingAwardList", room.m_wid * 10 + room.m_floor);
        return row == null ? int.MaxValue : (int)row["score"];
    }

    // The prize of a side's score: the last row of the room's difficulty in ResHuanJingArenaPrizeList
    // whose score it meets (0: none), as the client's result window reads it.
    static int TPrizeRow(TRoom room, int score)
    {
        int id = 0;
        LitJson.JsonData row;
        for (int i = 1; (row = TableRow("ResHuanJingArenaPrizeList", i)) != null; i++)
        {
            if ((int)row["Dungeonlevel"] != room.m_wid) continue;
            if (score < (int)row["score"]) break;
            id = i;
        }
        return id;
    }

    partial class Session
    {
        void CS_LOGIC_CMD_TWORLD_ROOM_LIST(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.tworldRoomListRsp = new SCTWorldRoomList { times = role.m_tworldTimes };
            foreach (TRoom room in ms_trooms.FindAll(r => r.m_wid == body.tworldRoomListReq.world_id))
            {
                Role leader = FindRole(room.m_leader);
                rsp.body.tworldRoomListRsp.rooms.Add(new TWorldRoom { rid = room.m_leader, leader = room.m_leader, name = leader.m_name, level = leader.m_level,
                    avatar = leader.Avatar(), member_num = room.m_member == 0 ? 1 : 2, reward_times = room.m_rewardTimes, status = room.m_status, zname = "" });
            }
            TRoom mine = TRoomOf(role);
            if (mine != null) rsp.body.tworldRoomListRsp.myroom = TJoin(mine, role);
        }

        void CS_LOGIC_CMD_TWORLD_CREATE(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (TRoomOf(role) != null)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM;
                return;
            }
            ms_trooms.Add(new TRoom { m_leader = role.m_rid, m_wid = body.tworldRoomCreateReq.world_id, m_rewardTimes = body.tworldRoomCreateReq.reward_times });
            rsp.body.tworldRoomCreateRsp = new SCTWorldRoomCreate { rid = role.m_rid };
        }

        // Joining a room by its number (0: the first of the dungeon with a free place); its leader hears of it.
        void CS_LOGIC_CMD_TWORLD_JOIN(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSTWorldRoomJoin req = body.tworldRoomJoinReq;
            TRoom room = ms_trooms.Find(r => req.rid != 0 ? r.m_leader == req.rid : r.m_wid == req.wid && r.m_member == 0 && r.m_status == 0);
            if (room == null || room.m_member != 0 || room.m_status != 0)
            {
                rsp.head.errno = room == null ? CS_ERRNO.ERRNO_TWORLD_NO_SUIT_TEAM : CS_ERRNO.ERRNO_TWORLD_TEAM_FULL;
                return;
            }
            room.m_member = role.m_rid;
            Push(room.m_leader, CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN_PUSH, new SCPackageBody { tworldRoomJoinPush = new SCTWorldRoomJoinPush { member = TMember(role) } });
            rsp.body.tworldRoomJoinRsp = TJoin(room, role);
        }

        // The member leaves (why 1 to the leader); the leader's leaving ends the room (why 2 to the member).
        void CS_LOGIC_CMD_TWORLD_LEAVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            if (room == null) return;
            PushTRoom(room, role, CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, new SCPackageBody { tworldRoomLeavePush = new SCTWorldRoomLeavePush { why = room.m_leader == role.m_rid ? 2 : 1 } });
            if (room.m_leader == role.m_rid) ms_trooms.Remove(room);
            else room.m_member = 0;
        }

        void CS_LOGIC_CMD_TWORLD_KICK(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            if (room == null || room.m_leader != role.m_rid || room.m_member != body.tworldRoomKickReq.rid) return;
            Push(room.m_member, CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, new SCPackageBody { tworldRoomLeavePush = new SCTWorldRoomLeavePush { why = 1 } });
            room.m_member = 0;
        }

        void CS_LOGIC_CMD_TWORLD_READY(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushTRoom(TRoomOf(role), role, CS_CMD.CS_LOGIC_CMD_TWORLD_READY_PUSH, new SCPackageBody { tworldRoomReadyPush = new SCTWorldRoomReadyPush { is_ready = body.tworldRoomReadyReq.is_ready } });
        }

        void CS_LOGIC_CMD_TWORLD_CHAT(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushTRoom(TRoomOf(role), role, CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_PUSH, new SCPackageBody { tworldRoomChatPush = new SCTWorldRoomChatPush { rid = role.m_rid, msg = body.tworldRoomChatReq.msg } });
        }

        // The leader's start: the room runs from floor 0, a run for each side; the monster library of each
        // floor's batch is the ResHuanJingList row the client keys it by (floor * 10 + batch - 1).
        void CS_LOGIC_CMD_TWORLD_START(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            if (room == null || room.m_leader != role.m_rid)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TWORLD_NOT_LEADER;
                return;
            }
            room.m_status = (int)RoomStatus.TWORLD_ROOM_STATUS_BEGIN;
            room.m_floor = 0;
            room.m_states.Clear();
            rsp.body.tworldStartRsp = new SCTWorldStart();
            for (int i = 10; i < 110; i++) rsp.body.tworldStartRsp.monsterLibID.Add(i);
            role.m_tworldTimes++;
            Role member = FindRole(room.m_member);
            if (member != null) member.m_tworldTimes++;
            SCTWorldStartPush push = new SCTWorldStartPush();
            push.monsterLibID.AddRange(rsp.body.tworldStartRsp.monsterLibID);
            PushTRoom(room, role, CS_CMD.CS_LOGIC_CMD_TWORLD_START_PUSH, new SCPackageBody { tworldStartPush = push });
        }

        // A side's level is loaded: the run's floor and score; the other side gets its looks.
        void CS_LOGIC_CMD_TWORLD_LOADED(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            if (room == null || room.m_status == 0)
            {
                rsp.head.errno = CS_ERRNO.ERRNO_TWORLD_NOT_START;
                return;
            }
            room.m_states[role.m_rid] = new TWorldMember { rid = role.m_rid, hp = 100 };
            rsp.body.tworldLoadedRsp = new SCTWorldLoaded { world = TStatus(room) };
            PushTRoom(room, role, CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED_PUSH, new SCPackageBody { tworldLoadedPush = new SCTWorldLoadedPush { rid = role.m_rid, weapon = 809000, pet_name = "" } });
        }

        // The sides not loaded when one side's wait ends.
        void CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            rsp.body.tworldLoadingTimeout = new SCTWorldLoadingTimeout();
            if (room != null && room.m_member != 0 && !room.m_states.ContainsKey(room.m_member)) rsp.body.tworldLoadingTimeout.timeout_rids.Add(room.m_member);
        }

        // A side's hp, score and kills; the floor is cleared once the two scores reach its score, and with the
        // last floor the run: each side gets the prize of its score.
        void CS_LOGIC_CMD_TWORLD_SYNC(Role role, CSPackageBody body, SCPackage rsp)
        {
            TRoom room = TRoomOf(role);
            if (room == null || !room.m_states.ContainsKey(role.m_rid))
            {
                rsp.head.errno = room == null ? CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER : CS_ERRNO.ERRNO_TWORLD_NOT_START;
                return;
            }
            CSTWorldSync req = body.tworldSyncReq;
            TWorldMember state = room.m_states[role.m_rid];
            state.hp = req.hp;
            state.score = req.score;
            state.kills = req.kills;
            if (TStatus(room).score >= TFloorScore(room) && ++room.m_floor == TFloors)
            {
                foreach (TWorldMember m in room.m_states.Values)
                {
                    int prize = TPrizeRow(room, m.score);
                    if (prize != 0) Change(FindRole(m.rid), rsp, TableItems("ResHuanJingArenaPrizeList", prize, "prizeitem").ToArray());
                }
            }
            rsp.body.tworldSyncRsp = new SCTWorldSync { world = TStatus(room) };
            PushTRoom(room, role, CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC_PUSH, new SCPackageBody { tworldSyncPush = new SCTWorldSyncPush { member = state, world = TStatus(room) } });
        }

        void CS_LOGIC_CMD_TWORLD_RELIVE(Role role, CSPackageBody body, SCPackage rsp)
        {
        }

        // A side leaves the run: the room is gone (the other side's next sync is refused).
        void CS_LOGIC_CMD_TWORLD_QUIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            ms_trooms.Remove(TRoomOf(role));
        }
    }

    static TWorldStatus TStatus(TRoom room)
    {
        TWorldStatus status = new TWorldStatus { floor = room.m_floor, skip_name = "" };
        foreach (TWorldMember m in room.m_states.Values) status.score += m.score;
        return status;
    }
}
