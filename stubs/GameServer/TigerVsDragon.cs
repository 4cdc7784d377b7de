// Stand-in for the game's server (not the real server): tiger vs dragon. The event is always on; a role
// entering its waiting area is matched at once (one fight a role), red against a role already waiting there
// (blue, or no one: then red wins once ready), and the fight goes on the battle port (Battle.cs) until a side
// has no one standing; the winner gets 1000 gold.
using tortador;

public static partial class Replies
{
    const int TvdWaitScreen = (int)SceneType.TigerVsDragonWait;
    const int TvdWarTime = 120; // ResConstantList 811307

    partial class Role
    {
        // In a tiger-vs-dragon fight (its result is the battle result push, not the challenge's).
        public bool m_tvd;
        // Matched in this event already: one fight a role (the stand-in's event has one round).
        public bool m_tvdFought;
    }

    static TeamPvpMatchInfo TvdMember(Role role)
    {
        return new TeamPvpMatchInfo { rid = role.m_rid, name = role.m_name, level = role.m_level, fight = 1, avatar = role.Avatar(), zname = "" };
    }

    static UnitDetailInfo TvdUnit(Role role)
    {
        return new UnitDetailInfo { basicInfo = FightOpponent(role), detailInfo = Detail(), team = role.m_fightTeam, index = role.m_fightTeam * 1000 + 1, is_ready = role.m_fightReady, zname = "" };
    }

    // The fight's end for tiger vs dragon: the winning team to both sides, the winner's reward in its bag.
    static void EndTvd(Role role, Role winner)
    {
        Role other = FindRole(role.m_fightWith);
        SCBattleResultPush result = new SCBattleResultPush { winner = winner.m_fightTeam, mvp = winner.m_rid };
        foreach (Role r in new[] { role, other })
        {
            if (r != null) result.members.Add(new BattleResultInfo { rid = r.m_rid });
        }
        foreach (Role r in new[] { role, other })
        {
            if (r == null) continue;
            if (r == winner)
            {
                Change(r, new SCPackage { head = new SCPackageHead() }, GoldId, 1000);
                Push(r.m_rid, CS_CMD.SC_LOGIC_CMD_TEAM_PVP_FINISH_PUSH, new SCPackageBody { teamPvpFinishPush = new SCTeamPvpFinishPush { item = new CSItem { id = GoldId, num = 1000 } } });
            }
            if (r.m_battle != null) r.m_battle.Send(new SCPackage { head = new SCPackageHead { cmd = CS_CMD.SC_PVP_CMD_BATTLE_RESULT_PUSH }, body = new SCPackageBody { battleResultPush = result } });
            // The stand-in's event has one round: it is over, with the role's record.
            bool won = r == winner;
            Push(r.m_rid, CS_CMD.CS_LOGIC_CMD_TEAM_PVP_INFO_WAR_END_PUSH, new SCPackageBody { teamPvpWarEndPush = new SCTeamPvpWarEndPush { layer = won ? 2 : 1, win_num = won ? 1 : 0, lose_num = won ? 0 : 1, max_con_win_num = won ? 1 : 0 } });
            r.m_fightWith = 0;
            r.m_tvd = false;
        }
    }

    partial class Session
    {
        // The event has begun (joined a minute ago, started half a minute ago) and no war is on.
        void CS_LOGIC_CMD_TEAM_PVP_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.teamPvpInfo = new SCTeamPvpInfoRsp { join_time = Now() - 60, start_time = Now() - 30, curr_layer = 1, curr_turn = 1, ip = "", port = 0 };
        }

        // Entering the waiting area matches the role against the one already waiting (if any).
        void CS_LOGIC_CMD_ENTER_VIEW__Tvd(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.viewEnterReq.screen != TvdWaitScreen || role.m_tvdFought) return;
            Role other = null;
            foreach (Role r in ms_roles.Values)
            {
                if (r != role && r.m_viewScreen == TvdWaitScreen && ms_online.ContainsKey(r.m_rid) && !r.m_tvdFought) other = r;
            }
            SCTeamPvpMatchPush match = new SCTeamPvpMatchPush { curr_layer = 1, curr_turn = 1, ip = "127.0.0.1", port = BattlePort };
            match.red_members.Add(TvdMember(role));
            if (other != null) match.blue_members.Add(TvdMember(other));
            PairFight(role, other, Now() + TvdWarTime + 10);
            foreach (Role r in new[] { role, other })
            {
                if (r == null) continue;
                r.m_tvd = true;
                r.m_tvdFought = true;
                Push(r.m_rid, CS_CMD.SC_LOGIC_CMD_TEAM_PVP_MATCH_PUSH, new SCPackageBody { teamPvpMatchPush = match });
            }
        }

        // The war's sides: both teams' members, and when it ends (its time after a short wait to be ready).
        void CS_BATTLE_ENTER(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.battleEnter = new SCBattleEnter { end_time = role.m_fightEnd };
            foreach (Role r in new[] { role, FindRole(role.m_fightWith) })
            {
                if (r != null) rsp.body.battleEnter.units.Add(TvdUnit(r));
            }
        }
    }
}
