// Stand-in for the game's server (not the real server): the replies, from a small in-memory record per account and role.
//
// How an area adds a request: a file of its own, stubs/GameServer/<Area>.cs, holding
//     static partial class Replies
//     {
//         partial class Role { public int m_myField; }                    // what the area keeps per role
//         partial class Session
//         {
//             // Found by its name, the CS_CMD member it answers; role is null before the role is made.
//             void CS_LOGIC_CMD_SOME_REQ(Role role, CSPackageBody body, SCPackage rsp) { ... }
//         }
//     }
// The method changes the record the simplest way the request says and fills rsp.body with what the
// client's handler reads (rsp.head.errno for a refusal). Where several areas fill one reply (the main
// info, CS_LOGIC_CMD_INFO), each adds a method named after the member, "__" and its area, e.g.
// CS_LOGIC_CMD_INFO__Equipment; these run after the plain one, by name. Shared helpers: Change (Bag.cs) for items and
// currencies with the bag push and the "not enough" errno; Push/PushAll for a message to a role's open
// connection; FindRole by name or rid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using tortador;

public static partial class Replies
{
    class Account
    {
        public ulong m_uid;
        public string m_pwd;
    }

    static object ms_lock = new object();
    static Dictionary<string, Account> ms_accounts = new Dictionary<string, Account>();
    // Key "uid:sid": one role per account and zone.
    static Dictionary<string, Role> ms_roles = new Dictionary<string, Role>();
    // The open logic connection of each role, by rid.
    static Dictionary<long, Session> ms_online = new Dictionary<long, Session>();
    // Key "uid:sid:cmd:type": the client's key-value stores.
    static Dictionary<string, string> ms_store = new Dictionary<string, string>();
    static int ms_openDate = Now();
    // The Session methods named after a CS_CMD member (then "__" and an area), in the order they run.
    static Dictionary<CS_CMD, List<MethodInfo>> ms_handlers = FindHandlers();

    // Replies whose handlers read these body fields without a null check get them empty.
    static Dictionary<CS_CMD, string[]> ms_emptyParts = new Dictionary<CS_CMD, string[]>
    {
        { CS_CMD.CS_LOGIC_CMD_CWS_INFO, new[] { "cardData_one_Rsp", "shipin_Info", "SkillDataRsp" } },
        { CS_CMD.CS_LOGIC_CMD_INFO, new[] { "equipInfoRsp", "SkillUpdataUIRsp", "drawInfo", "casketInfo", "pworldDataRsp", "MailInfoRsp", "avatarGetRsp", "weaponAvatarDataRsp", "noticeInfo", "friendsInfo", "titleInfoRsp",
            "fetterinfoRsp", "ShopInfoRsp", "worldbossInfoRsp", "gemInfoRsp", "taskInfo", "snatchInfoRsp", "phalanxDataRsp", "sysForbidRsp", "pvpInfo", "activityGetCDtimeRsp", "sendflowersDataRsp", "destinyInfoRsp", "arenaDataRsp", "expeditionDataRsp", "guildMineInfoRsp" } },
        { CS_CMD.CS_LOGIC_CMD_GET_CARDDATA_ONE, new[] { "cardData_one_Rsp" } },
        { CS_CMD.CS_LOGIC_CMD_BAG_DATA_REQ, new[] { "bagDataRsp" } },
        { CS_CMD.CS_LOGIC_CMD_GUILD_LIST, new[] { "guildListRsp" } },
        { CS_CMD.CS_LOGIC_CMD_ALLCHAT_DATA_REQ, new[] { "chatInfo" } },
        { CS_CMD.SC_LOGIC_CMD_BG_NOTICE_TEAM_PVP_INFO_RSP, new[] { "teamPvpInfo" } },
        { CS_CMD.CS_LOGIC_CMD_RECHARGE, new[] { "DiamondUIinfoRsp" } },
        { CS_CMD.SC_LOGIC_CMD_WEAPON_REQ, new[] { "SkillDataRsp" } },
    };

