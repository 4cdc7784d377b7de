/*
 * Keeps two connections: a one-shot login connection that trades account and password for a token,
 * and the logic connection opened with that token for a zone. Both are pumped from SysUpdate,
 * along with the timeout and wait-window checks. Each request is wrapped in a CDealerCBOP and
 * numbered from m_seq. It stays in m_dealers until its reply, its timeout or a lost connection
 * ends it. Requests that may not be dropped are parked in m_waitSend while offline and sent again
 * once LoginByDebug's connect request is answered. The zone list is built locally from the
 * configured servers, and the last accounts used are saved as JSON under the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using tortador;
using SCDirServer = lorlano.SCDirServer;

/// <summary>
/// 网络系统: the long connection to the logic server of the chosen zone.
/// A request gets the next seq in its head; the reply carrying the same seq reaches its callback,
/// or its fail callback when head.errno is not COMMON_SUCCESS or no reply came within the
/// option's timeout. Replies and pushes are dispatched in SysUpdate, on the main thread; handlers
/// registered by cmd (registerMsgDeal) get every successful message of their cmd.
/// </summary>
public class CNetSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it stays null until the system has been initialised.
    /// </summary>
    public static CNetSys Instance;

    public enum EBLOCKSTATE
    {
        EBS_NONE,
        EBS_BLOCK,
    }

    // For CNetSendOption.m_startBlock: ms before the wait window shows.
    public enum EnumTimeSendType
    {
        /// <summary>
        /// Used as a millisecond count, so a request sent with this as m_startBlock shows the wait
        /// window after 6 seconds without a reply.
        /// </summary>
        ETST_VERY_HIGH = 6000,
    }

    const int LOGIN_PORT = 8000;
    /// <summary>
    /// ReConnect makes up to this many attempts in a row; the next call resets the counter and
    /// shows the re-login error window.
    /// </summary>
    const int MAX_RECONNECT = 3;
    const string LOGIN_DATA_FILE = "logindata.json";

    /// <summary>
    /// Set by OnKickOff and checked by ReConnect, which will not reconnect while it is true;
    /// nothing in this class clears it.
    /// </summary>
    public bool m_isForceOut = false;
    public NetToken m_Token;
    public string m_strOpenID = "";
    public string m_strToken = "";
    public string m_qihooUserID = "";
    public int m_serverPageCount = 20;
    /// <summary>
    /// The current account's record. Its zid is the zone that LoginByDebug last connected to, and
    /// ReConnect connects to that zone again.
    /// </summary>
    public CDLoginData m_stClientData = new CDLoginData();
    /// <summary>
    /// Saved accounts, most recent first; SaveLoginData keeps one entry per name and writes the
    /// whole list.
    /// </summary>
    public static CDLoginDataList m_stLoginRecordList = new CDLoginDataList();
    /// <summary>
    /// Configured servers; a zone's sid is its index here plus 1, and Init adds one entry built
    /// from Constants when the list is empty.
    /// </summary>
    public List<CServerConfigNode> m_lstServers = new List<CServerConfigNode>();

    CProtoNetConnect<CSPackage, SCPackage> m_connection = new CProtoNetConnect<CSPackage, SCPackage>("logic");
    CProtoNetConnect<login.CSPackage, login.SCPackage> m_loginConnection = new CProtoNetConnect<login.CSPackage, login.SCPackage>("login");
    CServerConfigNode m_curServer;
    List<SCDirServer> m_serverList = new List<SCDirServer>();
    SCDirServer m_curZone;
    /// <summary>
    /// Last sequence number handed out. It is pre-incremented, so the first request gets 1, and
    /// OnRecvMsg treats seq 0 as a push that answers no request.
    /// </summary>
    int m_seq;
    /// <summary>
    /// True once the logic server has answered the connect request. While false, a lost connection
    /// or an offline send fails at once instead of queueing and reconnecting.
    /// </summary>
    bool m_logined;
    int m_reconnectTimes;
    EBLOCKSTATE m_blockState = EBLOCKSTATE.EBS_NONE;
    /// <summary>
    /// Requests awaiting a reply, keyed by the seq in their head; only requests whose option has
    /// m_hasRspMsg are put here.
    /// </summary>
    Dictionary<int, CDealerCBOP> m_dealers = new Dictionary<int, CDealerCBOP>();
    /// <summary>
    /// Requests kept through a disconnect; ReSendMsgs empties it after a successful connect.
    /// </summary>
    List<CDealerCBOP> m_waitSend = new List<CDealerCBOP>();
    /// <summary>
    /// Per-cmd handlers fed by OnRecvMsg with every successful message of that cmd, replies and
    /// pushes alike.
    /// </summary>
    Dictionary<CS_CMD, List<NetMsgCallBack>> m_handers = new Dictionary<CS_CMD, List<NetMsgCallBack>>();

    public ulong UID
    {
        // 0 while no token is held, so callers get 0 after ResetToken or before LoginAccount
        // succeeds.
        get { return m_Token != null ? m_Token.m_UID : 0; }
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        // A server list filled in before Init is kept; only an empty one gets the default entry.
        if (m_lstServers.Count == 0)
        {
            // The login server is SVR_DOMAIN_NAME / SVR_IP (which may be "ip:port"); the logic
            // server listens on the same host, on the next port.
            string[] ip = Constants.SVR_IP.Split(':');
            // Example: SVR_IP "host:9000" gives port 9000, and the logic server is then at 9001. A
            // plain "host" falls back to LOGIN_PORT, giving 8000 and 8001. A non-numeric port
            // makes int.Parse throw here.
            int port = ip.Length > 1 ? int.Parse(ip[1]) : LOGIN_PORT;
            string domain = Constants.SVR_DOMAIN_NAME.Split(':')[0];
            m_lstServers.Add(new CServerConfigNode(domain, domain, ip[0], port + 1, domain, ip[0], port));
        }
        if (m_curServer == null)
        {
            m_curServer = m_lstServers[0];
        }
        // Reloaded on every Init, replacing the static list; a missing or unreadable file leaves
        // it empty.
        m_stLoginRecordList = LoadLoginRecord();
        if (m_stLoginRecordList.accList.Count > 0)
        {
            // A copy, so editing m_stClientData does not change the saved record until
            // SaveLoginData writes it back.
            m_stClientData = CloneClientData(m_stLoginRecordList.accList[0]);
        }
        registerMsgDeal(CS_CMD.CS_LOGIC_CMD_KICKOFF, OnKickOff);
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // The connections are pumped first, so replies that arrived this frame remove their
        // requests before CheckTimeOut could fail them. UpdateBlock then judges only what is still
        // pending.
        m_connection.Update();
        m_loginConnection.Update();
        CheckTimeOut();
        UpdateBlock();
    }

    public override void Release()
    {
        base.Release();
        m_connection.CloseThread();
        m_loginConnection.CloseThread();
    }

    #region 发送
    /// <summary>
    /// useSendOpton: may be dropped (not kept for a reconnection); useFailOption: an error reply
    /// opens the error window. delaySend is not used.
    /// </summary>
    public void SendNetMsg(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, NetMsgFailCallBack failCallBack = null, bool useSendOpton = true, bool delaySend = false, CNetSendOption op = null, bool useFailOption = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
    {
        // useSendOpton becomes the dealer's canAbandon flag. True lets the request fail at once
        // when offline or timed out; false keeps it for a reconnection or retries it once.
        CDealerCBOP dealer = new CDealerCBOP(callBack, op ?? new CNetSendOption(), Pack(cmd, body), useSendOpton);
        dealer.m_failCB = failCallBack;
        dealer.m_needPopErrWindow = useFailOption;
        dealer.m_notConnectCB = notConnectCB;
        Send(dealer, needCheckNetConnect);
    }

    /// <summary>
    /// is_special_cbk: the fail callback handles the error itself, no error window is shown.
    /// is_cbk_after_error_window is not used: the fail callback runs at once.
    /// </summary>
    public void SendNetMsg(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, bool is_special_cbk, NetMsgSpecialFailCallBack failCallBack, bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
    {
        CDealerCBOP dealer = new CDealerCBOP(callBack, op ?? new CNetSendOption(), Pack(cmd, body), canAbandon);
        dealer.m_failCB = failCallBack;
        // A special fail callback suppresses the error window even when needPopErrWindow is true.
        dealer.m_needPopErrWindow = needPopErrWindow && !is_special_cbk;
        dealer.m_notConnectCB = notConnectCB;
        Send(dealer, needCheckNetConnect);
    }

    /// <summary>
    /// The seq is left unset here; Send sets it at the moment of sending, so a request sent again
    /// gets a new number.
    /// </summary>
    CSPackage Pack(CS_CMD cmd, CSPackageBody body)
    {
        CSPackage pkg = new CSPackage();
        pkg.head = new CSPackageHead();
        pkg.head.cmd = cmd;
        pkg.body = body;
        return pkg;
    }

    void Send(CDealerCBOP dealer, bool needCheckNetConnect)
    {
        if (!CheckConnected())
        {
            if (dealer.m_notConnectCB != null)
            {
                // Runs whatever happens next to the request, even when it is then queued or
                // failed.
                dealer.m_notConnectCB();
            }
            if (needCheckNetConnect)
            {
                // With needCheckNetConnect the request is dropped: no fail callback runs and
                // nothing is queued.
                return;
            }
            // Kept for the reconnection when it may not be dropped.
            if (dealer.m_canAbandon || !m_logined)
            {
                // Before login there is nothing to reconnect to, so the request fails at once. The
                // errno is COMMON_CLIENT_TIMEOUT, for which OnFail shows no error window.
                OnFail(dealer, ErrorPackage(dealer.m_req, CS_ERRNO.COMMON_CLIENT_TIMEOUT));
            }
            else
            {
                // Queued before ReConnect runs, so a connection made by it will flush this request
                // through ReSendMsgs.
                m_waitSend.Add(dealer);
                ReConnect();
            }
            return;
        }
        // A new seq on every send. A late reply to an earlier seq of a retried request finds no
        // dealer and only reaches the cmd handlers.
        dealer.m_req.head.seq = ++m_seq;
        // CheckTimeOut and UpdateBlock both measure from this time, so a resend restarts both
        // clocks.
        dealer.m_sendTime = DateTime.Now;
        // A request without a reply is never tracked, so it can neither time out nor reach its
        // callbacks.
        if (dealer.m_op.m_hasRspMsg)
        {
            m_dealers[m_seq] = dealer;
        }
        m_connection.SendMsg(dealer.m_req);
    }

    public void SendImportantLog(params string[] logs)
    {
        // Only logs locally, as one warning with the parts joined by newlines.
        CDebug.LogWarning("[ImportantLog] " + string.Join("\n", logs));
    }

    public void SendImportantLogWithBugly(bool withBugly, string log)
    {
        SendImportantLog(log);
    }
    #endregion

    #region 接收
    public void registerMsgDeal(CS_CMD cmd, NetMsgCallBack cb)
    {
        List<NetMsgCallBack> lst;
        if (!m_handers.TryGetValue(cmd, out lst))
        {
            lst = new List<NetMsgCallBack>();
            m_handers[cmd] = lst;
        }
        // Adding the same delegate again (same method, same target) is ignored, so repeated
        // registration does not double the calls.
        if (!lst.Contains(cb))
        {
            lst.Add(cb);
        }
    }

    // Removes every handler whose target is the given object.
    public void RemoveHander(object target)
    {
        foreach (List<NetMsgCallBack> lst in m_handers.Values)
        {
            // A handler is removed only when its Target is this very object; passing null removes
            // the handlers that are static methods.
            lst.RemoveAll(cb => cb.Target == target);
        }
    }

    void OnRecvMsg(SCPackage msg)
    {
        // Only successful messages reach the cmd handlers; an error reply goes only to its
        // request's fail path below.
        if (msg.head.errno == CS_ERRNO.COMMON_SUCCESS)
        {
            List<NetMsgCallBack> lst;
            if (m_handers.TryGetValue(msg.head.cmd, out lst))
            {
                // Iterates a copy, so a handler may register or remove handlers during dispatch. A
                // throwing handler is logged and the others still run.
                foreach (NetMsgCallBack cb in lst.ToArray())
                {
                    try
                    {
                        cb(msg);
                    }
                    catch (Exception e)
                    {
                        CDebug.LogError("[Exception]" + e);
                    }
                }
            }
        }
        CDealerCBOP dealer;
        // Seq 0 is a push. An unknown seq belongs to a request that was already timed out, cleared
        // or never tracked, so nothing more happens.
        if (msg.head.seq == 0 || !m_dealers.TryGetValue(msg.head.seq, out dealer))
        {
            return;
        }
        // Removed before any callback runs, so a callback that sends a new request works on a
        // clean table and the request cannot complete twice.
        m_dealers.Remove(msg.head.seq);
        if (msg.head.errno != CS_ERRNO.COMMON_SUCCESS)
        {
            OnFail(dealer, msg);
            return;
        }
        // A success callback of any other delegate type is silently skipped; unlike the handlers
        // above, it is not wrapped in a try.
        NetMsgCallBack ok = dealer.m_cb as NetMsgCallBack;
        if (ok != null)
        {
            ok(msg);
        }
    }

    void OnFail(CDealerCBOP dealer, SCPackage msg)
    {
        // The delegate's type decides the call: a NetMsgFailCallBack gets no arguments, a
        // NetMsgSpecialFailCallBack gets the error package, and null runs nothing.
        if (dealer.m_failCB is NetMsgFailCallBack)
        {
            ((NetMsgFailCallBack)dealer.m_failCB)();
        }
        else if (dealer.m_failCB is NetMsgSpecialFailCallBack)
        {
            ((NetMsgSpecialFailCallBack)dealer.m_failCB)(msg);
        }
        // Client timeouts never open the errno window here; ShowErrorWindow does that when a
        // connection is given up.
        if (dealer.m_needPopErrWindow && msg.head.errno != CS_ERRNO.COMMON_CLIENT_TIMEOUT)
        {
            ShowErrNo(msg.head.errno);
        }
    }

    /// <summary>
    /// A reply made up locally that echoes the request's cmd and seq, with no body, so fail
    /// callbacks see the same shape as a server error.
    /// </summary>
    SCPackage ErrorPackage(CSPackage req, CS_ERRNO errno)
    {
        SCPackage pack = new SCPackage();
        pack.head = new SCPackageHead();
        pack.head.cmd = req.head.cmd;
        pack.head.seq = req.head.seq;
        pack.head.errno = errno;
        return pack;
    }

    // 超时: a request left without reply fails; one that may not be dropped is sent once more.
    void CheckTimeOut()
    {
        if (m_dealers.Count == 0)
        {
            return;
        }
        DateTime now = DateTime.Now;
        // Loops over a copy of the keys, because the loop removes entries and Send may add the
        // resent request back under a new seq.
        foreach (int seq in new List<int>(m_dealers.Keys))
        {
            CDealerCBOP dealer = m_dealers[seq];
            // Example: with m_timeout 10000 and a send 12 s ago, 12000 is not below 10000, so the
            // request is handled. At 8 s it waits for a later frame.
            if ((now - dealer.m_sendTime).TotalMilliseconds < dealer.m_op.m_timeout)
            {
                continue;
            }
            m_dealers.Remove(seq);
            // Only one automatic retry. At the first timeout m_autoRetryTimes goes from 0 to 1 and
            // the request is resent; at the next timeout it fails. An offline resend is queued or
            // failed by Send instead.
            if (!dealer.m_canAbandon && dealer.m_autoRetryTimes < 1)
            {
                dealer.m_autoRetryTimes++;
                Send(dealer, false);
            }
            else
            {
                OnFail(dealer, ErrorPackage(dealer.m_req, CS_ERRNO.COMMON_CLIENT_TIMEOUT));
            }
        }
    }

    // The wait window shows while a request has waited longer than its m_startBlock (-1: never).
    void UpdateBlock()
    {
        // Rebuilt from scratch each frame, so the window closes in the frame no pending request is
        // past its threshold any more.
        EBLOCKSTATE state = EBLOCKSTATE.EBS_NONE;
        DateTime now = DateTime.Now;
        foreach (CDealerCBOP dealer in m_dealers.Values)
        {
            // Example: m_startBlock 6000 shows the window once a request has waited more than 6 s;
            // a negative value never does.
            if (dealer.m_op.m_startBlock >= 0 && (now - dealer.m_sendTime).TotalMilliseconds > dealer.m_op.m_startBlock)
            {
                state = EBLOCKSTATE.EBS_BLOCK;
            }
        }
        // State is recorded only when it can be applied. With no window manager, the change is
        // retried every frame until one exists.
        if (state != m_blockState && TortaDorWindowMgr.Instance != null)
        {
            m_blockState = state;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, state == EBLOCKSTATE.EBS_BLOCK);
        }
    }

    void OnKickOff(SCPackage msg)
    {
        // 顶号
        m_isForceOut = true;
        ResetToken();
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut);
    }
    #endregion

    #region 连接
    /// <summary>
    /// 账号登录: asks the login server of the current server config for the token
    /// (CS_LOGIN_CMD_VERIFY); cb(true, UID) once it came, cb(false, 0) when refused or unreachable.
    /// </summary>
    public void LoginAccount(string name, string pwd, NetLoginedCallBack cb)
    {
        login.CSPackage pkg = new login.CSPackage();
        pkg.head = new login.CSPackageHead();
        pkg.head.cmd = login.CS_CMD.CS_LOGIN_CMD_VERIFY;
        // The login connection carries this single request, so a fixed seq is enough.
        pkg.head.seq = 1;
        pkg.body = new login.CSPackageBody();
        pkg.body.verifyReq = new login.CSLoginVerifyReq();
        pkg.body.verifyReq.username = name;
        pkg.body.verifyReq.pwd = pwd;
        // The request goes out as the connection's first message. The connect callback handles
        // only failure; on success the answer arrives through the message callback.
        m_loginConnection.ConnectServer(m_curServer.loginAddr, m_curServer.loginIP, m_curServer.loginPort, null, delegate(bool isConnected)
        {
            if (!isConnected)
            {
                m_loginConnection.Disconnect(false);
                cb(false, 0);
            }
        }, delegate(login.SCPackage msg)
        {
            // Disconnected as soon as the answer arrives, so each LoginAccount call opens its own
            // connection.
            m_loginConnection.Disconnect(false);
            // A reply counts as success only with errno 0 and a token body. Otherwise m_Token is
            // kept, and cb gets the UID of whatever token is still held.
            bool ok = msg.head.errno == 0 && msg.body != null && msg.body.tokenRsp != null;
            if (ok)
            {
                m_Token = new NetToken(msg.body.tokenRsp);
                m_strOpenID = m_Token.m_openid;
            }
            cb(ok, UID);
        }, pkg);
    }

    public bool CheckConnected()
    {
        // Only a finished connection counts, so while it is still connecting sends take the
        // offline path.
        return m_connection.State == NetConnectionBase.NETSTATE.ns_Connected;
    }

    /// <summary>
    /// Connects to the logic server of the current server config for zone serverID. cb is called
    /// once the server has answered the connect request (CS_LOGIC_CMD_CLIENT_INFO); failCB when it
    /// refused it, or the connection could not be made.
    /// </summary>
    public void LoginByDebug(int serverID, NetLoginedCallBack cb, NetMsgSpecialFailCallBack failCB, bool isReconnect)
    {
        // Stored first so that ReConnect and getCurZoneNode use this zone.
        m_stClientData.zid = serverID;
        m_curZone = FindZone(serverID);
        // On the connect reply the session counts as logged in, the retry count resets, and queued
        // requests are sent before the caller's callback runs.
        CDealerCBOP dealer = new CDealerCBOP(new NetMsgCallBack(delegate(SCPackage msg)
        {
            m_logined = true;
            m_reconnectTimes = 0;
            ReSendMsgs();
            if (cb != null)
            {
                cb(true, UID);
            }
        }), new CNetSendOption(), Pack(CS_CMD.CS_LOGIC_CMD_CLIENT_INFO, new CSPackageBody()), false);
        dealer.m_failCB = failCB;
        CSConnectServerReq req = new CSConnectServerReq();
        req.sid = serverID;
        req.is_reconnect = isReconnect;
        req.is_pre = TortadorVersion.Instance.GetAppName().StartsWith("pre_");
        req.ver = TortadorVersion.Instance.GetVersion(Constants.APP_VERSION);
        dealer.m_req.body.ConnectServerReq = req;
        dealer.m_req.head.seq = ++m_seq;
        // Requests still pending are dropped here without callbacks; those kept for resending are
        // in m_waitSend, which is left as is.
        m_dealers.Clear();
        m_dealers[m_seq] = dealer;
        m_connection.ConnectServer(m_curServer.addr, m_curServer.ip, m_curServer.port, m_Token, delegate(bool isConnected)
        {
            if (!isConnected)
            {
                // A report of no connection hands every tracked request, including this connect
                // request, to OnConnectLost.
                OnConnectLost(dealer);
            }
        }, OnRecvMsg, dealer.m_req);
    }

    void OnConnectLost(CDealerCBOP loginDealer)
    {
        // The connect request is taken out first, so it is neither failed nor queued with the
        // others.
        m_dealers.Remove(loginDealer.m_req.head.seq);
        List<CDealerCBOP> lst = new List<CDealerCBOP>(m_dealers.Values);
        m_dealers.Clear();
        foreach (CDealerCBOP dealer in lst)
        {
            // Abandonable requests fail with a client timeout; the rest wait in m_waitSend for the
            // reconnection.
            if (dealer.m_canAbandon)
            {
                OnFail(dealer, ErrorPackage(dealer.m_req, CS_ERRNO.COMMON_CLIENT_TIMEOUT));
            }
            else
            {
                m_waitSend.Add(dealer);
            }
        }
        // A first connection that never logged in fails the login, shows the error window without
        // a reset, and is not retried.
        if (!m_logined)
        {
            OnFail(loginDealer, ErrorPackage(loginDealer.m_req, CS_ERRNO.COMMON_CLIENT_TIMEOUT));
            ShowErrorWindow(false);
            return;
        }
        // After login the retry goes through TimerSys after a delay of 2.0 rather than at once.
        TimerSys.Instance.AddTimerEventByLeftTime(ReConnect, 2.0f);
    }

    // 重连: the same zone, with the same token; requests waiting are sent again once connected.
    void ReConnect()
    {
        // No reconnect after a kick, before login, or while a connection is made or being made, so
        // overlapping triggers start only one attempt.
        if (!m_logined || m_isForceOut || m_connection.State == NetConnectionBase.NETSTATE.ns_Connecting || CheckConnected())
        {
            return;
        }
        // Example: calls 1 to 3 each start LoginByDebug; call 4 finds 4 > 3, resets the count and
        // ends the session through ShowErrorWindow(true).
        if (++m_reconnectTimes > MAX_RECONNECT)
        {
            m_reconnectTimes = 0;
            ShowErrorWindow(true);
            return;
        }
        // A refused reconnection also ends the session, so the player must log in again.
        LoginByDebug(m_stClientData.zid, null, delegate(SCPackage msg)
        {
            ShowErrorWindow(true);
        }, true);
    }

    void ReSendMsgs()
    {
        // The queue is copied and emptied before sending, because Send puts a request back into
        // m_waitSend if the connection dropped again.
        List<CDealerCBOP> lst = new List<CDealerCBOP>(m_waitSend);
        m_waitSend.Clear();
        foreach (CDealerCBOP dealer in lst)
        {
            Send(dealer, false);
        }
    }

    // Reconnecting: logged in but the connection is down.
    public bool IsRetry()
    {
        return m_logined && !CheckConnected();
    }

    public void ResetToken()
    {
        // Pending and queued requests are dropped without fail callbacks, and the cleared token
        // makes UID 0.
        m_Token = null;
        m_logined = false;
        m_dealers.Clear();
        m_waitSend.Clear();
        m_connection.Disconnect(false);
    }

    /// <summary>
    /// 网络错误窗口. reLogin: the session is over and the player has to log in again.
    /// </summary>
    public void ShowErrorWindow(bool reLogin)
    {
        if (reLogin)
        {
            ResetToken();
        }
        ShowErrNo(CS_ERRNO.COMMON_CLIENT_TIMEOUT);
    }

    void ShowErrNo(CS_ERRNO errno)
    {
        if (TortaDorWindowMgr.Instance == null)
        {
            return;
        }
        HandleErrorWindow.m_yesTextID = 51;
        // The errno value itself is used as the window's content text id.
        HandleErrorWindow.m_contentID = (int)errno;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
    }
    #endregion

    #region 服务器列表
    // The zones are the configured servers, in order; zone sid is the index + 1.
    public List<SCDirServer> GetServerList()
    {
        // Built once and cached; DoServerPageReqElseIP clears the cache so it is rebuilt from
        // m_lstServers.
        if (m_serverList.Count == 0)
        {
            for (int i = 0; i < m_lstServers.Count; i++)
            {
                SCDirServer zone = new SCDirServer();
                // Example: three configured servers give zones with sid 1, 2 and 3, all shown with
                // low load.
                zone.sid = i + 1;
                zone.name = m_lstServers[i].name;
                zone.stat = new lorlano.DirServerStat();
                zone.stat.load = lorlano.DirServerLoad.low;
                m_serverList.Add(zone);
            }
        }
        return m_serverList;
    }

    SCDirServer FindZone(int sid)
    {
        foreach (SCDirServer zone in GetServerList())
        {
            if (zone.sid == sid)
            {
                return zone;
            }
        }
        // An unknown sid falls back to the first zone; with no servers configured, this indexing
        // throws.
        return GetServerList()[0];
    }

    public SCDirServer getCurZoneNode()
    {
        if (m_curZone == null)
        {
            // Looked up lazily from the stored zid, so before any login it is the zone of the
            // saved account, or the first zone.
            m_curZone = FindZone(m_stClientData.zid);
        }
        return m_curZone;
    }

    public int GetTotalNumOfServer()
    {
        return GetServerList().Count;
    }

    public int GetServerPageID(int sid)
    {
        // Example: with 20 zones per page, sid 25 sits at index 24, and 24 / 20 + 1 gives page 2.
        // An unknown sid maps to the first zone, page 1.
        return GetServerList().IndexOf(FindZone(sid)) / m_serverPageCount + 1;
    }

    public int GetServerTimeZoneID()
    {
        return 0;
    }

    public List<SCDirServer> GetShowServers(int pageID)
    {
        List<SCDirServer> all = GetServerList();
        int start = Math.Max(pageID - 1, 0) * m_serverPageCount;
        // Example: 45 zones and page 3 give start 40 and count min(20, 5) = 5, so zones 41 to 45.
        // Page 5 gives start 80, clamped to a range of 0 at 45, so an empty list. Page 0 is read
        // as page 1.
        return all.GetRange(Math.Min(start, all.Count), Math.Max(0, Math.Min(m_serverPageCount, all.Count - start)));
    }

    public void DoServersPageReq(int startID, int type, NetLoginedCallBack cb)
    {
        // Nothing is requested. The list is built locally and cb runs at once with true.
        GetServerList();
        cb(true, UID);
    }

    public void DoServerPageReqElseIP(int startID, int type, NetLoginedCallBack cb)
    {
        m_serverList.Clear();
        DoServersPageReq(startID, type, cb);
    }

    public CServerConfigNode getCurServer()
    {
        return m_curServer;
    }

    public void setCurServer(string name)
    {
        // A name that matches no server keeps the current one; with duplicate names, the last
        // match wins.
        foreach (CServerConfigNode node in m_lstServers)
        {
            if (node.name == name)
            {
                m_curServer = node;
            }
        }
    }
    #endregion

    #region 登录记录
    static string LoginDataPath
    {
        get { return Application.persistentDataPath + "/" + LOGIN_DATA_FILE; }
    }

    static CDLoginDataList LoadLoginRecord()
    {
        // A missing file or malformed JSON yields an empty list, and the error is only logged.
        try
        {
            if (File.Exists(LoginDataPath))
            {
                return LitJson.JsonMapper.ToObject<CDLoginDataList>(File.ReadAllText(LoginDataPath));
            }
        }
        catch (Exception e)
        {
            CDebug.LogError("load login data: " + e.Message);
        }
        return new CDLoginDataList();
    }

    public static CDLoginData GetLocalLoginData()
    {
        CDLoginDataList lst = LoadLoginRecord();
        // Null when no account has been saved; the file is read again on every call.
        return lst.accList.Count > 0 ? lst.accList[0] : null;
    }

    public static CDLoginData CloneClientData(CDLoginData data)
    {
        // Copies through a JSON round trip, so the copy holds only what LitJson writes and reads
        // back.
        return (CDLoginData)LitJson.JsonMapper.ToObject<CDLoginData>(LitJson.JsonMapper.ToJson(data));
    }

    // The current account goes first in the record list, which is saved.
    public void SaveLoginData()
    {
        // Entries with the same name are removed first, so each account appears once and the
        // current one ends up first.
        m_stLoginRecordList.accList.RemoveAll(d => d.name == m_stClientData.name);
        m_stLoginRecordList.accList.Insert(0, CloneClientData(m_stClientData));
        // Write errors are not caught here; they reach the caller.
        File.WriteAllText(LoginDataPath, LitJson.JsonMapper.ToJson(m_stLoginRecordList));
    }
    #endregion
}
