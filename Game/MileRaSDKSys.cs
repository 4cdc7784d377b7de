/*
 * Bridges the game to an Android SDK by making static calls on a Java MainActivity class, and
 * keeps all of its state in static fields. The Java side reports the result of init through
 * MileraInitRes. Every login, pay, logout, exit and role-report wrapper creates the
 * AndroidJavaClass on first use and then silently returns unless init succeeded. GetAppConfig,
 * GetIMEI and the push-tag calls skip that check. SetMileraCchild takes the channel and media ids,
 * either from constants for platform 30000 or from the Java app config on Android, before it calls
 * InitAJC and InitSDK. The switch-login and inner-logout callbacks set a flag, plus the token for
 * switch-login, and then hand control to GameRoot to drop the login state.
 */
using UnityEngine;

public class MileRaSDKSys
{
	/// <summary>
	/// Shared by every wrapper and created lazily by whichever one runs first, so a single instance
	/// serves all later calls.
	/// </summary>
	static AndroidJavaClass m_ajc = null;

	/// <summary>
	/// 0 means no result yet, 1 means success and -1 means failure; only 1 lets the gated wrappers
	/// reach Java.
	/// </summary>
	public static int m_initState = 0;

	public static bool m_bInitSucess
	{
		get { return m_initState == 1; }
	}

    /// <summary>
    /// True maps to 1 and false maps to -1, so after a failed init every gated call stays a no-op
    /// until a later call passes true.
    /// </summary>
    public static void MileraInitRes(bool res)
	{
		Debug.Log ("RASTARSDK m_initState "+res);
		m_initState = (res)?1:-1;
	}

	/// <summary>
	/// These flags are set by the two callbacks below just before GameRoot changes the login state;
	/// nothing in this class clears them.
	/// </summary>
	public static bool isSwitchLogin = false;
	public static bool isInnerLogout = false;

	public static MileRaSDKData m_MileRaSDKData = new MileRaSDKData();
	/// <summary>
	/// The token is stored before GameRoot is told to change the login state, so the handler can
	/// already read it. The data object is recreated first if it was set to null.
	/// </summary>
	public static void MileraSWitchLogin(string token)
	{
		isSwitchLogin = true;
		if (m_MileRaSDKData == null) 
		{
			m_MileRaSDKData = new MileRaSDKData();
		}
		m_MileRaSDKData.strToken = token;
		GameRoot.Instance.HandleChangeLoginState (false);
	}

    public static void MileraInnerLogout()
	{
		isInnerLogout = true;
		GameRoot.Instance.HandleChangeLoginState (false);
	}

    public static void InitAJC(int platform)
    {
    }

    public static void InitSDK(string AppKey, string Appid, string cch_ID, string md_ID)
    {
    }

