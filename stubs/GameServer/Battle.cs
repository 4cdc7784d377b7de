// Stand-in for the game's battle server (not the real server): the port a real-time challenge is fought on.
// Each side connects with its logic token; the stand-in passes each one's moves, inputs, buffs and damage to
// the other as its push and ends the fight with the result when a side's reported HP reaches 0 or it quits.
using System.IO;
using System.Net.Sockets;
using ProtoBuf;
using tortador;

public static partial class Replies
{
    // The battle port, given to both sides of an accepted challenge.
    public static int BattlePort;

    partial class Role
    {
        // The role fought in the real-time fight, its battle connection and its state there.
        public long m_fightWith;
        public Session m_battle;
        public bool m_fightReady;
        public long m_fightHP, m_fightMaxHP;
        public Possition m_fightPos;
        public int m_fightEnd;
        public int m_fightTeam;
    }

    // How a role shows to its opponent: as in a view, in the clothes of its profession.
    static Opponent FightOpponent(Role role)
    {
        return new Opponent { rid = role.m_rid, name = role.m_name, level = role.m_level, fight = 1, avtar = role.Avatar(), guildName = "" };
    }

    // Both sides of the fight: the inviter is team 1 (index 1001), the invitee team 2 (2001), as the client places them.
    static SCChanllengeWarInfo WarInfo(Role role, bool detail)
    {
        SCChanllengeWarInfo info = new SCChanllengeWarInfo();
        foreach (Role r in new[] { role, FindRole(role.m_fightWith) })
        {
            if (r == null) continue;
            ChanllengeObject o = new ChanllengeObject { rid = r.m_rid, hp = r.m_fightHP, max_hp = r.m_fightMaxHP, is_ready = r.m_fightReady, pos = r.m_fightPos ?? new Possition(), zname = "" };
            o.team = r.m_fightTeam;
            o.index = r.m_fightTeam * 1000 + 1;
            if (detail)
            {
                o.basic = FightOpponent(r);
                o.detail = Detail();
            }
            info.objects.Add(o);
        }
        info.end_time = role.m_fightEnd;
        return info;
    }

    // An accepted challenge: both sides get the other and the battle port.
    static SCPVPChanllengeReply StartFight(Role inviter, Role invitee)
    {
        PairFight(inviter, invitee, Now() + 180);
        Push(inviter.m_rid, CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED, new SCPackageBody { PVPChanllengeAccepted = new SCPVPChanllengeAccepted {
            basicInfo = FightOpponent(invitee), detailInfo = Detail(), ip = "127.0.0.1", port = BattlePort } });
        return new SCPVPChanllengeReply { basicInfo = FightOpponent(inviter), detailInfo = Detail(), ip = "127.0.0.1", port = BattlePort };
    }

    // The two sides of a fight (the second may be missing): team 1 and 2, not yet ready, until the end time.
    static void PairFight(Role first, Role second, int end)
    {
        foreach (Role r in new[] { first, second })
        {
            if (r == null) continue;
            r.m_fightWith = r == first ? (second != null ? second.m_rid : 0) : first.m_rid;
            r.m_fightTeam = r == first ? 1 : 2;
            r.m_fightReady = false;
            r.m_fightPos = null;
            r.m_fightEnd = end;
        }
    }

    // A push on the battle connection of the role's opponent, once the role is ready (its figure is there).
    static void PushFight(Role role, CS_CMD cmd, SCPackageBody body)
    {
        Role other = FindRole(role.m_fightWith);
        if (!role.m_fightReady || other == null || other.m_battle == null) return;
        other.m_battle.Send(new SCPackage { head = new SCPackageHead { cmd = cmd }, body = body });
    }