    static int Now()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    static Dictionary<CS_CMD, List<MethodInfo>> FindHandlers()
    {
        Dictionary<CS_CMD, List<MethodInfo>> handlers = new Dictionary<CS_CMD, List<MethodInfo>>();
        List<MethodInfo> methods = new List<MethodInfo>(typeof(Session).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
        methods.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        foreach (MethodInfo m in methods)
        {
            string name = m.Name.Split(new[] { "__" }, StringSplitOptions.None)[0];
            if (Enum.IsDefined(typeof(CS_CMD), name))
            {
                CS_CMD cmd = (CS_CMD)Enum.Parse(typeof(CS_CMD), name);
                if (!handlers.ContainsKey(cmd)) handlers[cmd] = new List<MethodInfo>();
                handlers[cmd].Add(m);
            }
        }
        return handlers;
    }

    // The role with this name, or null.
    static Role FindRole(string name)
    {
        foreach (Role role in ms_roles.Values)
        {
            if (role.m_name == name) return role;
        }
        return null;
    }

    // The role with this rid, or null.
    static Role FindRole(long rid)
    {
        foreach (Role role in ms_roles.Values)
        {
            if (role.m_rid == rid) return role;
        }
        return null;
    }

    // Sends a push (seq 0, errno 0) to the role's open connection; false when the role is not online.
    static bool Push(long rid, CS_CMD cmd, SCPackageBody body)
    {
        Session session;
        if (!ms_online.TryGetValue(rid, out session)) return false;
        SCPackage push = new SCPackage();
        push.head = new SCPackageHead();
        push.head.cmd = cmd;
        push.body = body;
        session.Send(push);
        return true;
    }

    // Sends a push to every role that is online.
    static void PushAll(CS_CMD cmd, SCPackageBody body)
    {
        foreach (long rid in new List<long>(ms_online.Keys))
        {
            Push(rid, cmd, body);
        }
    }

    // Login server: CS_LOGIN_CMD_VERIFY gives the token; an account is made at its first login.
    public static login.SCPackage Login(login.CSPackage req)
    {
        login.SCPackage rsp = new login.SCPackage();
        rsp.head = new login.SCPackageHead();
        rsp.head.cmd = req.head.cmd;
        rsp.head.seq = req.head.seq;
        login.CSLoginVerifyReq verify = req.body != null ? req.body.verifyReq : null;
        if (req.head.cmd != login.CS_CMD.CS_LOGIN_CMD_VERIFY || verify == null || string.IsNullOrEmpty(verify.username))
        {
            rsp.head.errno = 1;
            return rsp;
        }
        Account acc;
        lock (ms_lock)
        {
            if (!ms_accounts.TryGetValue(verify.username, out acc))
            {
                acc = new Account();
                acc.m_uid = (ulong)(10001 + ms_accounts.Count);
                acc.m_pwd = verify.pwd ?? "";
                ms_accounts[verify.username] = acc;
            }
            if (acc.m_pwd != (verify.pwd ?? ""))
            {
                rsp.head.errno = 1;
                return rsp;
            }
        }
        Console.WriteLine("login " + verify.username + " uid " + acc.m_uid);
        rsp.body = new login.SCPackageBody();
        rsp.body.tokenRsp = new login.SCLoginTockenRsp();
        rsp.body.tokenRsp.uid = acc.m_uid;
        rsp.body.tokenRsp.ts = (uint)Now();
        rsp.body.tokenRsp.ver = 1;
        rsp.body.tokenRsp.token = Guid.NewGuid().ToString("N");
        rsp.body.tokenRsp.openid = verify.username;
        return rsp;
    }

    // One logic connection: the account from its token, the zone from CS_LOGIC_CMD_CLIENT_INFO.
    public partial class Session
    {
        ulong m_uid;
        int m_sid = 1;
        Stream m_stream;
        long m_rid;

        public Session(ulong uid, Stream stream)
        {
            m_uid = uid;
            m_stream = stream;
        }

        string Key
        {
            get { return m_uid + ":" + m_sid; }
        }

        // A reply or a push on this connection; pushes come from other connections' threads too.
        public void Send(SCPackage msg)
        {
            lock (m_stream)
            {
                GameServer.Send(m_stream, msg);
            }
        }

        // The connection closed: its role is no longer online.
        public void Close()
        {
            lock (ms_lock)
            {
                Session open;
                if (ms_online.TryGetValue(m_rid, out open) && open == this) ms_online.Remove(m_rid);
            }
        }

        public SCPackage Reply(CSPackage req)
        {
            SCPackage rsp = new SCPackage();
            rsp.head = new SCPackageHead();
            rsp.head.cmd = req.head.cmd;
            rsp.head.seq = req.head.seq;
            rsp.body = new SCPackageBody();
            CSPackageBody body = req.body ?? new CSPackageBody();
            string[] parts;
            if (ms_emptyParts.TryGetValue(req.head.cmd, out parts))
            {
                foreach (string p in parts)
                {
                    PropertyInfo pi = typeof(SCPackageBody).GetProperty(p);
                    pi.SetValue(rsp.body, Activator.CreateInstance(pi.PropertyType), null);
                }
            }
            lock (ms_lock)
            {
                Role role;
                ms_roles.TryGetValue(Key, out role);
                switch (req.head.cmd)
                {
                    case CS_CMD.CS_LOGIC_CMD_CLIENT_INFO:
                        if (body.ConnectServerReq != null)
                        {
                            m_sid = body.ConnectServerReq.sid;
                        }
                        break;
                    case CS_CMD.CS_LOGIC_CMD_INIT_NET:
                        rsp.body.clientSwitch = new SCClientSwitch { hasPay = true };
                        if (role == null)
                        {
                            rsp.head.errno = CS_ERRNO.ERRNO_NO_CREATE_USER;
                        }
                        else
                        {
                            rsp.body.accInfoRsp = AccInfo(role);
                        }
                        break;
                    case CS_CMD.CS_LOGIC_CMD_NEW_USER:
                        if (role == null && body.newUserReq != null)
                        {
                            role = NewRole((long)m_uid * 1000 + m_sid, body.newUserReq.nickName, body.newUserReq.model);
                            ms_roles[Key] = role;
                        }
                        rsp.body.accInfoRsp = AccInfo(role);
                        break;
                    default:
                        List<MethodInfo> handlers;
                        if (ms_handlers.TryGetValue(req.head.cmd, out handlers))
                        {
                            try
                            {
                                foreach (MethodInfo handler in handlers)
                                {
                                    handler.Invoke(this, new object[] { role, body, rsp });
                                }
                            }
                            catch (TargetInvocationException e)
                            {
                                Console.WriteLine("uid " + m_uid + " " + req.head.cmd + " failed: " + e.InnerException);
                                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
                            }
                        }
                        break;
                }
                if (role != null && m_rid != role.m_rid)
                {
                    m_rid = role.m_rid;
                    ms_online[m_rid] = this;
                }
            }
            return rsp;
        }

        SCLogicAccInfo AccInfo(Role role)
        {
            SCLogicAccInfo info = new SCLogicAccInfo();
            info.uid = (int)m_uid;
            info.rid = role.m_rid;
            info.name = role.m_name;
            info.model = role.m_model;
            info.level = role.m_level;
            info.exp = role.m_exp;
            info.rtime = role.m_rtime;
            info.stime = Now();
            info.smtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            info.open_date = (uint)ms_openDate;
            return info;
        }

        // The login stage: the main info, the dynamic table and the client's key-value stores.
        void CS_LOGIC_CMD_INFO(Role role, CSPackageBody body, SCPackage rsp)
        {
            // Stamina (item 100010) at most its cap (SnatchSys.MAX_LILIANVALUE) and the stored guide progress (store type 2).
            int power = role != null ? Count(role, StaminaId) : 100;
            rsp.body.pworldDataRsp.power = new Power { num = power, maxNum = SnatchSys.MAX_LILIANVALUE };
            rsp.body.snatchInfoRsp.power = new Power { num = power, maxNum = SnatchSys.MAX_LILIANVALUE };
            string guide;
            ms_store.TryGetValue(Key + ":1:2", out guide);
            rsp.body.clientstoreGetRsp = new SCClientStoreGetRsp { value = guide ?? "" };
        }

        void CS_LOGIC_CMD_DYNAMIC_SHEET(Role role, CSPackageBody body, SCPackage rsp)
        {
            // Base64 of "{}" zlib-deflated (ResourceSys.DeCompressByte64): no dynamic table.
            rsp.body.dynamicSheet = new SCDynamicSheet();
            rsp.body.dynamicSheet.content = "eJyrrgUAAXUA+Q==";
        }

        void CS_LOGIC_CMD_CLIENT_STORE_SET(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.clientstoreSetReq != null)
            {
                ms_store[Key + ":1:" + body.clientstoreSetReq.type] = body.clientstoreSetReq.value;
            }
        }

        void CS_LOGIC_CMD_CLIENT_STORE_GET(Role role, CSPackageBody body, SCPackage rsp)
        {
            string value;
            ms_store.TryGetValue(Key + ":1:" + (body.clientstoreGetReq != null ? body.clientstoreGetReq.type : 0), out value);
            rsp.body.clientstoreGetRsp = new SCClientStoreGetRsp();
            rsp.body.clientstoreGetRsp.value = value ?? "";
        }

        void CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.clientPlayerStoreSetReq != null)
            {
                ms_store[Key + ":2:" + body.clientPlayerStoreSetReq.type] = body.clientPlayerStoreSetReq.value;
            }
        }

        void CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.body.clientPlayerStoreGetRsp = new SCClientPlayerStoreGetRsp();
            foreach (KeyValuePair<string, string> kv in ms_store)
            {
                if (kv.Key.StartsWith(Key + ":2:"))
                {
                    CSClientPlayerStoreSetReq item = new CSClientPlayerStoreSetReq();
                    item.type = int.Parse(kv.Key.Substring(Key.Length + 3));
                    item.value = kv.Value;
                    rsp.body.clientPlayerStoreGetRsp.list.Add(item);
                }
            }
        }
    }
}
