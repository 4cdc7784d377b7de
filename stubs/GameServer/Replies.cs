// Stand-in for the game's server (not the real server): the replies, from a small in-memory record per account and role.
using System;
using System.Collections.Generic;
using tortador;

public static class Replies
{
    class Account
    {
        public ulong m_uid;
        public string m_pwd;
    }

    class Role
    {
        public long m_rid;
        public string m_name;
        public int m_model;
        public int m_rtime;
    }

    static object ms_lock = new object();
    static Dictionary<string, Account> ms_accounts = new Dictionary<string, Account>();
    // Key "uid:sid": one role per account and zone.
    static Dictionary<string, Role> ms_roles = new Dictionary<string, Role>();
    // Key "uid:sid:cmd:type": the client's key-value stores.
    static Dictionary<string, string> ms_store = new Dictionary<string, string>();
    static int ms_openDate = Now();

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
    public class Session
    {
        ulong m_uid;
        int m_sid = 1;

        public Session(ulong uid)
        {
            m_uid = uid;
        }

        string Key
        {
            get { return m_uid + ":" + m_sid; }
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
                    System.Reflection.PropertyInfo pi = typeof(SCPackageBody).GetProperty(p);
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
                        rsp.body.clientSwitch = new SCClientSwitch();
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
                            role = new Role();
                            role.m_rid = (long)m_uid * 1000 + m_sid;
                            role.m_name = body.newUserReq.nickName;
                            role.m_model = body.newUserReq.model;
                            role.m_rtime = Now();
                            ms_roles[Key] = role;
                        }
                        rsp.body.accInfoRsp = AccInfo(role);
                        break;
                    case CS_CMD.CS_LOGIC_CMD_INFO:
                        // Stamina at its cap (SnatchSys.MAX_LILIANVALUE) and the stored guide progress (store type 2).
                        rsp.body.pworldDataRsp.power = new Power { num = 100, maxNum = 100 };
                        rsp.body.snatchInfoRsp.power = new Power { num = 100, maxNum = 100 };
                        string guide;
                        ms_store.TryGetValue(Key + ":1:2", out guide);
                        rsp.body.clientstoreGetRsp = new SCClientStoreGetRsp { value = guide ?? "" };
                        break;
                    case CS_CMD.CS_LOGIC_CMD_DYNAMIC_SHEET:
                        // Base64 of "{}" zlib-deflated (ResourceSys.DeCompressByte64): no dynamic table.
                        rsp.body.dynamicSheet = new SCDynamicSheet();
                        rsp.body.dynamicSheet.content = "eJyrrgUAAXUA+Q==";
                        break;
                    case CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET:
                        if (body.clientstoreSetReq != null)
                        {
                            ms_store[Key + ":1:" + body.clientstoreSetReq.type] = body.clientstoreSetReq.value;
                        }
                        break;
                    case CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET:
                        string value;
                        ms_store.TryGetValue(Key + ":1:" + (body.clientstoreGetReq != null ? body.clientstoreGetReq.type : 0), out value);
                        rsp.body.clientstoreGetRsp = new SCClientStoreGetRsp();
                        rsp.body.clientstoreGetRsp.value = value ?? "";
                        break;
                    case CS_CMD.CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET:
                        if (body.clientPlayerStoreSetReq != null)
                        {
                            ms_store[Key + ":2:" + body.clientPlayerStoreSetReq.type] = body.clientPlayerStoreSetReq.value;
                        }
                        break;
                    case CS_CMD.CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET:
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
                        break;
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
            info.level = 1;
            info.rtime = role.m_rtime;
            info.stime = Now();
            info.smtime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            info.open_date = (uint)ms_openDate;
            return info;
        }
    }
}