    // The fight's end: the result to both sides; reason 2 a fall, 3 a quit.
    static void EndFight(Role role, long winner, int reason)
    {
        if (role.m_tvd)
        {
            EndTvd(role, FindRole(winner));
            return;
        }
        Role other = FindRole(role.m_fightWith);
        SCPackageBody result = new SCPackageBody { chanllengeResult = new SCChanllengeResult { winner = winner, reason = reason } };
        foreach (Role r in new[] { role, other })
        {
            if (r == null) continue;
            if (r.m_battle != null) r.m_battle.Send(new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_CHANLLENGE_RESULT }, body = result });
            r.m_fightWith = 0;
        }
    }

    partial class Session
    {
        // A battle connection: the role is known from the token and the first message's zone, so the
        // connection is not taken for the role's logic connection.
        public static void ServeBattle(NetworkStream s)
        {
            ulong uid;
            byte[] pkt = GameServer.Recv(s);
            if (pkt == null) return;
            MemoryStream msg = GameServer.FirstPacket(pkt, out uid);
            CSPackage first = Serializer.Deserialize<CSPackage>(msg);
            msg.Position = 0;
            Session session = new Session(uid, s);
            lock (ms_lock)
            {
                Role role;
                int sid = first.body != null && first.body.ConnectServerReq != null ? first.body.ConnectServerReq.sid : 1;
                if (!ms_roles.TryGetValue(uid + ":" + sid, out role)) return;
                session.m_rid = role.m_rid;
                role.m_battle = session;
            }
            try { GameServer.Serve(session, uid, msg, s); }
            finally
            {
                lock (ms_lock)
                {
                    Role role = FindRole(session.m_rid);
                    if (role != null && role.m_battle == session) role.m_battle = null;
                }
            }
        }

        // Ready: the role's HP and place; the answer says whether the other is ready too, with both sides.
        void CS_CHANLLENGE_READY(Role role, CSPackageBody body, SCPackage rsp)
        {
            role.m_fightReady = true;
            role.m_fightHP = role.m_fightMaxHP = body.chanllengeReady.hp;
            role.m_fightPos = body.chanllengeReady.pos;
            Role other = FindRole(role.m_fightWith);
            rsp.body.chanllengeReady = new SCChanllengeReady { can_fight = other != null && other.m_fightReady };
            rsp.body.chanllengeWarInfo = WarInfo(role, false);
            PushFight(role, CS_CMD.SC_CHANLLENGE_READY, new SCPackageBody { chanllengeReadyPush = new SCChanllengeReadyPush { rid = role.m_rid } });
        }

        void CS_CHANLLENGE_WAR_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.chanllengeWarInfo = WarInfo(role, body.chanllengeWarInfo != null && body.chanllengeWarInfo.need_detail);
            // A tiger-vs-dragon side that meets no one wins once it is ready.
            if (role.m_tvd && role.m_fightReady && role.m_fightWith == 0) EndTvd(role, role);
        }

        void CS_CHANLLENGE_SYNC(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushFight(role, CS_CMD.CS_CHANLLENGE_SYNC_PUSH, new SCPackageBody());
        }

        void CS_CHANLLENGE_MOVE(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSChanllengeMove m = body.chanllengeMove;
            role.m_fightPos = m.posNow;
            PushFight(role, CS_CMD.CS_CHANLLENGE_MOVE_PUSH, new SCPackageBody { chanllengeMove = new SCChanllengeMove { rid = role.m_rid, state = m.state, posNow = m.posNow, speed = m.speed, speedbonus = m.speedbonus } });
        }

        void CS_CHANLLENGE_INPUT(Role role, CSPackageBody body, SCPackage rsp)
        {
            CSChanllengeInput i = body.chanllengeInput;
            SCChanllengeInput push = new SCChanllengeInput { targetRid = role.m_rid, input = i.input, skillInfo = i.skillInfo, posNow = i.posNow };
            push.damagePotInfo.AddRange(i.damagePotInfo);
            PushFight(role, CS_CMD.CS_CHANLLENGE_INPUT_PUSH, new SCPackageBody { chanllengeInput = push });
        }

        void CS_CHANLLENGE_BUFF(Role role, CSPackageBody body, SCPackage rsp)
        {
            SCChanllengeBuff push = new SCChanllengeBuff { rid = role.m_rid, add = body.chanllengeBuff.add };
            push.buff.AddRange(body.chanllengeBuff.buff);
            PushFight(role, CS_CMD.CS_CHANLLENGE_BUFF_PUSH, new SCPackageBody { chanllengeBuff = push });
        }

        void CS_CHANLLENGE_BUFF_CHANGE_ATTR(Role role, CSPackageBody body, SCPackage rsp)
        {
            SCChanllengeBuffChangedAttr push = new SCChanllengeBuffChangedAttr { rid = role.m_rid, max_hp = role.m_fightMaxHP };
            push.buff.AddRange(body.chanllengeBuffChangedAttr.buff);
            push.attrs.AddRange(body.chanllengeBuffChangedAttr.attrs);
            PushFight(role, CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH, new SCPackageBody { chanllengeBuffChangedAttr = push });
        }

        // Damage takes the target to the HP the attacker reports; the opponent at 0 has fallen.
        void CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE(Role role, CSPackageBody body, SCPackage rsp)
        {
            SCChanllengeNormalAttackDamage push = new SCChanllengeNormalAttackDamage { rid = role.m_rid, skill = body.chanllengeNormalAttackDamage.skill };
            push.damages.AddRange(body.chanllengeNormalAttackDamage.damages);
            PushFight(role, CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, new SCPackageBody { chanllengeNormalAttackDamage = push });
            Role other = FindRole(role.m_fightWith);
            foreach (DamageInfo d in push.damages)
            {
                if (other == null || d.targetRid != other.m_rid) continue;
                other.m_fightHP = d.curHP;
                if (d.curHP <= 0)
                {
                    EndFight(role, role.m_rid, 2);
                    return;
                }
            }
        }

        // A side that quits loses: the other is told it left.
        void CS_CHANLLENGE_QUIT(Role role, CSPackageBody body, SCPackage rsp)
        {
            PushFight(role, CS_CMD.CS_CHANLLENGE_QUIT_PUSH, new SCPackageBody { chanllengeQuitPush = new SCChanllengeQuitPush { rid = role.m_rid } });
            role.m_fightWith = 0;
        }
    }
}
