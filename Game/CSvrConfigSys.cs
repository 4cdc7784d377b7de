/*
 * Holds client switches sent by the server, and reads and writes per-type string values in a
 * server-side client store. InitData copies the pay flag, callback URL, main city type and
 * maintenance text from the login package. It then starts a store read of the last login time.
 * Each store read or write builds a request body tagged with an EnumClientStoreType value cast to
 * int and hands it to CNetSys, whose callback delivers the response. Instance is set in Init, so
 * it is null before that.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class CSvrConfigSys : ISystem
{
	public static CSvrConfigSys Instance;

	public delegate void CallBack(string strValue);

	/// <summary>
	/// Values travel to the server as their int codes, so changing a number changes which stored
	/// entry is read or written.
	/// </summary>
	public enum EnumClientStoreType
	{
		EST_PLOT = 1,
		EST_NewGuid = 2,
		EST_OpenFunction = 3,
		EST_Tower = 4,
		EST_FirstChargeTips = 5,
		EST_SameServerSel = 6,
		EST_OpenFriendSysTimes = 7,//7好友送体力次数
		EST_LastOpenLotteryTime = 8,//抽奖
		EST_LastLoginTime = 9,//9上次登录时间
		EST_PhalanxAnimationSkip = 10,//战阵选择
		EST_ChargeWelfare = 11,//充值福利,
		CLIENTSTORE_TYPE_FIRST_CHARGE_DB = 12,
		eCST_TeamFuben = 13,
		enumClientStore_TeamShowAllServer = 14,
	}

	public enum EnumMaincityType
	{
		Default = 0,
		Snow = 1,
		Bak1 = 2,
		Bak2 = 3,
		Bak3 = 4
	}

	//游戏中充值设置
	private bool _m_canPay = false;
	public bool m_canPay
	{
		get
		{
			return _m_canPay;
		}
	}

	private string m_strCallBackUrl = "";
	public string CallBackUrl
	{
		get { return m_strCallBackUrl; }
	}

	public EnumMaincityType GetCurrentMainCityType()
	{
		return m_maincityType;
	}

	private EnumMaincityType m_maincityType = EnumMaincityType.Default;

	//一周的维护没开服  的  提示
	private string _m_svrDes = "";
	public string m_svrDes
	{
		get { return _m_svrDes; }
	}

	private long _m_lastLoginTime = 0;
	public long m_lastLoginTime { get { return _m_lastLoginTime; } }

	public override void Init()
	{
		base.Init();

		Instance = this;
	}

	/// <summary>
	/// Only the pay flag and the maintenance text are cleared; the callback URL, main city type and
	/// last login time keep their values until the next InitData.
	/// </summary>
	public override void Reset()
	{
		base.Reset();

		_m_canPay = false;
		_m_svrDes = "";
	}

	public void InitData(SCPackage msg)
	{
		// A missing package, body or switch block leaves every earlier value untouched and also
		// skips the last-login read.
		if (null == msg || null == msg.body || null == msg.body.clientSwitch)
			return;

		_m_canPay = msg.body.clientSwitch.hasPay;

		// The server's notify URL gets the SDK platform suffix appended to it.
		m_strCallBackUrl = msg.body.clientSwitch.notify_url + DataEyeStaticSys.GetSDKPlatformCallBackUrl();
		m_maincityType = (EnumMaincityType)msg.body.clientSwitch.main_city_type;
		// An empty svr_info keeps the previous description instead of clearing it.
		if (!string.IsNullOrEmpty(msg.body.clientSwitch.svr_info))
			_m_svrDes = msg.body.clientSwitch.svr_info;

		// Runs last, so one last-login read starts for each InitData that gets past the null
		// checks.
		HandleLastLoginTime();
	}

	public void SetSvrData()
	{

	}

	/// <summary>
	/// The optional parameters go to CNetSys.SendNetMsg unchanged; dCallBack receives the SCPackage
	/// whose clientstoreGetRsp carries the stored value.
	/// </summary>
	public void GetSvrData(EnumClientStoreType type, NetMsgCallBack dCallBack, bool is_special_cbk = false, NetMsgSpecialFailCallBack failCallBack = null, 
		bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, 
		bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
	{
		CSPackageBody body = new CSPackageBody();
		body.clientstoreGetReq = new CSClientStoreGetReq();
		body.clientstoreGetReq.type = (int)type;

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, body, 
			dCallBack, is_special_cbk, failCallBack, 
			canAbandon, is_cbk_after_error_window, op, needPopErrWindow, needCheckNetConnect, notConnectCB);
	}

	public void SetSvrData(EnumClientStoreType type, string value, NetMsgCallBack dCallBack, bool is_special_cbk = false, NetMsgSpecialFailCallBack failCallBack = null, 
		bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null,
		bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
	{
		CSPackageBody body = new CSPackageBody();
		body.clientstoreSetReq = new CSClientStoreSetReq();
		body.clientstoreSetReq.type = (int)type;
		body.clientstoreSetReq.value = value;

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, dCallBack, is_special_cbk, failCallBack, 
			canAbandon, is_cbk_after_error_window, op, needPopErrWindow,
			needCheckNetConnect, notConnectCB);
	}

	///////////////////////////////////////////////////////
	//
	/// 该功能只支持string类型的
	///
	//
	///////////////////////////////////////////////////////

	//只需要write get
	public void SetSvrValueSimple(int nType, string strValue)
	{
		// Writes with a callback that does nothing, so the caller gets no result; the other send
		// options keep their defaults.
		SetSvrData((EnumClientStoreType)nType, strValue, PSetCallBack, false, null);
	}

	static void PSetCallBack(SCPackage msg)
	{
	}

	/// <summary>
	/// Only the response's value string reaches succCallBack; the rest of the package is dropped.
	/// </summary>
	public void GetSvrValueSimple(int nType, CallBack succCallBack)
	{
		GetSvrData((EnumClientStoreType)nType, (SCPackage msg) =>
		{
			succCallBack(msg.body.clientstoreGetRsp.value);
		}, false, null);
	}



	#region 实现 ===================== send 和 handle ====================

	void HandleLastLoginTime()
	{
		GetSvrData(EnumClientStoreType.EST_LastLoginTime, (SCPackage msg) =>
		{
			// The stored value is read before it is overwritten, so m_lastLoginTime ends up
			// holding what the previous login wrote. An empty value means nothing was stored and
			// gives 0, while a non-empty one must parse as a long.
			if (msg.body.clientstoreGetRsp.value.Length > 0)
				_m_lastLoginTime = long.Parse(msg.body.clientstoreGetRsp.value);
			else
				_m_lastLoginTime = 0;
				
			// The current time is written back inside the read callback, so the write cannot
			// replace the value before it has been read.
			SetSvrValueSimple((int)EnumClientStoreType.EST_LastLoginTime, TimerSys.Instance.GetCurrentDateTime().ToString());
		}, false, null);
	}



	#endregion

}
