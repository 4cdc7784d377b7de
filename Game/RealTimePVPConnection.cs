/*
 * Keeps one client connection to a PVP server and routes its messages to callbacks. Server
 * messages arrive in OnRecvSrvMsg, which calls push handlers by command and request handlers by
 * sequence number. SendMsg numbers each request and records it in m_reqCBs; Update pumps the
 * connection and turns overdue requests into client-side timeout messages. A timeout or a send
 * while disconnected starts ReConnect. Requests made while offline are queued and sent again once
 * the link is back. InitData must run before RegPushCB or SendMsg, because it creates the tables
 * those methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.Net.Sockets;
using tortador;


public class RealTimePVPConnection
{
	/// <summary>
	/// PVP服务器连接.
	/// </summary>
	CProtoNetConnect<CSPackage, SCPackage> m_connection;
	/// <summary>
	/// 注册协议回调字典 - key：协议类型  Value:回调.
	/// </summary>
    Dictionary<int, List<PushNetMsgData>> m_pushCBs;
    /// <summary>
    /// 竞技的逻辑会调用到 NET层容易混淆；具体针对此协议有请求没有推送的还是需要回消息体中
    /// </summary>
    Dictionary<int, List<NetMsgData>> m_reqCBs;

    /// <summary>
    /// Requests made while disconnected. ReSendMsgs sends them again after a successful reconnect;
    /// they carry no send time or header.
    /// </summary>
    List<ReConnectNetMsgData> m_reqReCBs;
    /// <summary>
    /// Called with null after each successful ReConnect, before the queued requests are resent;
    /// only InitData sets it.
    /// </summary>
    PVPNetMsgFailCallBack m_reconnectCB;
    PVPNetMsgFailCallBack m_seqErrorCB;
	/// <summary>
	/// 重连次数.
	/// </summary>
	int m_reconnectTimes;
    /// <summary>
    /// Counts Connect retries after a failed attempt; InitData sets it back to 0.
    /// </summary>
    int m_connectTimes;
    /// <summary>
    /// Last sequence number used for an outgoing request. SendMsg pre-increments it, so the first
    /// request after Reset gets seq 1; GetSeq(true) advances the same counter.
    /// </summary>
    int m_seq;
    /// <summary>
    /// After Reset it counts down from int.MaxValue through GetSeq(false), so its values stay far
    /// from the rising m_seq values.
    /// </summary>
    int m_seq1;
    int _m_lastPushSeq = 0;
    string m_ip;
    int m_port;
    //请求失败次数  超过10次才断开链接
    int m_lostTime = 0;
    /// <summary>
    /// Cache for maxLostTime; 0 means not loaded yet.
    /// </summary>
    int _maxLostTime = 0;

    int m_lastPushSeq
    {
        get { return _m_lastPushSeq; }
        set { _m_lastPushSeq = value; }
    }

    /// <summary>
    /// Reports ns_none until Connect has created a connection.
    /// </summary>
    public NetConnectionBase.NETSTATE State
    {
        get
        {
            if (m_connection != null)
            {
                return m_connection.State;
            }
            return  NetConnectionBase.NETSTATE.ns_none;
        }
    }

    /// <summary>
    /// The tables are created only once, so calling it again keeps existing registrations; the
    /// reconnect callback is replaced each time, and passing null clears it.
    /// </summary>
    public void InitData(string ip, int port, PVPNetMsgFailCallBack reconnectCB = null)
    {
        m_connectTimes = 0;
        m_ip = ip;
        m_port = port;
        if (m_pushCBs == null)
        {
            m_pushCBs = new Dictionary<int, List<PushNetMsgData>>();
        }

        if (m_reqCBs == null)
        {
            m_reqCBs = new Dictionary<int, List<NetMsgData>>();
        }

        if (m_reqReCBs == null)
        {
            m_reqReCBs = new List<ReConnectNetMsgData>();
        }

        m_reconnectCB = reconnectCB;
    }

	/// <summary>
	/// Regs the push C.
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="cb">Cb.</param>
	/// <param name="needSeq"></param>
    public void RegPushCB(CS_CMD cmd, PVPNetMsgCallBack cb, bool needSeq = true)
	{
        List<PushNetMsgData> lst = null;
		// Several handlers may share one command; the same delegate with the same needSeq flag is
		// added only once.
		if(!m_pushCBs.TryGetValue((int)cmd, out lst))
		{
            lst = new List<PushNetMsgData>();
            m_pushCBs.Add((int)cmd, lst);
		}

        PushNetMsgData pData = new PushNetMsgData(cb, needSeq);

        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].m_needSeq == needSeq && lst[i].m_pushCB == cb)
            {
                return;
            }
        }

        lst.Add(pData);
	}

    /// <summary>
    /// A sequence number maps to a list of entries. A null option falls back to a default
    /// CNetSendOption, whose m_timeout UpdateReqCB checks.
    /// </summary>
    void AddReqCB(CSPackageHead head, PVPNetMsgCallBack sucCB, PVPNetMsgFailCallBack failCB, PVPNetMsgFailCallBack notconnectCB, bool canAbandon = false, bool needErrorWindow = false, CNetSendOption op = null)
    {
        List<NetMsgData> lst = null;
        if (!m_reqCBs.TryGetValue(head.seq, out lst))
        {
            lst = new List<NetMsgData>();
            m_reqCBs.Add(head.seq, lst);
        }

       if(op == null)
        {
            op = new CNetSendOption(1000, true, 5000);
        }
        NetMsgData data = new NetMsgData(head, sucCB, failCB, notconnectCB,op, canAbandon, needErrorWindow);
        lst.Add(data);
    }

    void AddReqReCB(CS_CMD cmd, CSPackageBody body, PVPNetMsgCallBack sucCB, PVPNetMsgFailCallBack failCB, PVPNetMsgFailCallBack notconnectCB, bool needErrorWindow = false)
    {
        ReConnectNetMsgData data = new ReConnectNetMsgData(cmd, body, sucCB, failCB, notconnectCB,needErrorWindow);
        m_reqReCBs.Add(data);
    }

    public int maxLostTime
    {
        get
        {
            // Loaded once: after a positive value is cached, later config changes are not seen. A
            // non-positive config value gives 10.
            if (_maxLostTime == 0)
            {
                
                if (ConstantsData.GetValue(810751) > 0)
                {
                    _maxLostTime = (int)ConstantsData.GetValue(810751);
                }
                else
                {
                    _maxLostTime = 10;
                }
            }
            return _maxLostTime;
        }
    }

    /// <summary>
    /// Checks pending requests for expiry and handles at most one timeout per call, because it
    /// returns after acting.
    /// </summary>
    void UpdateReqCB()
    {
        if (m_reqCBs != null)
        {
            // The keys are copied because OnRecvSrvMsg can remove or clear entries (through
            // ReConnect and DisConnect) while the loop runs. Enumerating the live key collection
            // would then throw.
            int[] keyIndexs = new int[m_reqCBs.Keys.Count];
            m_reqCBs.Keys.CopyTo(keyIndexs, 0);
            foreach (int key in keyIndexs)
            {
                List<NetMsgData> lst = m_reqCBs[key];
                // Only the first entry under a sequence number is timed.
                NetMsgData data = lst[0];
                DateTime now = DateTime.Now;
                if (now > data.m_senderTime.AddMilliseconds(data.m_op.m_timeout))
                {
                    // In guild war, expiries are counted before acting. With maxLostTime 10,
                    // counts 1 to 9 only restart that request's timer; the tenth clears the
                    // counter and falls through to a real timeout.
                    if (RealTimePVPSys.Instance.CheckIsRTGuildWar())
                    {
                        m_lostTime++;
                        if(m_lostTime < maxLostTime)
                        {
                            data.m_senderTime = now;
                            return;
                        }
                        m_lostTime = 0;
                    }

                    // While kicked off, no timeout is raised and the loop moves on to the next
                    // key.
                    if (!CAccMgr.Instance.m_isKickedOff)
                    {
                        SCPackage pack = new SCPackage();
                        pack.head = new SCPackageHead();
                        pack.head.cmd = data.m_head.cmd;
                        pack.head.seq = data.m_head.seq;
                        pack.head.errno = CS_ERRNO.COMMON_CLIENT_TIMEOUT;
                        // OnRecvSrvMsg sees COMMON_CLIENT_TIMEOUT and calls ReConnect, which
                        // clears m_reqCBs, so the loop must stop here.
                        OnRecvSrvMsg(pack);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新.
    /// Update this instance.
    /// </summary>
    public void Update()
	{
        // The connection is pumped first, so replies that arrive this frame are handled before
        // timeouts are checked.
        if (m_connection != null)
        {
            m_connection.Update();
        }

        UpdateReqCB();

    }

    /// <summary>
    /// Builds the handshake package that each ConnectServer call sends. is_reconnect is false even
    /// for ReConnect, and is_pre is true when the app name starts with "pre_".
    /// </summary>
    CSPackage GetConnectReq()
    {
        CSPackage package = new CSPackage();
        package.head = new CSPackageHead();
        package.head.cmd = CS_CMD.CS_LOGIC_CMD_CLIENT_INFO;
        package.body = new CSPackageBody();
        package.body.ConnectServerReq = new CSConnectServerReq();
        package.body.ConnectServerReq.sid = CNetSys.Instance.getCurZoneNode().sid;
        package.body.ConnectServerReq.is_reconnect = false;
        package.body.ConnectServerReq.is_pre = TortadorVersion.Instance.GetAppName().Substring(0, 4).Equals("pre_");
        package.body.ConnectServerReq.ver = TortadorVersion.Instance.GetVersion(Constants.APP_VERSION);

        return package;
    }

    /// <summary>
    /// 发起连接服务器.
    /// </summary>
    /// <param name="connetCB">Connect call back.</param>
    public void Connect(ConnectCallBack connetCB = null)
    {
        // Each call creates a new connection object and sets the reconnect counter to 0.
        m_reconnectTimes = 0;
        m_connection = new CProtoNetConnect<CSPackage, SCPackage>("pvp");
        m_connection.ConnectServer(m_ip, m_ip, m_port, CNetSys.Instance.m_Token, delegate(bool isConnected)
           {
               TortaDorTools.PvpDebug("connect status" , isConnected);
               if (!isConnected)
               {
                   // A failed attempt schedules another full Connect after 2 seconds, with no
                   // limit. connetCB is still told false on every failed try.
                   TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                       {
                           m_connectTimes++;
                           Connect(connetCB);
                       }, 2.0f);
               }

               if (connetCB != null)
               {
                   connetCB(isConnected);
               }
           }, OnRecvSrvMsg, GetConnectReq());
    }

	/// <summary>
	/// 重连服务器.
	/// </summary>
    void ReConnect()
    {
        // In guild war, recovery is handed to CGuildWarSys and no retry is made here.
        if (RealTimePVPSys.Instance.CheckIsRTGuildWar())
        {
            CGuildWarSys.Instance.LoseConnect();
            return;
        }
        // Every 10 failed rounds show tip 6 and restart the count; retries go on either way.
        m_reconnectTimes++;
        if (m_reconnectTimes > 10)
        {
            m_reconnectTimes = 0;
            WindowRoot.ShowTips(6);
        }
        // DisConnect also empties the push, request and queue tables, so push handlers must be
        // registered again after a reconnect.
        DisConnect();
        // Reuses the current m_connection object instead of creating a new one as Connect does.
        m_connection.ConnectServer(m_ip, m_ip, m_port, CNetSys.Instance.m_Token, delegate(bool isConnected)
            {
                if (isConnected)
                {
                    if (m_reconnectCB != null)
                    {
                        m_reconnectCB(null);
                    }

                    // The reconnect callback runs before the queued requests are resent.
                    ReSendMsgs();
                }
                else
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                        {
                            // Queued requests are kept across retries.
                            List<ReConnectNetMsgData> pending = new List<ReConnectNetMsgData>(m_reqReCBs);
                            ReConnect();
                            if (m_reqReCBs.Count == 0)
                            {
                                m_reqReCBs.AddRange(pending);
                            }
                        }, 2.0f);
                }
            }, OnRecvSrvMsg, GetConnectReq());
    }

	/// <summary>
	/// 断开链接.
	/// </summary>
    public void DisConnect()
    {
        TortaDorTools.PvpDebug("close connect");
        if (m_connection != null)
        {
		// Closes the socket but keeps the object, which ReConnect reuses.
		m_connection.Disconnect(false);
        }

        if (m_pushCBs != null)
        {
            m_pushCBs.Clear();
        }
        if (m_reqCBs != null)
        {
            m_reqCBs.Clear(); 
        }

        if (m_reqReCBs != null)
        {
            m_reqReCBs.Clear();
        }

        
    }
	/// <summary>
	/// 发送协议.
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="body">Body.</param>
	/// <param name="sucCB">Suc call back.</param>
	/// <param name="failCB">Fail call back.</param>
    public void SendMsg(CS_CMD cmd, CSPackageBody body, PVPNetMsgCallBack sucCB = null, PVPNetMsgFailCallBack failCB = null, PVPNetMsgFailCallBack notConnectCB = null, bool canAbandon = false, bool needErrorWindow = false)
	{
		if(CheckConnected())
		{
			CSPackage pack = new CSPackage();
			pack.head = new CSPackageHead();
            pack.head.cmd = cmd;
            // Sequence numbers come from the m_seq counter; the reply carries the same seq, which
            // is how OnRecvSrvMsg finds this request's callbacks.
            m_seq++;
            pack.head.seq = m_seq;
			pack.body = body;
			m_connection.SendMsg(pack);

            // Recorded after sending; the NetMsgData constructor stamps the current time, and
            // UpdateReqCB measures the timeout from it.
            AddReqCB(pack.head, sucCB, failCB, notConnectCB, canAbandon, needErrorWindow);
		}
        else
        {
            if(notConnectCB != null)
            {
                // Offline: the caller is told at once with a null package, before any reconnect is
                // tried.
                notConnectCB(null);
            }

            ReConnect();
            // Queued after ReConnect because its DisConnect clears the queue. Requests marked
            // canAbandon are dropped instead of queued.
            if (!canAbandon)
            {
                AddReqReCB(cmd, body, sucCB, failCB, notConnectCB, needErrorWindow);
            }
        }
	}


	/// <summary>
	/// 收到服务器消息.
	/// Ons the recv srv message.
	/// </summary>
	/// <param name="msg">Message.</param>
    void OnRecvSrvMsg(SCPackage msg)
	{
		// On success, push handlers for the command run first, then the request handlers for the
		// sequence number, so one message can reach both.
		if(msg.head.errno == CS_ERRNO.COMMON_SUCCESS)
		{
			int type = (int)msg.head.cmd;
            List<PushNetMsgData> lst = null;
            if (m_pushCBs.TryGetValue(type, out lst))
			{
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each handler has its own try block, so one throwing handler is logged and
                    // the rest still run.
                    try
                    {
                        PushNetMsgData data = lst[i];
                        if (data != null && data.m_pushCB != null)
                        {
                            data.m_pushCB(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + ex.ToString());
                        Debug.LogError("[Exception]" + ex.ToString());
                    }

                }
			}

            List<NetMsgData> reqCbs = null;
            if (m_reqCBs.TryGetValue(msg.head.seq, out reqCbs))
            {
                for (int i = 0; i < reqCbs.Count; i++)
                {
                    try
                    {
                        if (reqCbs[i] != null)
                        {
                            if (reqCbs[i].m_sucCB != null)
                            {
                                reqCbs[i].m_sucCB(msg);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + ex.ToString());
                        Debug.LogError("[Exception]" + ex.ToString());
                    }
                }

                // Removed only after every handler has run, so a reply for the same seq later
                // finds no entry.
                m_reqCBs.Remove(msg.head.seq);
            }
		}
		else
		{
		    // A timeout leaves the entry in place, but ReConnect clears all request entries
		    // anyway.
		    if (msg.head.errno == CS_ERRNO.COMMON_CLIENT_TIMEOUT)
		    {
                ReConnect();
		        return;
		    }

            List<NetMsgData> reqCbs = null;
            if (m_reqCBs.TryGetValue(msg.head.seq, out reqCbs))
            {
                for (int i = 0; i < reqCbs.Count; i++)
                {
                    try
                    {
                        if (reqCbs[i] != null)
                        {
                            if (reqCbs[i].m_failCB != null)
                            {
                                reqCbs[i].m_failCB(msg);
                                // The error window needs both a fail callback and the
                                // needErrorWindow flag; text 51 labels the confirm button.
                                if (reqCbs[i].m_needErrorWindow)
                                {
                                    HandleErrorWindow.m_yesTextID = 51;
                                    HandleErrorWindow.m_contentID = (int)msg.head.errno;
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + ex.ToString());
                        Debug.LogError("[Exception]" + ex.ToString());
                    }
                }
            }
            else
            {
                // An error with no matching request always shows the error window.
                HandleErrorWindow.m_yesTextID = 51;
                HandleErrorWindow.m_contentID = (int)msg.head.errno;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
            }
            m_reqCBs.Remove(msg.head.seq);
		}
	}

	/// <summary>
	/// Checks if is connected.
	/// </summary>
	/// <returns><c>true</c>, if is connected was checked, <c>false</c> otherwise.</returns>
	public bool CheckConnected()
	{
        // Only ns_Connected counts; a connection that is still being set up reports false.
        return m_connection != null && m_connection.State == NetConnectionBase.NETSTATE.ns_Connected;
	}

    /// <summary>
    /// Each queued request goes back through SendMsg, so it gets a new seq and send time; if the
    /// link drops again, it is queued again.
    /// </summary>
    void ReSendMsgs()
    {
        for (int i = 0; i < m_reqReCBs.Count; i++)
        {
            ReConnectNetMsgData data = m_reqReCBs[i];
            SendMsg(data.m_cmd, data.m_body, data.m_sucCB, data.m_failCB, data.m_notconnectCB, data.m_canAbandon);
        }

        // Cleared after the loop, since SendMsg only adds to the queue when it is offline.
        m_reqReCBs.Clear();
    }

    void HeartBeat()
    {
        
    }

    /// <summary>
    /// Clears sequence counters and callback tables but leaves the socket open, unlike DisConnect.
    /// </summary>
    public void Reset()
    {
        m_seq = 0;
        m_seq1 = int.MaxValue;
        m_lastPushSeq = 0;

        if (m_pushCBs != null)
        {
            m_pushCBs.Clear();
        }

        if (m_reqCBs != null)
        {
            m_reqCBs.Clear();
        }

        if (m_reqReCBs != null)
        {
            m_reqReCBs.Clear();
        }
    }

    /// <summary>
    /// true gives the next upward request seq (shared with SendMsg); false gives the next downward
    /// value from m_seq1. Right after Reset that is int.MaxValue - 1.
    /// </summary>
    public int GetSeq(bool seq)
    {
        return seq ? ++m_seq : --m_seq1;
    }

	/// <summary>
	/// Closes the thread.
	/// </summary>
	public void CloseThread()
	{
	   // Passes the call to the connection if one exists; nothing happens before Connect.
	   if (m_connection != null)
	   {
		   m_connection.CloseThread();
	   }
	}

    /// <summary>
    /// 用于回调中网络请求.
    /// </summary>
    public class NetMsgData
    {
        public PVPNetMsgCallBack m_sucCB;
        public PVPNetMsgFailCallBack m_failCB;
        public PVPNetMsgFailCallBack m_notconnectCB;
        public bool m_canAbandon;
        public bool m_needErrorWindow;
        public CNetSendOption m_op;
        public DateTime m_senderTime;
        public CSPackageHead m_head;

        /// <summary>
        /// Used by ReConnectNetMsgData, which leaves m_head, m_op and m_senderTime unset.
        /// </summary>
        public NetMsgData()
        {

        }

        public NetMsgData(CSPackageHead head, PVPNetMsgCallBack sucCB, PVPNetMsgFailCallBack failCB, PVPNetMsgFailCallBack notconnectCB, CNetSendOption op,bool canAbandon = true, bool needErrorWindow = false)
        {
            m_head = head;
            m_sucCB = sucCB;
            m_failCB = failCB;
            m_notconnectCB = notconnectCB;
            m_canAbandon = canAbandon;
            m_needErrorWindow = needErrorWindow;
            m_op = op;
            // The timeout base that UpdateReqCB compares against.
            m_senderTime = DateTime.Now;
        }
    }

    /// <summary>
    /// A queued offline request: it keeps the command and body so SendMsg can rebuild the package,
    /// and is never abandonable.
    /// </summary>
    public class ReConnectNetMsgData : NetMsgData
    {
        public CS_CMD m_cmd;
        public CSPackageBody m_body;

        public ReConnectNetMsgData(CS_CMD cmd, CSPackageBody body, PVPNetMsgCallBack sucCB, PVPNetMsgFailCallBack failCB, PVPNetMsgFailCallBack notconnectCB, bool needErrorWindow)
        {
            m_cmd = cmd;
            m_body = body;
            m_sucCB = sucCB;
            m_failCB = failCB;
            m_notconnectCB = notconnectCB;
            m_canAbandon = false;
            m_needErrorWindow = needErrorWindow;
        }
    }


    /// <summary>
    /// A push handler entry; m_needSeq is set here and compared in RegPushCB to skip duplicates.
    /// </summary>
    public class PushNetMsgData
    {
        public PVPNetMsgCallBack m_pushCB;
        public bool m_needSeq;

        public PushNetMsgData(PVPNetMsgCallBack pushCB, bool needSeq)
        {
            m_pushCB = pushCB;
            m_needSeq = needSeq;
        }
    }

}