	/// <summary>
	/// The class object is created even before init succeeds, but Java Login is only called once
	/// m_initState is 1. A call made before the init callback arrives is dropped, not queued.
	/// </summary>
	public static void Login()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}
		m_ajc.CallStatic ("Login");
	}

	//strExt 为 扩展信息，通知中心会原样返回给应用提供商。最大64字节；若小于64字节，剩余补0
	public static void Pay(string strOrderID, string strZoneID, string strZoneName, string strRoleName, string strRoleLev, string strRoleID, string strProductName, string strMoney, string strExt)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}
		// AndroidJavaClass.CallStatic matches the Java method by name and argument types, so this
		// order and count of strings must line up with the Java Pay signature.
		m_ajc.CallStatic ("Pay", strOrderID, strZoneID, strZoneName, strRoleName, strRoleLev, strRoleID, strProductName, strMoney, strExt);
	}

	public static void Logout()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}
		m_ajc.CallStatic ("Logout");
	}

	//strZoneID - 服务器ID字符串
	//strZoneName - 服务器名字字符串
	//strRoleName - 角色名字字符串
	//strRoleLev - 角色等级字符串
	//strRoleID - 角色ID字符串
	//strVip - Vip等级字符串
	//strBalance - 当前拥有金额，单位：元，精确到分
	//strParty - 工会名称，若游戏不存在工会，此项可填空字符串：""
	//strExt - 扩展信息（最大128B）：附加信息，游戏私有字段，不能为空，若为空，应填充为空字符串

	public static void CreatRole(string strZoneID, string strZoneName, string strRoleName, string strRoleLev, string strRoleID, string strVip, string strBalance, string strParty, string strExt, string timeInfo = "")
	{
		// timeInfo defaults to "", so callers can omit it; Java still receives ten string
		// arguments.
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}
		// Every value, levels and balances included, crosses to Java as a string.
		m_ajc.CallStatic("CreatRole",strZoneID, strZoneName, strRoleName, strRoleLev, strRoleID, strVip, strBalance, strParty, strExt, timeInfo);
	}

	public static void EnterGame(string strZoneID, string strZoneName, string strRoleName, string strRoleLev, string strRoleID, string strVip, string strBalance, string strParty, string strExt)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}

		m_ajc.CallStatic("EnterGame",strZoneID, strZoneName, strRoleName, strRoleLev, strRoleID, strVip, strBalance, strParty, strExt);
	}

	public static void GameUpdateLevel(string strZoneID, string strZoneName, string strRoleName, string strRoleLev, string strRoleID, string strVip, string strBalance, string strParty, string strExt, string timeInfo = "")
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}

		// Same ten-string form as CreatRole, including the optional timeInfo.
		m_ajc.CallStatic("GameUpdateLevel",strZoneID, strZoneName, strRoleName, strRoleLev, strRoleID, strVip, strBalance, strParty, strExt, timeInfo);
	}

	public static void GameUpdateRoleName(string strZoneID, string strZoneName, string strRoleName, string strRoleLev, string strRoleID, string strVip, string strBalance, string strParty, string strExt)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}
		m_ajc.CallStatic("GameUpdateRoleName",strZoneID, strZoneName, strRoleName, strRoleLev, strRoleID, strVip, strBalance, strParty, strExt);
	}

	//strRoleID - 角色ID字符串
	//strRoleName - 角色名字字符串
	//strRoleLev - 角色等级字符串
	//strVip - VIP等级字符串
	//strRoleFight - 角色战力字符串
	//strRoleProfession - 角色职业名称字符串
	//strRolePayTotal - 角色充值总金额字符串
	//strRoleCoin1 - 货币1：游戏币等字符串
	//strRoleCoin2 - 货币2：元宝等字符串
	public static void GameSubmitGenaralInfo(string strRoleID, string strRoleName,string strRoleLev, string strVip, string strRoleFight, string strRoleProfession, string strRolePayTotal, string strRoleCoin1, string strRoleCoin2)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}

		if (!m_bInitSucess) 
		{
			return;
		}

		// Gated like the other report calls: nothing is sent before a successful init.
		m_ajc.CallStatic("GameSubmitGenaralInfo",strRoleID, strRoleName, strRoleLev, strVip, strRoleFight, strRoleProfession, strRolePayTotal, strRoleCoin1, strRoleCoin2);
	}

	//strRoleID - 角色ID字符串
	//strRoleName - 角色名字字符串
	//strRoleLev - 角色等级字符串
	//strVip - VIP等级字符串
	//strTaskID - 任务ID字符串
	//strTaskName - 任务名称字符串
	//strTaskStatus - 0-进入任务1-完成任务
	//strTaskDetail - 任务详情字符串
	public static void GameSubmitTaskInfo(string strRoleID, string strRoleName, string strRoleLev, string strVip, string strTaskID, string strTaskName, string strTaskStatus, string strTaskDetail)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}

		m_ajc.CallStatic("GameSubmitTaskInfo",strRoleID, strRoleName, strRoleLev, strVip, strTaskID, strTaskName, strTaskStatus, strTaskDetail);
	}

	//strRoleID - 角色ID字符串
	//strRoleName - 角色名字字符串
	//strRoleLev - 角色等级字符串
	//strVip - VIP等级字符串
	//strHonorID - 荣誉ID字符串
	//strHonorName - 荣誉名称字符串
	//strHonorDetail - 荣誉详情字符串
	public static void GameSubmitHonorInfo(string strRoleID, string strRoleName, string strRoleLev, string strVip, string strHonorID, string strHonorName, string strHonorDetail)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}

		m_ajc.CallStatic("GameSubmitHonorInfo",strRoleID, strRoleName, strRoleLev, strVip, strHonorID, strHonorName, strHonorDetail);
	}

	public static void ExitGame()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		if (!m_bInitSucess) 
		{
			return;
		}

		// ExitGame is gated too, so before init success it does nothing on the Java side.
		m_ajc.CallStatic("ExitGame");
	}

	/// <summary>
	/// Unlike the calls above, this does not wait for init, because SetMileraCchild reads the
	/// config before the SDK reports ready.
	/// </summary>
	public static string GetAppConfig()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
		}
		string res = "";
		// Whatever string Java returns goes straight to the JSON parser in SetMileraCchild.
		res = m_ajc.CallStatic<string>("GetAppConfig");
		return res;
	}

    //XG推送接口
    public static void XgPush()
    {
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
        }
        // XgPush, SetTag and DelTag have no init check, so they reach Java even before init or
        // after a failed init.
        m_ajc.CallStatic("XgPush");
    }

    //XG标签接口
    public static void SetTag(string tag)
    {
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
        }
        m_ajc.CallStatic("SetTag", tag);
    }

    //XG标签接口
    public static void DelTag(string tag)
    {
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
        }
        m_ajc.CallStatic("DelTag", tag);
    }


    public static string GetIMEI()
    {
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.tortador.dfws.rastart.MainActivity");
        }
        // The class object is created before this check. On a platform that does not use this SDK
        // the method still returns "" without calling Java.
        if (false == TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            return "";
        }
        string res = "";
        res = m_ajc.CallStatic<string>("GetIMEI");
        return res;
    }

	/// <summary>
	/// Backing field for the channel id; it is written only by SetMileraCchild.
	/// </summary>
	static private int _m_mileraCcid = 0;

    public static int m_mileraCchid
    {
        get 
		{ 
			// On any other runtime the getter returns 0 whatever the field holds. For example,
			// platform 30000 in the editor stores 222 but reads back 0.
			if (Application.platform == RuntimePlatform.Android)
			{
				return _m_mileraCcid; 
			}

            return 0;
        }
        // The setter does nothing; the value only changes through SetMileraCchild.
        private set { }
    }

    /// <summary>
    /// Filled from the config's "mdid" on the Android path; the platform 30000 branch leaves it
    /// unchanged.
    /// </summary>
    public static int m_mileraMid = 0;

    public static void SetMileraCchild(int platform)
	{
		// 30000 is tested before the runtime platform, so this branch runs on any runtime. It
		// stores the channel id as the int 222 alongside the string form it passes to InitSDK.
		if (platform == 30000)
		{
			string appid = "YOUR_MILERA_APP_ID";
			string cchid = "222";
			string mdid = "299999";

			_m_mileraCcid = 222;
			InitAJC (platform);
			InitSDK("YOUR_MILERA_APP_KEY",appid,cchid,mdid);
		}
		else if (Application.platform == RuntimePlatform.Android) 
		{
			// Other platform values go through the SDK-use check, which only applies on an Android
			// runtime; when it fails, no field changes.
			if (TortadorVersion.Instance.UseMileraSDK ((ENUM_SDK_PLATFORM)platform)) 
			{
				Debug.Log ("milera android==="+platform);
				string config = GetAppConfig ();
				Debug.Log ("milera android config===" + config);
				LitJson.JsonData jsondata = LitJson.JsonMapper.ToObject (config);
				Debug.Log ("milera android json===" + jsondata);
				try{
					// A missing key or a non-numeric value is caught and only logged. If cchid
					// parses but mdid does not, the channel id has already been updated.
					_m_mileraCcid = int.Parse (jsondata ["cchid"].ToString ());
					m_mileraMid = int.Parse (jsondata ["mdid"].ToString ());
				}catch{
					Debug.Log ("milera config get fail");
				}

				// InitAJC runs whether or not parsing succeeded; InitSDK is not called on this
				// path.
				InitAJC (platform);
			}


		}
	}
}


/// <summary>
/// Holds the login token; the parameterless constructor leaves strToken null.
/// </summary>
public class MileRaSDKData
{
	public string strToken;
	public MileRaSDKData()
	{

	}
	public MileRaSDKData(string strLogin)
	{
		strToken = strLogin;
	}
	/// <summary>
	/// Splits the callback on ';' and checks only the first field. "1;x" returns true, while "0;x"
	/// or "" returns false.
	/// </summary>
	public bool HandlePurchase(string cbstr)
	{
		string[] strs = cbstr.Split(new char[]{';'});
		if( strs[0] == "1" )
		{
			return true;
		}
		return false;
	}
}
