/*
 * Runs the login screen. When created, it binds the server picker, listens for return,
 * login-failure and certification events, and sets the version label. Each time it opens, it fills
 * the server list and, at the end of that frame, shows one login root chosen by the current SDK
 * platform. That root either starts the platform login at once or, after a forced logout, waits
 * for a click. Clicks go through HandleWidgetClick into LoginHandle and the guest, saved-account,
 * certification and overseas paths. These paths share m_currentRootTrans, the typed credentials
 * and CNetSys.m_isForceOut, and most of them show the wait window before calling an SDK.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Window whose children are looked up by name, so every string passed to GetTrans must match a
/// node in the window prefab.
/// </summary>
public class LoginWindow : WindowRoot
{
	//账号
	private string m_userName = "";
	//密码
	private string m_password = "";
	//点击logo次数
	private int pressNum = 0;
	/// <summary>
	/// Reset to false each time the window opens; nothing in this class sets it to true.
	/// </summary>
	private bool m_isReqestingLogin;
	//Key执行
	private bool canClick = true;
	//账号记录item的name头部。子物体name都是以此为头部+num。
	private string m_accItemName = "accNameItem";
	/// <summary>
	/// Item spacing handed to the saved-account scroll view at creation; it is used only on the
	/// first open of the list.
	/// </summary>
	private Vector2 m_vecDelt = new Vector2(456, 53);
	//账号记录滑动窗口
	private TortaDorLimitScrollView m_accScr;
	/// <summary>
	/// Toggled by accListBtn; forced to false before the list is collapsed on register, close or
	/// record selection.
	/// </summary>
	private bool m_showAccList;
	//服务器选择
	public UIPopupList m_uiList;
	//版本说明
	private UILabel m_verLbl;

	//进入游戏识名认证弹窗相关
	private UnityEngine.Transform m_currentRootTrans;
	/// <summary>
	/// Server that CNetSys reports as current when the window opens; the popup's shown value is
	/// taken from its name.
	/// </summary>
	private CServerConfigNode m_config;
	/// <summary>
	/// idName and idNum hold the last text read from the certification inputs before they were
	/// passed to LantaVexSDKSys.Certification.
	/// </summary>
	private string idName;
	private string idNum;
	
	//登入窗口
	public static bool EnableLogin = false;

	/// <summary>
	/// Sets up the camera before the base window runs its own setup, then clears the hidden logo
	/// counter so the debug dump again needs 20 fresh taps.
	/// </summary>
	public override void InitWindow(bool open = true, int m_state = 0)
	{
		InitCamera(open, false);

		base.InitWindow(open, m_state);
		pressNum = 0;
		// Clears the on-screen log, so a debug dump from an earlier visit does not stay on screen
		// after the window reopens.
		TortaDorWindowMgr.Instance.ClearLog();
		if (open)
		{
			// Runs only when opening; a close call still runs the logo and permission steps below.
			InitWindowDetail();
        }
        //隐藏logo
        SetActive(GetTrans("logo"), !LocalSys.Instance.IsME);

		// The storage permission request is routed through GameRoot by a string key, so the key
		// must match what GameRoot expects.
		if (LocalSys.Instance.IfNeedReqPermission())
		{
			GameRoot.Instance.CheckNeedReqPermission("ReqStoragePermission");
		}
	}



	/// <summary>
	/// Runs before InitWindow. It registers the event handlers for the window's lifetime; nothing
	/// shown removes them.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		//服务器选择窗口的列表
		m_uiList = GetTrans(transform, "ServerList").GetComponent<UIPopupList>();
		// EventDelegate binds onServerChange by its name string, so renaming that method would
		// silently break server selection.
		m_uiList.onChange.Add(new EventDelegate(this, "onServerChange"));

        //退出JAVA界面监听
        EventSys.Instance.AddHander(EEventType.JavaStart,
            delegate(EEventType eventID, object p1, object p2)
            {
               // On the JavaStart event this only hides the wait bar for MSDK-family platforms,
               // and only while the window is open.
               HandleBackToGame();
            }
        
        );
        EventSys.Instance.AddHander(EEventType.PlayerLoginFail,
        delegate(EEventType eventID, object p1, object p2)
        {
            // A failed automatic login swaps the current root to its manual Login panel so the
            // player can type credentials.
            HandleAutoLoginFail();
        }

        );
		EventSys.Instance.AddHander(EEventType.ReqCertification,
			delegate(EEventType eventID, object p1, object p2)
			{
				// Certification requests switch the current root to the certification panel and
				// fill its texts.
				OpenCertificationWin();
			}  
		);

        // For example, an app version "1.2" and a resource version "34" give "ver:1.2 34".
        string verStr = "ver:" + TortadorVersion.Instance.GetVersion(VersionType.App) + " " + TortadorVersion.Instance.GetVersion(VersionType.Resource);
        // Pre-publish builds blank the label instead of hiding it.
        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetLabel(GetTrans("VersionLbl"), "");
        }
        else
        {
            SetLabel(GetTrans("VersionLbl"), verStr);
        }

        // Release builds hide the server picker, so players stay on the server chosen by CNetSys.
        if (Constants.RELEASE)
        {
            SetActive(GetTrans("ServerList"), false);
        }
    }
	/// <summary>
	/// Order matters: the server list is rebuilt first, then the SDK root is chosen one frame
	/// later, while the sound and notice run at their own pace.
	/// </summary>
	private void InitWindowDetail()
	{
		canClick = true;
		m_isReqestingLogin = false;
		//加服务器信息
		m_uiList.items.Clear();
		// Rebuilds the popup from scratch on every open, so servers added or removed in CNetSys
		// since the last visit are reflected.
		CNetSys net = GameRoot.GetGameSystem<CNetSys>();
		foreach (var config in net.m_lstServers)
		{
			m_uiList.items.Add(config.name);
		}
		m_config = net.getCurServer();
		// Selects the current server by name; if that name were missing from m_lstServers, the
		// popup would show a value that is not in its list.
		m_uiList.value = m_config.name;

        // Deferred to the end of the frame instead of being called directly, so SDK login starts
        // only after this frame's UI setup.
        StartCoroutine(InitSDKRootCor());

		// The login sound plays 0.2 seconds after opening, through the timer system rather than a
		// coroutine.
		TimerSys.Instance.AddTimerEventByLeftTime(delegate()
		{
            PlayUISound(EnumUISounds.UI_Login_Interface_1);

		}, 0.2f);

        //请求公告
        StartCoroutine(StartRequestNotice());
		//设置账号输入脱逻
		var accInput = GetTrans("UserName").GetComponent<UIInput>();
		// Returning char 0 rejects the typed character, so account names can never contain a
		// newline, space or tab; every other character is kept as typed.
		accInput.onValidate = delegate(string textold, int charIndex, char addChar)
		{
			if (addChar == '\n' || addChar == ' ' || addChar == '\t')
			{
				return (char)0;
			}
			else
			{
				return addChar;
			}
		};
	}

	/// <summary>
	/// Wrapper that waits until the end of the current frame before choosing and starting the SDK
	/// login root.
	/// </summary>
	IEnumerator InitSDKRootCor()
	{

        yield return new WaitForEndOfFrame();
        InitSDKRoot();
    }
	void InitSDKRoot()
	{
		// Hides the test root and every child of SDKRoot first, so only the one root the switch
		// below activates stays visible.
		SetActive(GetTrans("testLoginRoot"), false);
		for (int i = 0; i < GetTrans("SDKRoot").childCount; i++) SetActive(GetTrans("SDKRoot").GetChild(i), false);
		// After a forced logout, the loader thread held by GameRoot is started again before the
		// login root is chosen.
		if (GameRoot.GetGameSystem<CNetSys>().m_isForceOut)	GameRoot.Instance.m_loadThrad.Run();
        UnityEngine.Transform switchLangTrans = GetTrans("switchLang");
        // The language button label comes from text table entry 500001.
        SetLabel(GetTrans(switchLangTrans, "Label"), TextData.GetText(500001));
        if (LocalSys.Instance.IsOverSea()||LocalSys.Instance.IsHuaWeiOverSea())
        {
            SetActive(switchLangTrans, false);
        }
        SetActive(switchLangTrans, LocalSys.Instance.IsSMT());

        ENUM_SDK_PLATFORM curSDK = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // These MSDK variants, the ll SDK and the CheckIsGuanWangDFZR case show the extra yybOther
        // node; all other platforms hide it.
        if (curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_byz
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_bayws
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_banyws
			|| curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dzcf
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dsfm
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dzfml
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dzcs
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_qtzb
            || curSDK == ENUM_SDK_PLATFORM.ESP_MSDK_dxt
            || curSDK == ENUM_SDK_PLATFORM.ESP_llSDK
            || TortadorVersion.Instance.CheckIsGuanWangDFZR())
        {
            SetActive(GetTrans("yybOther"), true);
        }
        else
        {
            SetActive(GetTrans("yybOther"), false);
        }

        // Picks exactly one Init*Root per platform; platforms in the same case share one SDK path.
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
		{
		case ENUM_SDK_PLATFORM.ESP_Debug:
			InitDebugRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_YingyongBao:
        case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
        case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
        case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
        case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
        case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dzcf:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dsfm:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dzfml:
        case ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dzcs:
        case ENUM_SDK_PLATFORM.ESP_MSDK_qtzb:
        case ENUM_SDK_PLATFORM.ESP_MSDK_dxt:
        case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
        case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
            // MSDK-family platforms share one root and also get a 10 second wait-bar timeout.
            InitMSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_LantaVex:
		case ENUM_SDK_PLATFORM.ESP_IPAY:
		case ENUM_SDK_PLATFORM.ESP_kaopu:
		case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
            // This family waits for LantaVexSDKSys to report ready before showing its root.
            Init3737Root();
			break;
		case ENUM_SDK_PLATFORM.ESP_LJ:
			InitLJSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_UC:
			InitUCSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_BD:
			InitBDSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_MI:
			InitMiSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_OPPO:
			InitOppoSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_vivo:
			InitVivoSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_lenovo:
			InitlenovoSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_huawei:
			InithuaweiSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_sogou:
			InitsogouSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_qihoo360:
			Initqihoo360SDKRooot();
			break;
		case ENUM_SDK_PLATFORM.ESP_jinli:
			InitjinliSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_mzw:
			InitmzwSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_yyh:
			InityyhSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_pps:
			InitppsSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_htc:
			InithtcSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_kugou:
			InitkugouSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_coolpad:
			InitcoolpadSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_m4399:
			Initm4399SDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_youku:
			InityoukuSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_YouAi:
		case ENUM_SDK_PLATFORM.ESP_YouAi_NEW:
			InityouaiSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_UMC_SDK:
			InitUMCSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_YiJie_Android:
		case ENUM_SDK_PLATFORM.ESP_YiJie_iOS:
			InitYiJieSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_MiLi_iOS:
			InitMiLiSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_papaPay:
			InitPapaPayRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_litian:
			InitLitianRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_za57k:
			Initza57KRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_wdj:
			InitWdjSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_anzhi:
			InitanzhiSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_meizu:
			InitmeizuSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_dangle:
			InitdangleSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_dianxin:
			InitdianxinSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_xinlang:
			InitsinaSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_pptv:
			InitpptvSDKRoot();
			break;
		case ENUM_SDK_PLATFORM.ESP_llSDK:
			InitllSDKRoot();
			break;
        case ENUM_SDK_PLATFORM.ESP_p1767:
        case ENUM_SDK_PLATFORM.ESP_p1767ios:
        case ENUM_SDK_PLATFORM.ESP_p1767_mc:
            InitP1767SDKRoot();
            break;
        case ENUM_SDK_PLATFORM.ESP_MIRALIO_android:
        case ENUM_SDK_PLATFORM.ESP_MIRALIO_ios:
            InitVTCSDKRoot();
            break;
        case ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP:
        case ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS:
            InitSMTGVSDKRoot();
            break;
        case ENUM_SDK_PLATFORM.ESP_Korean_Google:
        case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
        case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
            InitKoreanSDKRoot();
            break;
        case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
        case ENUM_SDK_PLATFORM.ESP_OverSea_Google:
        case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
        case ENUM_SDK_PLATFORM.ESP_Arab_Google:
        case ENUM_SDK_PLATFORM.ESP_ME_IOS:
        case ENUM_SDK_PLATFORM.ESP_ME_Google:
        case ENUM_SDK_PLATFORM.ESP_OverSea_SamSung:
        case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
        case ENUM_SDK_PLATFORM.ESP_TuErQi_Google:
        case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
        case ENUM_SDK_PLATFORM.ESP_Russia_Android:
        case ENUM_SDK_PLATFORM.ESP_JP_iOS:
        case ENUM_SDK_PLATFORM.ESP_JP_Android:
                // With UID_LOGIN set, overseas platforms use the debug username root instead of
                // their SDK.
                if (Constants.UID_LOGIN)
                {
                    InitDebugRoot();
                }
                else
                {
                    InitOverSeaSDKRoot();
                }
               
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei:
                InitOverSeaHuaWeiRoot();
                break;
        default:
			// Platforms not listed fall through to the Milera SDK only when the version says it
			// applies. Otherwise no login root is shown at all.
			if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
			{
				InitMileRaSDKRoot();
			}
			break;
		}
	}
	/// <summary>
	/// Debug root: a plain username field whose text feeds m_userName for LoginHandle's ESP_Debug
	/// case, which sends the name and password straight in the PlayerLogin event.
	/// </summary>
	void InitDebugRoot()
	{
		m_currentRootTrans = GetTrans("DebugRoot");
		SetActive(m_currentRootTrans,true);

		// Copied even when empty, so a fresh install starts with an empty m_userName rather than
		// stale text.
		m_userName = GameRoot.GetGameSystem<CNetSys>().m_stClientData.name;
		if (!string.IsNullOrEmpty(GameRoot.GetGameSystem<CNetSys>().m_stClientData.name))
		{
			//如果账号可读，默认自动填充输入框
			SetInputStartLabel(GetTrans(m_currentRootTrans, "UserName"), GameRoot.GetGameSystem<CNetSys>().m_stClientData.name);
		}

		// Listens on the UserName node found from the window root, not from DebugRoot; every edit
		// overwrites m_userName.
		AddInputChangeDelegate(GetTrans("UserName"), delegate(string str)
		{
			m_userName = str;
		});
	}
	/// <summary>
	/// Shows the MSDK root. Unless the player was forced out, it starts MSDK auto login behind the
	/// wait bar, guarded by the 10 second timeout.
	/// </summary>
	void InitMSDKRoot()
	{
		m_currentRootTrans = GetTrans("MSDKRoot");
		SetActive(m_currentRootTrans, true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			MSDKSys.AutoLogin();
			CheckMSDKLoginTimeOut();
		}
	}
	/// <summary>
	/// Setup runs in a coroutine because it must wait for the LantaVex SDK state to be ready.
	/// </summary>
	void Init3737Root()
	{
		StartCoroutine(CheckInit3737Root());
	}
	/// <summary>
	/// Shows the Milera root. Without a forced logout it schedules login; with one it reacts to the
	/// SDK's switch or logout flags.
	/// </summary>
	void InitMileRaSDKRoot()
	{
		m_currentRootTrans = GetTrans("Milera");
		SetActive(m_currentRootTrans, true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			// The Milera login is started from a coroutine 0.1 seconds later, not within this
			// call.
			StartCoroutine(InitMileRaSDKCor());
		}
		else
		{
			// A switch-login flag raises PlayerLogin with empty credentials and clears the flag,
			// so the event fires once per switch.
			if(MileRaSDKSys.isSwitchLogin)
			{
				Debug.Log("RASTARSDK isSwitchLogin");
				MileRaSDKSys.isSwitchLogin = false;
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, "", "");
			}
			else if(MileRaSDKSys.isInnerLogout)
			{
				Debug.Log("RASTARSDK isInnerLogout");
				// An inner logout only clears its flag and leaves the root waiting for a click.
				MileRaSDKSys.isInnerLogout = false;
			}
		}
	}

	IEnumerator InitMileRaSDKCor()
	{
		yield return new WaitForSeconds(0.1f);
		MileRaSDKSys.Login();
		Debug.Log("RASTARSDK forceout false");
	}

	/// <summary>
	/// Polls roughly every frame until LantaVexSDKSys.m_stateGet is true, then builds the root with
	/// the guest panel showing and the login and certification panels hidden.
	/// </summary>
	IEnumerator CheckInit3737Root()
	{
		while (!LantaVexSDKSys.m_stateGet)
		{
			yield return new WaitForSeconds(Time.deltaTime);
		}

		m_currentRootTrans = GetTrans("3737SdkRoot");

		var loginTrans = GetTrans(m_currentRootTrans, "Login");
		var loginGuestTrans = GetTrans(m_currentRootTrans, "GuestLogin");
		var shimingrenzhenTrans = GetTrans(m_currentRootTrans, "shimingrenzhen");
		SetActive(m_currentRootTrans, true);
		SetActive(loginTrans, false);
		SetActive(loginGuestTrans, true);
		SetActive(shimingrenzhenTrans, false);

		// Loads the SDK's stored data before the saved name and password are read from CNetSys.
		LantaVexSDKSys.LoadLocalData();
		
		m_userName = GameRoot.GetGameSystem<CNetSys>().m_stClientData.name;
		m_password = GameRoot.GetGameSystem<CNetSys>().m_stClientData.password;
		// Auto login needs both a stored name and a stored password; if either is empty, the guest
		// panel stays up.
		if (!string.IsNullOrEmpty(m_userName)&&!string.IsNullOrEmpty(m_password))
		{
			//如果账号可读，默认自动填充输入框
			SetInputStartLabel(GetTrans(m_currentRootTrans, "UserName"), m_userName);
			SetInputStartLabel(GetTrans(m_currentRootTrans, "PassWord"), m_password);
			// After a forced logout the fields are still filled, but the player must press login.
			if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
			{
				SetActive(loginGuestTrans, false);
				SetActive(loginTrans, true);
				SetActive(shimingrenzhenTrans, false);
				// The login starts before the input listeners below are attached, using the values
				// just read from CNetSys.
				LoginHandle();

			}
		}
		//账号输入
		AddInputChangeDelegate(GetTrans(m_currentRootTrans, "UserName"), delegate(string str) { m_userName = str; });
		//密码输入
		AddInputChangeDelegate(GetTrans(m_currentRootTrans, "PassWord"), delegate(string str) { m_password = str; });
	}

	/// <summary>
	/// Works on whichever root m_currentRootTrans last pointed at. That root must contain Login,
	/// GuestLogin and shimingrenzhen children for all three panels to switch.
	/// </summary>
	void HandleAutoLoginFail()
	{
		var loginTrans = GetTrans(m_currentRootTrans, "Login");
		var loginGuestTrans = GetTrans(m_currentRootTrans, "GuestLogin");
		var shimingrenzhenTrans = GetTrans(m_currentRootTrans, "shimingrenzhen");
		SetActive(m_currentRootTrans, true);
		SetActive(loginTrans, true);
		SetActive(loginGuestTrans, false);
		SetActive(shimingrenzhenTrans, false);
	}

	/// <summary>
	/// Shared pattern for the single-SDK roots below: record and show the root, then, unless the
	/// player was forced out, show the wait window and call that SDK's login. After a forced logout
	/// the root stays idle until the player clicks login.
	/// </summary>
	void InitLJSDKRoot()
	{
		m_currentRootTrans = GetTrans("LJRoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			// The empty string is passed as-is to the LJ login, here and in LoginHandle.
			LJSDKSys.LJLogin("");
		}
	}
	void InitUCSDKRoot()
	{
		m_currentRootTrans = GetTrans("UCRoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			UCSDKSys.UCLogin();
		}
	}
	void InitBDSDKRoot()
	{
		m_currentRootTrans=GetTrans("BDRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			BDSDKSys.BDLogin();
		}
	}
	void InitMiSDKRoot()
	{
		m_currentRootTrans=GetTrans("MiRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			MiSDKSys.MiLogin();
		}
	}
	void InitOppoSDKRoot()
	{
		m_currentRootTrans=GetTrans("OPPORoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			OppoSDKSys.oppoLogin();
		}
	}
	void InitVivoSDKRoot()
	{
		m_currentRootTrans=GetTrans("VIVORoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			vivoSDKSys.vivoLogin();
		}
	}
	void InitlenovoSDKRoot()
	{
		m_currentRootTrans=GetTrans("lenovoRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			lenovoSDKSys.lenovoLogin();
		}
	}
	void InithuaweiSDKRoot()
	{
		m_currentRootTrans=GetTrans("huaweiRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			huaweiSDKSys.huaweiLogin();
		}
	}
	void InitsogouSDKRoot()
	{
		m_currentRootTrans=GetTrans("sogouRoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			sogouSDKSys.sogouLogin();
		}
	}
	void Initqihoo360SDKRooot()
	{
		m_currentRootTrans=GetTrans("qihoo360Root");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			Qihoo360SDKSys.Login360();
		}
	}
	void InitjinliSDKRoot()
	{
		m_currentRootTrans=GetTrans("jinliRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			jinliSDKSys.jinliLogin();
		}
	}
	void InitmzwSDKRoot()
	{
		m_currentRootTrans=GetTrans("mzwRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			mzwSDKSys.mzwLogin();
		}
	}
	void InityyhSDKRoot()
	{
		m_currentRootTrans=GetTrans("yyhRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			yyhSDKSys.yyhLogin();
		}
	}
	void InitppsSDKRoot()
	{
		m_currentRootTrans=GetTrans("ppsRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			ppsSDKSys.ppsLogin();
		}
	}
	void InithtcSDKRoot()
	{
		m_currentRootTrans=GetTrans("htcRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			HTCSDKSys.HTCLogin();
			
		}

	}
	void InitkugouSDKRoot()
	{
		m_currentRootTrans=GetTrans("kugouRoot");
		SetActive(m_currentRootTrans,true);

		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			kugouSDKSys.kugouLogin();
		}
	}
	void InitcoolpadSDKRoot()
	{
		m_currentRootTrans=GetTrans("coolpadRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			coolpadSDKSys.CoolPadLogin();
		}
	}
	void Initm4399SDKRoot()
	{
		m_currentRootTrans=GetTrans("m4399Root");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			m4399SDKSys.m4399Login();
		}

	}
	void InityoukuSDKRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			youkuSDKSys.youkuLogin();   
		}

	}
	void InityouaiSDKRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			youaiSDKSys.Login();
		}
	}
	void InitUMCSDKRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			UMCSDKSys.Login();
		}
	}
	void InitYiJieSDKRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			YiJieSDKSys.Login();
		}
	}
	void InitMiLiSDKRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			MiLiSDKSys.Login();
		}
	}
	void InitPapaPayRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			papaSDKSys.papaLogin();
		}
	}
	void InitLitianRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			litianSDKSys.litianLogin();
		}
	}
	void Initza57KRoot()
	{
		m_currentRootTrans=GetTrans("youkuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			za57KSDKSys.showLogin();
		}
	}
	void InitWdjSDKRoot()
	{
		m_currentRootTrans=GetTrans("wdjRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			wdjSDKsys.wdjLogin();
		}
	}
	/// <summary>
	/// Same pattern, except a forced logout also calls CSDKData.SDKLogout.
	/// </summary>
	void InitanzhiSDKRoot()
	{
		m_currentRootTrans=GetTrans("anzhiRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			anzhiSDKSys.anzhiLogin();
		}
		else
		{
			CSDKData.SDKLogout();
		}
		
	}
	void InitmeizuSDKRoot()
	{
		m_currentRootTrans=GetTrans("meizuRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			meizuSDKsys.meizuLogin();
		}
	}
	void InitdangleSDKRoot()
	{
		m_currentRootTrans=GetTrans("dangleRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			dangleSDKSys.dangleLogin();
		}
	}
	void InitdianxinSDKRoot()
	{
		m_currentRootTrans=GetTrans("dianxinRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			dianxinSDKSys.dianxinLogin();
		}
	}
	void InitsinaSDKRoot()
	{
		m_currentRootTrans=GetTrans("xinlangRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			xinlangSDKSys.sinaLogin();
		}
	}
	void InitpptvSDKRoot()
	{
		m_currentRootTrans=GetTrans("pptvRoot");
		SetActive(m_currentRootTrans,true);
		if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
			pptvSDKSys.pptvLogin();
		}
	}
	/// <summary>
	/// Sets no root and shows nothing. It starts the ll login whether or not the player was forced
	/// out.
	/// </summary>
	void InitllSDKRoot()
	{
		llSDKSys.llLogin();
	}
    /// <summary>
    /// Without a forced logout this starts by initializing the p1767 SDK. After a forced logout it
    /// switches account only when one of the two platform checks matches.
    /// </summary>
    void InitP1767SDKRoot()
    {
        m_currentRootTrans = GetTrans("p1767Root");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
            p1767SDKSys.InitSDK();
        }
        else
        {
            // One check reads GetCurrentSdkPlatform and the other GetClientCurSdkPlatform, so the
            // ios case depends on the client-side platform value.
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767 || TortadorVersion.Instance.GetClientCurSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
            {
                p1767SDKSys.SwitchAccount();
            }
        }
    }
    void InitVTCSDKRoot()
    {
        m_currentRootTrans = GetTrans("miralioRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
            VTCSDKSys.MIRALIOLogin();
        }
    }
    void InitKoreanSDKRoot()
    {
        m_currentRootTrans = GetTrans("KoreanRoot");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
            KoreanSDKSys.LaohuLogin();
        }
    }

    /// <summary>
    /// Picks the GV root by language: LangEnum.ZN uses GVRootZN and every other language uses
    /// GVRoot.
    /// </summary>
    void RefreshGVRoot()
    {
        LangEnum curLang = MultilingualSys.Instance.GetLang();
        if (curLang == LangEnum.ZN)
        {
            m_currentRootTrans = GetTrans("GVRootZN");
        }
        else
        {
            m_currentRootTrans = GetTrans("GVRoot");
        }
    }

    /// <summary>
    /// SMT root setup. It shows the logo even where InitWindow hid it, and delays the SDK call by a
    /// timer.
    /// </summary>
    void InitSMTGVSDKRoot()
    {
        RefreshGVRoot();
        SetActive(m_currentRootTrans, true);
        SetActive(GetTrans("logo"), true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            // Without a forced logout: after 0.5 seconds, log in if the resource update succeeded,
            // otherwise hide the wait window and show the quit-only update error.
            canClick = false;
            TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
            {
                canClick = true;
                if (UpdateSys.m_isUpdateSuc)
                {
                    SMT_GVSDKSys.GVLogin();
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                    ShowSMTGVUpdateError();
                }
            }, 0.5f);
        }
        else
        {
            canClick = false;
            // After a forced logout the delay is 0.1 seconds, or 0.5 on Android. After it, switch
            // login runs only for SMT or EU/AM builds.
            float timeL = 0.1f;
            if(Application.platform == RuntimePlatform.Android)
            {
                timeL = 0.5f;
            }
            TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
            {
                canClick = true;
                if(LocalSys.Instance.IsSMT() || LocalSys.Instance.Is_OverSea_EU_AM())
                {
                    SMT_GVSDKSys.GVSwitchLogin();
                }
            }, timeL);
        }
        SetActive(GetTrans("testLoginRoot"), false);
    }

    /// <summary>
    /// Overseas root. Auto login needs both no forced logout and AUTO_LOGIN; otherwise the manual
    /// account buttons show.
    /// </summary>
    void InitOverSeaSDKRoot()
    {
        m_currentRootTrans = GetTrans("GVRoot");
        UnityEngine.Transform accLoginBtn = GetTrans("AccLoginBtn");
        SetActive(m_currentRootTrans, true);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut&& Constants.AUTO_LOGIN)
        {
            StartCoroutine(OverSeaLoginCor());
            SetActive(accLoginBtn, false);

		}
        else
        {
            SetActive(accLoginBtn, true);
            // The GALogin button is shown when CheckIS_OverSea_IOS passes and GOLogin otherwise;
            // both route through HandleWidgetClick.
            if (TortadorVersion.Instance.CheckIS_OverSea_IOS())
            {
                SetActive(GetTrans(accLoginBtn, "GALogin"), true);
                SetActive(GetTrans(accLoginBtn, "GOLogin"), false);
            }
            else
            {
                SetActive(GetTrans(accLoginBtn, "GALogin"), false);
                SetActive(GetTrans(accLoginBtn, "GOLogin"), true);
            }
        }
        SetActive(GetTrans("testLoginRoot"), false);
        // Called with 0 every time this root is set up.
        GoogleHandler.EnablePurchaseLog(0);

    }

    /// <summary>
    /// The error text, from entry 500005, is prefixed with a color tag. Its only callback quits the
    /// application, so a failed update ends the session.
    /// </summary>
    void ShowSMTGVUpdateError()
    {
        HandleErrorWindow.m_contentStr = "[ffe1ad]" + TextData.GetText(500005);
        HandleErrorWindow.CallBack okCallBack = delegate (object p1, object p2)
        {
            Application.Quit();
        };
        HandleErrorWindow.m_okCallBack = okCallBack;
        // The error window is opened with the argument 109.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 109, "");
    }


    /// <summary>
    /// Waits for two gates in order: the game state must be LoginState, and then the static
    /// EnableLogin must be true. Only then does it show the wait window and start overseas auto
    /// login.
    /// </summary>
    IEnumerator OverSeaLoginCor()
    {
        while (GameRoot.Instance.GetCurStateType() != EGameStateType.LoginState)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        while (!LoginWindow.EnableLogin)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
        OverSeaSDKSys.Instance.AutoLogin();
    }

    /// <summary>
    /// Huawei overseas uses the shared GVRoot with the manual buttons hidden. Without a forced
    /// logout it logs in at once.
    /// </summary>
    void InitOverSeaHuaWeiRoot()
    {
        m_currentRootTrans = GetTrans("GVRoot");
        SetActive(m_currentRootTrans, true);
        SetActive(GetTrans("AccLoginBtn"), false);
        if (!GameRoot.GetGameSystem<CNetSys>().m_isForceOut)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
            HuaweiOverSeaSDKSys.Instance.Login();
        }
    }

    /// <summary>
    /// Downloads the login notice for this platform and stores its text in CAccMgr. It fills
    /// notice_text and shows one title label, chosen by platform.
    /// </summary>
    IEnumerator StartRequestNotice()
	{
		// The platform's enum value becomes the file name; for example, value 5 requests
		// NOTICE_URL + "loginNotice/5.html".
		string url = Constants.NOTICE_URL + "loginNotice/" + (int)TortadorVersion.Instance.GetCurrentSdkPlatform() + ".html";
		WWW www = new WWW(url);
		var lbl = GetTrans("normalNoticeTitle");
		var lblFor3737 = GetTrans("noticeTitle");
		// Both title labels are hidden before the download, so a failed request leaves neither
		// showing.
		SetActive(lblFor3737, false);
		SetActive(lbl, false);
		// Polls the request roughly every frame; no timeout is applied, so a stalled request keeps
		// this coroutine alive.
		while (!www.isDone)
		{
			yield return new WaitForSeconds(Time.deltaTime);
		}
        if (string.IsNullOrEmpty(www.error))
        {
            CAccMgr.Instance.m_strPublicNotice = www.text;
            SetLabel(GetTrans("notice_text"), www.text);
            switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_LantaVex:
                case ENUM_SDK_PLATFORM.ESP_IPAY:
                case ENUM_SDK_PLATFORM.ESP_kaopu:
                case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
                case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
                case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
                    SetActive(lblFor3737, true);
                    // The LantaVex family shows only the language-specific part of the notice,
                    // taken by GetLangContent.
                    string strLang = MultilingualSys.GetLangContent(www.text);
                    SetLabelSelfActive(lblFor3737, strLang);
                    break;
                default:
                    SetActive(lbl, true);
                    // Other platforms use the plain title label; SMT builds also filter by
                    // language, and the rest show the raw text.
                    if (LocalSys.Instance.IsSMT())
                    {
                        string strSmtLang = MultilingualSys.GetLangContent(www.text);
                        SetLabelSelfActive(lbl, strSmtLang);
                    }
                    else
                    {
                        SetLabelSelfActive(lbl, www.text);
                    }
                    break;
            }
        }
        // Disposed whether or not the request failed.
        www.Dispose();
	}
	/// <summary>
	/// Routes every click by GameObject name. Clicks rejected by CheckBtnCanClick never reach the
	/// base handler or the switch.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string gbName = gb.name;
		switch (gbName)
		{

			case "loginBtn":
				LoginHandle();
				break;
			case "btnQQ":
				LoginByQQ();
				break;
			case "btnWecat":
				LoginByWeCat();
				break;
			case "registerAccount":
				HandleRegister();
				break;
			case "GuestLogin":
				HandleGuestLogin();
				break;
			case "PlayLogin":
				HandlePlayLogin();
				break;
			case "CerficationBtn":
				HandleCerficationBtn();
				break;
			case "closebtn":
				HandleCloseLogin();
				break;
			case "logo":
				HandlePressLog();
				break;
			case "accListBtn":
				m_showAccList = !m_showAccList;
				HandleShowAccList();
				break;
			case "switchLang":
				MultilingualSys.Instance.ShowSelectLangWindow(0);
				break;
            case "Facebook":
            case "FBLogin":
                OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.Facebook);
                break;
            case "GameCenter":
            case "GALogin":
                // GALogin or GameCenter uses GameCenter on an iPhone player and falls back to
                // Google on every other platform.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.GameCenter);
                }
                else
                {
                    OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.Google);
                }
                break;
            case "GOLogin":
                OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.Google);
                break;
            case "DevLogin":
                OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.DevID);
                break;
            case "VKLogin":
                OverSeaSDKSys.Instance.PlayerLogin(OverSeaLoginType.VK);
                break;

        }
		// Saved-account items are named prefix plus index, so the index is parsed from the suffix.
		// For example, "accNameItem12" gives Substring(11, 2), which is "12", so index 12. The
		// suffix must be all digits or int.Parse throws.
		if (gbName.Contains(m_accItemName))
		{
			int index = int.Parse(gbName.Substring(m_accItemName.Length, gbName.Length - m_accItemName.Length));
			HandleSelectAccRecord(index);
		}
	}
	/// <summary>
	/// Hidden debug dump: the 20th tap on the logo writes build flags, addresses, versions and the
	/// signature MD5 to the on-screen log. Because the test is == 20, later taps add nothing until
	/// InitWindow resets the count.
	/// </summary>
	void HandlePressLog()
	{
		pressNum += 1;
		if (pressNum == 20)
		{
			TortaDorWindowMgr.Instance.Log("本程序为" + (Constants.RELEASE ? "发布版本" : "测试版本"));
			TortaDorWindowMgr.Instance.Log("本程序为" + (Constants.WITH_RELEASE_EXP ? "正式环境" : "沙盒环境"));
			TortaDorWindowMgr.Instance.Log("DataEyeID=" + Constants.DATAEYE_ID);
			TortaDorWindowMgr.Instance.Log("更新地址=" + Constants.UPDATE_URL);
            TortaDorWindowMgr.Instance.Log("CND更新地址=" + Constants.M_CDN_URL);
			TortaDorWindowMgr.Instance.Log("AppName: " + TortadorVersion.Instance.GetAppNameEnum().ToString());

            // Server address lines are written only in release builds. Pre-publish picks iOS or
            // Android constants, and ESP_MSDK_byzhan uses the test server constants.
            if (Constants.RELEASE)
            {
                if (TortadorVersion.Instance.m_isPrePublish)
                {
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.PRE_IOS_SVR_DOMAIN);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.PRE_IOS_SVR_IP);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.PRE_ANDROID_SVR_DOMAIN);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.PRE_ANDROID_SVR_IP);
                    }
                }
                else
                {
                    if(TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan)
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.TEST_SVR_DOMAIN_NAME);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.TEST_SVR_DOMAIN_IP);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.Log("服务器域名=" + Constants.SVR_DOMAIN_NAME);
                        TortaDorWindowMgr.Instance.Log("服务器IP=" + Constants.SVR_IP);
                    }
                }
            }
			TortaDorWindowMgr.Instance.Log("程序版本号=" + Constants.APP_VERSION);
			TortaDorWindowMgr.Instance.Log("资源版本号=" + Constants.RESS_VERSION);
			TortaDorWindowMgr.Instance.Log("签名MD5 = " + MiralioSys.Instance.MD5);
		}
	}

	//点击账号选择按钮，头部弹出item列表。
	void HandleShowAccList()
	{
		// The old_username panel is looked up under the current root, so this only works on roots
		// that contain the account list.
		var bk = this.GetTrans(m_currentRootTrans, "old_username");
		var bkTweenScale = bk.GetComponent<TweenScale>();
		// The tween is disabled so the panel's visibility follows m_showAccList at once.
		bkTweenScale.enabled = false;
		SetActive(bk, m_showAccList);
		// The bottom and left arrow nodes mirror the open state: bottom shows when the list is
		// open and left when it is closed.
		SetActive(GetTrans(GetTrans("accListBtn"), "bottom"), bk.gameObject.activeSelf);
		SetActive(GetTrans(GetTrans("accListBtn"), "left"), !bk.gameObject.activeSelf);

		if (bk.gameObject.activeSelf)
		{
			if (m_accScr == null)
			{
				m_accScr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("accListScroll").gameObject);
				// The item template is loaded as RT_UIItem with the same name as the item prefix,
				// using the RST_Never storage type.
				GameObject temp = ResourceMgr.InitAsset(RessType.RT_UIItem, m_accItemName, RessStorgeType.RST_Never) as GameObject;
				m_accScr.Init(GetTrans("accListScroll"), temp, null, null, null, m_vecDelt, new Vector2(1, 3), LimitScrollViewDirection.SVD_Vertical);
				m_accScr.SetInitItemCall(delegate(Transform trans, int index)
				{
				// Each row is named with the prefix and its index, which HandleWidgetClick parses
				// back into a record index.
				trans.name = "accNameItem" + index;
				SetLabel(GetTrans(trans, "label"), CNetSys.m_stLoginRecordList.accList[index].name);
			});
			}

			// The item count is reset from the record list on every open, so records added since
			// the last open appear.
			m_accScr.InitItemCount(CNetSys.m_stLoginRecordList.accList.Count, true);
		}
	}
	//点击记录item。
	void HandleSelectAccRecord(int index)
	{
		CDebug.LogError("on selectName item");
		// Replaces the CNetSys client data with a CloneClientData result for the record. This
		// keeps the typed fields equal to the client data, so LoginHandle then uses the record's
		// guest flag.
		CNetSys.Instance.m_stClientData = CNetSys.CloneClientData(CNetSys.m_stLoginRecordList.accList[index]);
		m_userName = CNetSys.Instance.m_stClientData.name;
		m_password = CNetSys.Instance.m_stClientData.password;
		SetInputStartLabel(GetTrans(m_currentRootTrans, "UserName"), m_userName);
		SetInputStartLabel(GetTrans(m_currentRootTrans, "PassWord"), m_password);
		m_showAccList = false;
		HandleShowAccList();
	}

	#region 长连
	/// <summary>
	/// Common login entry for the login button and 3737 auto login. It shows the wait window, calls
	/// the platform's SDK login or account switch, and then clears the forced-logout flag.
	/// </summary>
	void LoginHandle()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
		bool isForce = GameRoot.GetGameSystem<CNetSys>().m_isForceOut;
		bool isGuest = false;
		// The stored guest flag is used only when the typed name and password both equal the
		// stored client data; any edit makes the login a non-guest one.
		if (m_userName == GameRoot.GetGameSystem<CNetSys>().m_stClientData.name && m_password == GameRoot.GetGameSystem<CNetSys>().m_stClientData.password)
		{
			isGuest = GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin;
		}
		switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
		{
			//********************官方包
			case ENUM_SDK_PLATFORM.ESP_Debug:
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, m_userName, m_password);
				break;
			case ENUM_SDK_PLATFORM.ESP_LantaVex:
			case ENUM_SDK_PLATFORM.ESP_IPAY:
			case ENUM_SDK_PLATFORM.ESP_kaopu:
			case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
			case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
			case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
			case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
				LantaVexSDKSys.Login(m_userName, m_password, isGuest, true);
				break;
			case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
				LantaVexSDKSys.Login(m_userName, m_password, isGuest, true);
				break;
			case ENUM_SDK_PLATFORM.ESP_LJ:
				LJSDKSys.LJLogin("");
				break;
			case ENUM_SDK_PLATFORM.ESP_UC:
				UCSDKSys.UCLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_BD:
				BDSDKSys.BDLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_MI:
				MiSDKSys.MiLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_OPPO:
				OppoSDKSys.oppoLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_vivo:
				vivoSDKSys.vivoLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_lenovo:
				lenovoSDKSys.lenovoLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_huawei:
				huaweiSDKSys.huaweiLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_sogou:
				// For sogou, jinli, pps and htc, a forced logout switches account instead of
				// logging in again.
				if (isForce)
				{
					sogouSDKSys.sogouSwitchAccount();
				}
				else
					sogouSDKSys.sogouLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_qihoo360:
				Qihoo360SDKSys.Login360();
				break;
			case ENUM_SDK_PLATFORM.ESP_jinli:
				if (isForce)
				{
					jinliSDKSys.jinliSwitchAccount();
				}
				else
					jinliSDKSys.jinliLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_mzw:
				mzwSDKSys.mzwLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_yyh:
				yyhSDKSys.yyhLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_pps:
				if (isForce)
				{
					ppsSDKSys.ppsSwitchAccount();
				}
				else
					ppsSDKSys.ppsLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_htc:
				if (isForce)
				{
					HTCSDKSys.HTCSwitchAccount();
				}
				else
					HTCSDKSys.HTCLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_kugou:
				kugouSDKSys.kugouLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_coolpad:
				coolpadSDKSys.CoolPadLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_m4399:
				m4399SDKSys.m4399Login();
				break;
			case ENUM_SDK_PLATFORM.ESP_youku:
				youkuSDKSys.youkuLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_YouAi:
			case ENUM_SDK_PLATFORM.ESP_YouAi_NEW:
				youaiSDKSys.Login();
				break;
			case ENUM_SDK_PLATFORM.ESP_UMC_SDK:
				UMCSDKSys.Login();
				break;
			case ENUM_SDK_PLATFORM.ESP_YiJie_Android:
			case ENUM_SDK_PLATFORM.ESP_YiJie_iOS:
				YiJieSDKSys.Login();
				break;
			case ENUM_SDK_PLATFORM.ESP_MiLi_iOS:
				MiLiSDKSys.Login();
				break;
			case ENUM_SDK_PLATFORM.ESP_papaPay:
				papaSDKSys.papaLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_litian:
				litianSDKSys.litianLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_za57k:
				za57KSDKSys.showLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_wdj:
				wdjSDKsys.wdjLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_anzhi:
				anzhiSDKSys.anzhiLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_meizu:
				meizuSDKsys.meizuLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_dangle:
				dangleSDKSys.dangleLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_dianxin:
				dianxinSDKSys.dianxinLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_xinlang:
				xinlangSDKSys.sinaLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_pptv:
				pptvSDKSys.pptvLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_llSDK:
				llSDKSys.llLogin();
				break;
			case ENUM_SDK_PLATFORM.ESP_p1767:
			case ENUM_SDK_PLATFORM.ESP_p1767ios:
			case ENUM_SDK_PLATFORM.ESP_p1767_mc:
                p1767SDKSys.InitSDK();
                break;
            case ENUM_SDK_PLATFORM.ESP_MIRALIO_android:
            case ENUM_SDK_PLATFORM.ESP_MIRALIO_ios:
                VTCSDKSys.MIRALIOLogin();
                break;
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
                // For Korean builds, a forced logout calls LaohuLogout rather than a login.
                if (isForce)
                {
                    KoreanSDKSys.LaohuLogout();
                }
                else
                {
                    KoreanSDKSys.LaohuLogin();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP:
            case ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS:
                // SMT login is delayed 0.3 seconds after a successful update. A failed update
                // shows the quit-only error.
                if (UpdateSys.m_isUpdateSuc)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        SMT_GVSDKSys.GVLogin();
                    }, 0.3f);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                    ShowSMTGVUpdateError();
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
            case ENUM_SDK_PLATFORM.ESP_OverSea_Google:
            case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
            case ENUM_SDK_PLATFORM.ESP_Arab_Google:
            case ENUM_SDK_PLATFORM.ESP_ME_IOS:
            case ENUM_SDK_PLATFORM.ESP_ME_Google:
            case ENUM_SDK_PLATFORM.ESP_OverSea_SamSung:
            case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
            case ENUM_SDK_PLATFORM.ESP_TuErQi_Google:
            case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
            case ENUM_SDK_PLATFORM.ESP_Russia_Android:
            case ENUM_SDK_PLATFORM.ESP_JP_iOS:
            case ENUM_SDK_PLATFORM.ESP_JP_Android:
                // On Android with a failed update this returns early, so m_isForceOut is not
                // cleared on this path.
                if (UpdateSys.m_isUpdateSuc == false && Application.platform == RuntimePlatform.Android)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                    ShowSMTGVUpdateError();
                    return;
                }
                else
                {
                    if (Constants.UID_LOGIN)
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, m_userName, m_password);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
                        OverSeaSDKSys.Instance.AutoLogin();
                    }
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei:
                HuaweiOverSeaSDKSys.Instance.Login();
                break;
            default:
				if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
				{
					MileRaSDKSys.Login();
				}
				break;
		}
		// Cleared after every case except the early return above, so later root setups treat the
		// player as no longer forced out.
		GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
	}
	/// <summary>
	/// QQ and WeCat buttons use MSDK directly, clear the forced-logout flag and start the 10 second
	/// wait-bar timeout.
	/// </summary>
	void LoginByQQ()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
		MSDKSys.LoginByQQ();
		GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
		CheckMSDKLoginTimeOut();
	}
	void LoginByWeCat()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
		MSDKSys.LoginByWecat();
		GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
		CheckMSDKLoginTimeOut();
	}
	/// <summary>
	/// The wait window is shown on every platform, but only the LantaVex family actually starts a
	/// guest login here.
	/// </summary>
	void HandleGuestLogin()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3, "");
		switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
		{
			case ENUM_SDK_PLATFORM.ESP_LantaVex:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_IPAY:
			case ENUM_SDK_PLATFORM.ESP_kaopu:
			case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
            case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
                LantaVexSDKSys.GuestLogin();
				break;
		}
	}

	/// <summary>
	/// PlayLogin and closebtn swap between the Login and GuestLogin panels of the current root;
	/// closing also collapses the account list.
	/// </summary>
	void HandlePlayLogin()
	{
		var loginTrans = GetTrans(m_currentRootTrans, "Login");
		var loginGuestTrans = GetTrans(m_currentRootTrans, "GuestLogin");

		SetActive(loginTrans, true);
		SetActive(loginGuestTrans, false);
	}

	void HandleCloseLogin()
	{
		var loginTrans = GetTrans(m_currentRootTrans, "Login");
		var loginGuestTrans = GetTrans(m_currentRootTrans, "GuestLogin");
		SetActive(loginTrans, false);
		SetActive(loginGuestTrans, true);
		m_showAccList = false;
		HandleShowAccList();
	}

	/// <summary>
	/// The account list is collapsed before the register window opens over this one.
	/// </summary>
	void HandleRegister()
	{
		m_showAccList = false;
		HandleShowAccList();
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.register_ui_window, RessType.RT_CommonWindow, true, 0);
	}
	#endregion
	/// <summary>
	/// Sends the popup's selected server name to CNetSys as the current server.
	/// </summary>
	public void onServerChange()
	{
		GameRoot.GetGameSystem<CNetSys>().setCurServer(m_uiList.value);
	}
	/// <summary>
	/// 返回桌面 
	/// </summary>
	public void HandleBackToGame()
	{
		// Does nothing while the window is closed, and only MSDK-family platforms hide the wait
		// bar.
		if (m_open)
		{
            ENUM_SDK_PLATFORM curSdkType = TortadorVersion.Instance.GetCurrentSdkPlatform();
            switch (curSdkType)
            {
                case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
                case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzcf:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dsfm:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzfml:
                case ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dzcs:
                case ENUM_SDK_PLATFORM.ESP_MSDK_qtzb:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dxt:
                case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
                case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                    //关掉等待条
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                    break;
            }
        }
	}

    #region  MSDK
    /// <summary>
    ///  开始检测
    /// </summary>
    void CheckMSDKLoginTimeOut()
    {
        // Clears the done flag before starting the timer. Each call starts its own 10 second
        // coroutine, and each checks the flag independently.
        CSDKData.m_MSDKLoginDone = false;
        StartCoroutine(CheckMSDKLoginTimeOutCoroutine());
    }
    IEnumerator CheckMSDKLoginTimeOutCoroutine()
    {
        // After 10 seconds, the wait bar is hidden unless CSDKData.m_MSDKLoginDone became true.
        yield return new WaitForSeconds(10f);
        if (!CSDKData.m_MSDKLoginDone)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
        }

    }
    #endregion

    /// <summary>
    /// Hides the wait window and leaves only the certification panel of the current root visible,
    /// then fills its texts.
    /// </summary>
    private void OpenCertificationWin()
    {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
		UnityEngine.Transform loginTrans = GetTrans(m_currentRootTrans, "Login");
        UnityEngine.Transform loginGuestTrans = GetTrans(m_currentRootTrans, "GuestLogin");
        UnityEngine.Transform shimingrenzhenTrans = GetTrans(m_currentRootTrans, "shimingrenzhen");
        SetActive(m_currentRootTrans, true);
        SetActive(loginTrans, false);
        SetActive(loginGuestTrans, false);
        SetActive(shimingrenzhenTrans, true);

        ShowText();
    }

    private void HandleCerficationBtn()
    {
        UnityEngine.Transform shimingrenzhenTrans = GetTrans(m_currentRootTrans, "shimingrenzhen");
        // Reads the text of the two labels by a fixed child path; if userNameRoot or passWordRoot
        // is missing, FindChild gives null and the label lookup throws.
        idName = shimingrenzhenTrans.FindChild("userNameRoot").FindChild("txt_name").GetComponent<UILabel>().text;
        idNum = shimingrenzhenTrans.FindChild("passWordRoot").FindChild("txt_pwd").GetComponent<UILabel>().text;
        LantaVexSDKSys.Certification(idName, idNum);
    }

	/// <summary>
	/// Looks up the certification nodes under the window-wide shimingrenzhen node rather than the
	/// current root, and fills them from text entries 193808 to 193813.
	/// </summary>
	private void ShowText()
	{
		UnityEngine.Transform title = GetTrans(GetTrans("shimingrenzhen"), "title");
		UnityEngine.Transform shuoming = GetTrans(GetTrans("shimingrenzhen"), "shuoming");
		UnityEngine.Transform shenheBtn = GetTrans(GetTrans("shimingrenzhen"), "txt_btn_title");
		UnityEngine.Transform shenfenzheng = GetTrans(GetTrans("shimingrenzhen"), "txt_name");
		UnityEngine.Transform mima = GetTrans(GetTrans("shimingrenzhen"), "txt_pwd");
		UnityEngine.Transform shaoshu = GetTrans(GetTrans("shimingrenzhen"), "shaoshumingzu");
		SetLabel(title, TextData.GetText(193808));
		SetLabel(shuoming, TextData.GetText(193809));
		SetLabel(shenheBtn, TextData.GetText(193810));
		SetLabel(shenfenzheng, TextData.GetText(193811));
		SetLabel(mima, TextData.GetText(193812));
		SetLabel(shaoshu, TextData.GetText(193813));
		// Stops every coroutine on this component, including the MSDK timeout check, the notice
		// download, the 3737 ready wait and the overseas login wait.
		StopAllCoroutines();
	}
}
