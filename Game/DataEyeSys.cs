/*
 * Translates game events into calls on the DC* analytics SDK (DCAgent, DCAccount, DCTask,
 * DCLevels, DCEvent, DCItem), and reports a one-time login funnel. Init registers EventSys
 * handlers that cast each event's payload and forward it to a private handler. Every reporting
 * path first checks CheckLegal, which turns reporting off on the Windows editor and player. The
 * handlers share state: m_uid is the account currently logged into the SDK, m_waitCompleteLvName
 * is the one level still open, and m_newGuideTaskWaitCompleteLs holds the guide tasks that are
 * still open. Funnel events are kept as EnumLoginEvt ints, stored per UID in PlayerPrefs and in a
 * server store. UpdateReportedEvtDataFromSvr must load that list before the queued
 * pre-registration events are sent.
 */
using UnityEngine;
using System.Collections.Generic;

using tortador;
using zenrelin;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Game system that any code can reach through the static Instance once Init has run. It holds the
/// open-level and open-task bookkeeping needed to pair each SDK begin call with its complete or
/// fail call.
/// </summary>
public class DataEyeSys : ISystem
{
    /// <summary>
    /// Completion signal for UpdateReportedEvtDataFromSvr, invoked after the reported list is
    /// loaded and the queued events are flushed.
    /// </summary>
    public delegate void CallBack();
    /// <summary>
    /// Level category sent as the second payload of LevelBegin. Values start at 1. GetLevelName
    /// only builds names for Fuben, Activity and Expedition, so ELT_Tower yields null and
    /// HandleLevelBegin ignores it.
    /// </summary>
    public enum EnumLevelType
    {
        ELT_Fuben = 1,
        ELT_Activity,
        ELT_Expedition,
        ELT_Tower
    }

    /// <summary>
    /// Reason for a failed level. Its enum name, produced by ToString, is the reason text passed to
    /// DCLevels.fail.
    /// </summary>
    public enum EnumLevelFailError
    { 
        ELTE_UnKnown = 0,   //未知错误
        ELTE_PlayerDie,     //玩家死亡
        ELTE_TimeOut,       //时间到
        ELTE_NPCDie,        //NPC死亡
        ELTE_ExitLv,        //退出游戏
        ELTE_ExitGame,      //登出游戏
    }

    /// <summary>
    /// Login funnel steps. The integer value of each step is what gets stored in the reported list,
    /// so reordering or inserting members changes the meaning of lists that are already saved.
    /// </summary>
    public enum EnumLoginEvt
    {
        ELE_GameStart,    //游戏开始可加载的时间
        ELE_Regist,       //新玩家第一次注册成功
        ELE_CutSceneLoading,       //开始加载剧情
        ELE_CutSceneMove,          //（点击）跑步
        ELE_CutSceneAttack,        //（点击）普通攻击
        ELE_CutSceneSkill1,        //（点击）技能1
        ELE_CutSceneAttCatapult,   //（点击）砍树木
        ELE_CutSceneDodge,         //（点击）闪避
        ELE_CutSceneDone,          //完成剧情（场景CUTSCENE）
        ELE_CreateCharactorLoading,//加载创建角色界面（场景CHARACTER_CREATE）
        ELE_CreateCharactor,       //完成角色创建
        ELE_MainCityLoading,       //加载主城（场景CITY）
    }


    /// <summary>
    /// Assigned only by the first Init call.
    /// </summary>
    public static DataEyeSys Instance;

    /// <summary>
    /// Channel sent to the SDK and copied into dataeye_ui.channel. InitDateEyes replaces it with
    /// the SDK platform name when CheckLegal passes.
    /// </summary>
    private string CHANEL_NAME = "App Store";

    // 屏蔽掉所有的按钮点击事件
    private bool m_needSendBtnClick = true;

    /// <summary>
    /// Guide task names in the form "ModuleID_ID" that have begun but not yet completed or failed.
    /// LoginOut fails every name still in this list.
    /// </summary>
    List<string> m_newGuideTaskWaitCompleteLs = new List<string>();
    // 防止在加载界面过程中中断掉
    string m_waitCompleteLvName;

    /// <summary>
    /// Zero means no account is logged into the SDK. AddLoginEvt chooses between before-login and
    /// duration events based on this value, and LoginIn skips the call when the UID has not
    /// changed.
    /// </summary>
    ulong m_uid; // 防止账户变动 导致的无法发送 uid
    bool m_hasInit = false;

    Dictionary<string, float> m_waitReportLoginEvtDic = new Dictionary<string, float>();

    /// <summary>
    /// Set by InitHasReportedEvtLs when PlayerPrefs has no saved list for this UID.
    /// UpdateReportedEvtDataFromSvr then reads the list from the server instead.
    /// </summary>
    bool m_needReqFromSvr = false;  // 是否需要向服务器请求 key-value
    /// <summary>
    /// Integer values of EnumLoginEvt already sent. ReportLoginEvt checks this list so that each
    /// step is reported once per account.
    /// </summary>
    List<int> m_hasReportedLoginEvtLs = new List<int>(); // 已经上报的事件
    /// <summary>
    /// GameStart and Regist are held here instead of being sent. ReportBeforeLoginEvt flushes them
    /// once the reported list has been loaded.
    /// </summary>
    List<EnumLoginEvt> m_beforeRegistLoginEvtLs = new List<EnumLoginEvt>(); // 角色未创建之前 需要收集的事件

    /// <summary>
    /// m_hasInit makes this run once, so handlers are never registered twice. The SDK is
    /// initialised before any handler exists, and the LoginReportEvt handler is added before
    /// GameStart is raised so that event has a listener.
    /// </summary>
    public override void Init()
    {
        if (m_hasInit)
        {
            return;
        }
        m_hasInit = true;
        Instance = this;

        InitDateEyes();

        // Each handler unboxes or casts its payload. A payload of the wrong type throws inside the
        // handler.
        EventSys.Instance.AddHander(EEventType.NewGuideTaskBegin, delegate(EEventType eventID, object p1, object p2)
                {
                    NewGuideTaskBegin((NewPlayerGuideModule)p1);
                });

        EventSys.Instance.AddHander(EEventType.NewGuideTaskComplete, delegate(EEventType eventID, object p1, object p2)
                {
                    NewGuideTaskComplete((NewPlayerGuideModule)p1);
                });

        EventSys.Instance.AddHander(EEventType.NewGuideTaskFail, delegate(EEventType eventID, object p1, object p2)
                {
                    // The second payload is an optional reason; NewGuideTaskFail uses it only if
                    // it is a string.
                    NewGuideTaskFail((ResGuideID)p1, p2);
                });

        EventSys.Instance.AddHander(EEventType.DataEyeTaskComplete, delegate(EEventType eventID, object p1, object p2)
                {
                    DataEyeTaskComplete((Task)p1);
                });

        EventSys.Instance.AddHander(EEventType.LevelBegin, delegate(EEventType eventID, object p1, object p2)
                {
                    // p1 must be a boxed int map id and p2 a boxed EnumLevelType.
                    HandleLevelBegin((int)p1, (EnumLevelType)p2);
                });

        EventSys.Instance.AddHander(EEventType.LevelComplete, delegate(EEventType eventID, object p1, object p2)
                {
                    HandleLevelComplete();
                });

        EventSys.Instance.AddHander(EEventType.LevelFail, delegate(EEventType eventID, object p1, object p2)
                {
                    HandleLevelFail((EnumLevelFailError)p1);
                });
        EventSys.Instance.AddHander(EEventType.LevelBuyResurrection, delegate(EEventType eventID, object p1, object p2)
                {
                    HandleBuyResurrection((string)p1);
                });

        EventSys.Instance.AddHander(EEventType.LoginReportEvt, delegate(EEventType eventID, object p1, object p2)
                {
                    ReportLoginEvt((EnumLoginEvt)p1);
                });
        // ReportLoginEvt queues GameStart in m_beforeRegistLoginEvtLs rather than sending it at
        // once.
        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, EnumLoginEvt.ELE_GameStart, null);

        EventSys.Instance.AddHander(EEventType.DataEyeLogin, delegate(EEventType eventId, object p1, object p2)
                {
                    LoginIn();
                });

        EventSys.Instance.AddHander(EEventType.DataEyeBtnClick, delegate(EEventType eventId, object p1, object p2)
                {
                    SendClickEvt((TortaDorWindowEnum)p1, (string)p2);
                });

        EventSys.Instance.AddHander(EEventType.DataEyeApplicationQuit, delegate(EEventType eventid, object p1, object p2)
                {
                    HandleAppQuit();
                });

        // The first real-time battle join is reported as a BattleWar join event.
        EventSys.Instance.AddHander(EEventType.RTBattle_FirstJoinGame, delegate(EEventType eventid, object o1, object o2)
               {
                   onEventjoin(DataEyeEvent_Join.DataEye_BattleWar);
               });
    }

    /// <summary>
    /// Clearing m_uid makes the next LoginIn log in again even for the same UID. m_hasInit is left
    /// set, so Init will not register the handlers a second time.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        m_uid = 0;
    }

    /// <summary>
    /// 由xgame 初始化
    /// </summary>
    public void InitDateEyes()
    {
        // The permission request runs before the SDK is configured.
        if (LocalSys.Instance.IfNeedReqPermission())
        {
            // android 6.0 独立权限申请处理
            CheckNeedReqPermission();
        }

        // The report mode and debug mode are set before initWithAppIdAndChannelId. CHANEL_NAME is
        // filled just before that call because the call takes it as an argument.
        if(CheckLegal())
        {
			// 设置统计上报的模式
			DCAgent.setReportMode(DCReportMode.DC_AFTER_LOGIN);
			// 设置是否打开调试模式,生产环境中请设置为false
			DCAgent.setDebugMode(true);
			// 无法获得设备uniqueid
			DCAgent.getUID();

            //获取渠道名称
            CHANEL_NAME = DataEyeStaticSys.GetSDKPlatformName();
            DCAgent.getInstance().initWithAppIdAndChannelId(Constants.DATAEYE_ID, CHANEL_NAME);
        }         
    }
    /// <summary>
    /// Calls a static method on the Android main activity through AndroidJavaClass. Any exception,
    /// such as the class being absent, is swallowed so that SDK setup continues.
    /// </summary>
    private void CheckNeedReqPermission()
    {
        Debug.LogError("Permission Dataeye");
        if(CheckLegal())
        {
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("co.velsavia.dynastyblades.MainActivity");
                Debug.LogError("Permission ReqLocationPermission");
                jc.CallStatic("ReqLocationPermission");
            }
            catch (System.Exception)
            {
            }
        }
    }

    //判断平台参数是否为指定渠道
    public bool isLantaVexChannel()
    {
        // Returns true only when both conditions hold: the platform is ESP_MSDK_DFWS or ESP_IPAY,
        // and the channel id is at least 2001. For example, ESP_IPAY with 2001 gives true, while
        // ESP_IPAY with 2000 gives false.
        ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        int channelId = TortadorVersion.Instance.GetLantaVexChannel();

        bool isChannelPlatform = (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS || sdkPlatform == ENUM_SDK_PLATFORM.ESP_IPAY);
        bool isChannelID = (channelId >= 2001);
        Debug.Log("isChannelID==" + isChannelID);
        if (isChannelPlatform)
        {
            if (isChannelID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns early when the SDK is already logged in with the current UID. Otherwise LoginOut
    /// first fails the previous account's open guide tasks and its open level, and then the new UID
    /// logs in with the current zone name.
    /// </summary>
    void LoginIn()
    {
        if (CheckLegal())
        {
            if (m_uid == GameRoot.GetGameSystem<CNetSys>().UID)
            {
                return;
            }
            LoginOut();
            m_uid = GameRoot.GetGameSystem<CNetSys>().UID;

            string zoneName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
            DCAccount.login(m_uid.ToString(), zoneName);
            SendUseMsg();
        }        
    }

    void HandleAppQuit()
    {
        if (CheckLegal())
        {
            DCAgent.onKillProcessOrExit();//当应用主动退出的时候需要调用此接口,主要会把数据缓存发送出去.
        }      
    }

    /// <summary>
    /// Builds a CSDataEyeInfoReq body and fills its user info through InitUserMsg.
    /// </summary>
    void SendUseMsg()
    {
        CSPackageBody send = new CSPackageBody();
        send.dataeyeinfoReq = new CSDataEyeInfoReq();
        send.dataeyeinfoReq.dataeye_ui = new dataeye_ui_Info();
        dataeye_ui_Info userInfo = send.dataeyeinfoReq.dataeye_ui;
        InitUserMsg(ref userInfo);
    }  

    /// <summary>
    /// dataeye_ui is filled in place. platform is 1 on iPhone and 2 on Android and is left
    /// untouched on other platforms. resolution is written as width*height, for example
    /// "1920*1080".
    /// </summary>
    public void InitUserMsg(ref dataeye_ui_Info dataeye_ui)
    {
        dataeye_ui.accountid = GameRoot.GetGameSystem<CNetSys>().UID.ToString();
        dataeye_ui.accounttype = 1; //固定值 此值不可改变

        dataeye_ui.mac = GetMac();
        dataeye_ui.imei = "88000310516212";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            dataeye_ui.platform = 1;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            dataeye_ui.platform = 2;
        }

        dataeye_ui.brand = SystemInfo.deviceModel;
        dataeye_ui.channel = CHANEL_NAME;
		dataeye_ui.country = "China";
		dataeye_ui.province = "Guangdong";
        dataeye_ui.operators = "Test";
        dataeye_ui.nettype = 1;//0:wifi, 1:4G, 2:3G, 3:2G,4:Unknow
        dataeye_ui.language = "Chinese";
        dataeye_ui.ip = "192.168.1.1";
        dataeye_ui.age = 20;
        dataeye_ui.gender = 1;
        dataeye_ui.gameregion = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
        dataeye_ui.resolution = Screen.width + "*" + Screen.height;
        dataeye_ui.osversion = SystemInfo.operatingSystem;
    }

    //获取IDFA
    public static string GetIDFA()
    {
        // On iOS this uses the native IDFA and also logs it to the server. On Android, overseas
        // Google or Samsung builds use the overseas SDK, and every other build falls back to
        // Unity's deviceUniqueIdentifier.
        string idfa = "";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            idfa = TortadorIAPLib._GetIDFA();
            Debug.Log("IOS IDFA=" + idfa);
            // GameRoot.Instance is checked first so the call can run before the game root exists.
            if (GameRoot.Instance != null && GameRoot.GetGameSystem<CNetSys>())
            {
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog("IOS IDFA=" + idfa);
            }
        }
        else
        {
            if (TortadorVersion.Instance.CheckIS_OverSea_Google()||
                TortadorVersion.Instance.GetCurrentSdkPlatform()==ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
            {
                idfa = OverSeaSDKSys.GetIDFAOverSeaAndroid();
            }
            else
            {
                idfa = SystemInfo.deviceUniqueIdentifier;
            }
        }

        return idfa;
    }
    public static void Send3737()
    {
        // The listed MSDK platforms return before any request is built.
        ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();

        if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_bayws ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_byz ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzcf ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dsfm ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzfml ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzcs ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_qtzb ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dxt ||
             sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_banyws 
            )
        {
            return;
        }

        if (CheckLegal())
        {
            string stringAtt = "http://un.huolug.com/news/get.game.gameopen.php?";
            string _utime, _gid, _uaid, _uwid, _uadid, _usite, _umacid, _uip, _string, _sign;

            // utime is the number of seconds since the Unix epoch in UTC, taken as a double. It
            // can carry a fraction, for example 12.5 seconds becomes "12.5".
            System.DateTime nowTime = System.DateTime.Now;
            System.TimeSpan ts = nowTime.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            double totalTime = ts.TotalSeconds;
            _utime = totalTime.ToString();//utime --Unix时间戳  测试自己生成用于签名的比对用		
            int gameid = TT3737SDKSys.Get3737GameID();
            _gid = gameid.ToString(); //3737提供的gameid，如果用户没有则留空
            int uaid = TT3737SDKSys.Get3737uaid();
            _uaid = uaid.ToString(); //安装设备归属账号系统--3737提供的唯一标识ID，如果用户没有则留空
            int uwid = TT3737SDKSys.Get3737uwid();
            _uwid = uwid.ToString(); //安装设备归属微信系统--3737提供的唯一标识ID，如果用户没有则留空
            _uadid = "0";//用户中心提供唯一标识ID，不是厂商提供，此ID将通过我们的登录接口告诉厂商，厂商自己存到安装设备上以备后用，如果没有，则留空
            _usite = "0";//站点ID，如果没有则留空或填写0
            _umacid = GetIDFA();//应用安装设备唯一标识，苹果则为IMEI+IDFA，安卓则IMEI+DeviceID
            _uip = "203.0.113.1";//Ip为应用安装设备登录IP,可请求本地接口获取	
            // The signature is the MD5 of the fields concatenated in exactly this order plus the
            // key. Changing the order, or changing the value of any field, changes the sign.
            _string = _utime + _gid + _uaid + _uwid + _uadid + _usite + _umacid + _uip + "<SIGN_KEY>";//签名字符串			
            _sign = TortaDorTools.GetMD5(_string);//MD5算法
            // The query repeats the same fields that were signed, so every value here must match
            // the one used in _string.
            string request = stringAtt + "&utime=" + _utime + "&gid=" + _gid + "&uaid=" + _uaid + "&uwid=" + _uwid + "&uadid=" + _uadid + "&usite=" + _usite + "&umacid=" + _umacid + "&uip=" + _uip + "&sign=" + _sign;

            // Constructing WWW starts the GET request. The object is not kept, so no response is
            // read here.
            WWW www = new WWW(request);
        }
    }
    private string GetMac()
    {
        return "00:00:00:00:00:00:00:00";
    }

    /// <summary>
    /// Acts only while an account is logged in (m_uid != 0). It fails every pending guide task with
    /// "ExitGame", clears the list, and fails the open level with ELTE_ExitGame. m_uid itself is
    /// not cleared here.
    /// </summary>
    public void LoginOut()
    {
        if (CheckLegal() && m_uid!=0)
        {
            DCAccount.logout();

            for (int i = 0; i < m_newGuideTaskWaitCompleteLs.Count;i++)
            {
                DCTask.fail(m_newGuideTaskWaitCompleteLs[i], "ExitGame");
            }
            m_newGuideTaskWaitCompleteLs.Clear();

            HandleLevelFail(EnumLevelFailError.ELTE_ExitGame);
        }
    }
    /// <summary>
    /// The task name joins module and id; for example, module 3 and id 12 give "3_12". A name
    /// already in the list is ignored, so the begin call is sent once until that task completes or
    /// fails.
    /// </summary>
    void NewGuideTaskBegin(NewPlayerGuideModule guide)
    {
        if (CheckLegal())
        {
            string taskname = guide.ID.ModuleID.ToString() + "_" + guide.ID.ID.ToString();
            if(!m_newGuideTaskWaitCompleteLs.Contains(taskname))
            {
                m_newGuideTaskWaitCompleteLs.Add(taskname);
                DCTask.begin(taskname, DCTaskType.RoleGuide);
            }
        }        
    }

    /// <summary>
    /// Only names that were begun are completed. An unknown name is dropped without any SDK call.
    /// </summary>
    void NewGuideTaskComplete(NewPlayerGuideModule guide)
    {
        if (CheckLegal())
        {
            string taskname = guide.ID.ModuleID.ToString() + "_" + guide.ID.ID.ToString();
            if(m_newGuideTaskWaitCompleteLs.Contains(taskname))
            {
                DCTask.complete(taskname);
                m_newGuideTaskWaitCompleteLs.Remove(taskname);
            }
        }        
    }

    /// <summary>
    /// failInfo is null when the payload is not a string, and it is passed to DCTask.fail
    /// unchanged.
    /// </summary>
    void NewGuideTaskFail(ResGuideID guide, object info)
    {
        string failInfo = info as string;

        if (CheckLegal())
        {
            string taskname = guide.ModuleID.ToString() + "_" + guide.ID.ToString();
            if(m_newGuideTaskWaitCompleteLs.Contains(taskname))
            {
                DCTask.fail(taskname, failInfo);
                m_newGuideTaskWaitCompleteLs.Remove(taskname);
            }
        }        
    }

    /// <summary>
    /// State 1 reports as a Main task and state 2 as a Daily task; any other state returns without
    /// reporting. Begin and complete are sent back to back, so the SDK sees a task with no time in
    /// between.
    /// </summary>
    void DataEyeTaskComplete(Task info)
    {
        if (info == null)
        {
            return;
        }
        
        if (CheckLegal())
        {
            // 任务状态 1begin 2commit 3sbumit
            int state = TaskSys.Instance.GetTaskState(info.type, info.dtype);
            if(state != 1 && state !=2)
            {
                return;
            }

            string taskName = info.taskName;

            if(state == 1)
            {
                DCTask.begin(taskName, DCTaskType.Main);
            }
            else if(state == 2)
            {
                DCTask.begin(taskName, DCTaskType.Daily);
            }

            DCTask.complete(taskName);
        }
    }

    /// <summary>
    /// Maps guild dungeon types to fixed names, with types 2 and 3 sharing one name. The begin and
    /// complete calls are sent together as a Branch task.
    /// </summary>
    public void DataEyeBranchLineComplete(int nTaskType)
    {
        if (!CheckLegal())
        {
            return;
        }

        string strName = "";
        if (1 == nTaskType)
        {
            strName = "公会副本摧毁战";
        }
        else if (2 == nTaskType)
        {
            strName = "公会副本攻城战";
        }
        else if (3 == nTaskType)
        {
            strName = "公会副本攻城战";
        }

        DCTask.begin(strName, DCTaskType.Branch);
        DCTask.complete(strName);
    }


    /// <summary>
    /// Reports the activity as a Community task, with begin and complete sent together.
    /// </summary>
    public void DataEyeActivityComplete(string strName)
    {
        if (CheckLegal())
        {

            DCTask.begin(strName, DCTaskType.Community);
            DCTask.complete(strName);
        }
    }

    /// <summary>
    /// Main battle uses difficulties 10601 to 10603 and pet illusion uses 10604 to 10606. For
    /// example, level_PetHuanJing with 10605 yields the normal-difficulty name. DCLevels begin and
    /// complete are sent back to back.
    /// </summary>
    public void DataEyeLevelComplete(LevelType eType, int nDifficult = 10601)
    {
        if (!CheckLegal())
        {
            return;
        }

        string strName = "";
        if (eType == LevelType.Level_MainBattle)
        {
            if (nDifficult == 10601)
            {
                strName = "太虚幻境(简单)";
            }
            else if (nDifficult == 10602)
            {
                strName = "太虚幻境(普通)";
            }
            else if (nDifficult == 10603)
            {
                strName = "太虚幻境(困难)";
            }
        }
        else if (eType == LevelType.Level_WorldBoss)
        {
            strName = "世界boss";
        }
        else if (eType == LevelType.level_PetHuanJing)
        {
            if (nDifficult == 10604)
            {
                strName = "宠物幻境(简单)";
            }
            else if (nDifficult == 10605)
            {
                strName = "宠物幻境(普通)";
            }
            else if (nDifficult == 10606)
            {
                strName = "宠物幻境(困难)";
            }
        }
        else if (eType == LevelType.Battle_PVP)
        {
            strName = "跨服战场";
        }
        

        DCLevels.begin(strName);
        DCLevels.complete(strName);
    }

    
    /// <summary>
    /// When GetLevelName returns null or empty, nothing is reported. Any level still open is failed
    /// with ELTE_UnKnown before the new one begins, so at most one level is open at a time.
    /// </summary>
    void HandleLevelBegin(int mapid, EnumLevelType levelType)
    {
        if (CheckLegal())
        {
            //GetMapName
            string lvName = GetLevelName(mapid, levelType);
            if (string.IsNullOrEmpty(lvName))
            {
                return;
            }
            HandleLevelFail(EnumLevelFailError.ELTE_UnKnown);

            m_waitCompleteLvName = lvName;
            DCLevels.begin(lvName);
        }        
    }

    /// <summary>
    /// Clearing the name afterwards means a repeated LevelComplete event reports nothing.
    /// </summary>
    void HandleLevelComplete()
    {
        if (CheckLegal())
        {
            if (string.IsNullOrEmpty(m_waitCompleteLvName))
            {
                return;
            }

            DCLevels.complete(m_waitCompleteLvName);
            m_waitCompleteLvName = null;
        }        
    }

    /// <summary>
    /// Does nothing when no level is open. HandleLevelBegin and LoginOut also call this method to
    /// close the previous level.
    /// </summary>
    void HandleLevelFail(EnumLevelFailError error)
    {
        if (CheckLegal() && !string.IsNullOrEmpty(m_waitCompleteLvName))
        {
            DCLevels.fail(m_waitCompleteLvName, error.ToString());
            m_waitCompleteLvName = null;
        }        
    }

    /// <summary>
    /// Reported only inside an open level. currencyValue must parse as a long; for example, "50"
    /// records a purchase of one item priced 50 Diamond, then its consumption in the same level. A
    /// non-numeric value makes long.Parse throw.
    /// </summary>
    void HandleBuyResurrection(string currencyValue)
    {
        if (CheckLegal() && !string.IsNullOrEmpty(m_waitCompleteLvName))
        {
            string itemType = "Buy Resurrection " + currencyValue;
            DCItem.buyInLevel(itemType , "None",1,long.Parse(currencyValue), "Diamond", "Buy Resurrection", m_waitCompleteLvName);
            DCItem.consumeInLevel(itemType, "None",1, "Buy Resurrection", m_waitCompleteLvName);
        }
    }

    /// <summary>
    /// Builds the level name from the resource table entry. For example, a Fuben map 1001 with name
    /// X and difficulty 2 gives "ELT_Fuben_1001_X_2". Unhandled types return null.
    /// </summary>
    string GetLevelName(int mapId, EnumLevelType levelType) // id_name_difficulty
    {
        string lvName = null;
        

        switch(levelType)
        {
            case EnumLevelType.ELT_Fuben:
                zenrelin.map resMap = (map)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(mapId);
                lvName = levelType.ToString() + "_" + mapId + "_" + resMap.name + "_" + resMap.difficult;
                break;

            case EnumLevelType.ELT_Activity:
                zenrelin.Activity resAct = (zenrelin.Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(mapId);
                lvName = levelType.ToString() + "_" + mapId + "_" + resAct.name;
                break;

            case EnumLevelType.ELT_Expedition:
                zenrelin.Guowuguan resGguowuguan = (zenrelin.Guowuguan)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuowuguanList>(mapId);
                lvName = levelType.ToString() + "_" + mapId + "_" + resGguowuguan.name;
                break;
            default:
                break;
        }

        return lvName;
    }
    /// <summary>
    /// Replaces the list with the ';'-separated integers and skips parts that do not parse. For
    /// example, "0;2;x;5" gives [0, 2, 5].
    /// </summary>
    void InitReportedLsFromStr(string str)
    {
        m_hasReportedLoginEvtLs.Clear();

        string[] lsStr = str.Split(';'); 
        for (int i = 0; str != null && i < lsStr.Length; ++i)
        {
            int info = 0;
            if (System.Int32.TryParse(lsStr[i], out info))
            {
                m_hasReportedLoginEvtLs.Add(info);
            }
        }
    }
    /// <summary>
    /// The key includes the UID, so each account has its own list. When nothing is stored, the
    /// current list is kept as it is and the server fetch is flagged.
    /// </summary>
    void InitHasReportedEvtLs()
    {
        string str = PlayerPrefs.GetString("EnumLoginEvt_" + CNetSys.Instance.UID);
        if (string.IsNullOrEmpty(str))
        {
            m_needReqFromSvr = true; // 需要向服务器请求
            return;
        }
        InitReportedLsFromStr(str);
    }

    void InitHasReportedEvtLsFromSvr(string svrString)
    {
        InitReportedLsFromStr(svrString);
    }

    /// <summary>
    /// Joins the values with ';' and no trailing separator; for example, [0, 2, 5] gives "0;2;5". A
    /// PlayerPrefs failure is swallowed, and the string is still returned for the server copy.
    /// </summary>
    string SaveReportedEvtLs()
    {
        string str = "";
        for (int i = 0; i < m_hasReportedLoginEvtLs.Count; i++)
        {
            if (i != m_hasReportedLoginEvtLs.Count - 1)
            {
                str += m_hasReportedLoginEvtLs[i] + ";";
            }
            else
            {
                str += m_hasReportedLoginEvtLs[i];
            }
        }
        try
        {
            PlayerPrefs.SetString("EnumLoginEvt_" + CNetSys.Instance.UID, str);
        }
        catch (System.Exception)
        { 

        }
        
        return str;
    }
    /// <summary>
    /// Before SDK login (m_uid == 0) the step goes through onEventBeforeLogin, and after login
    /// through onEventDuration. The step is then recorded, saved to PlayerPrefs and stored on the
    /// server under PSS_DATAEYE, so a missing local copy can be restored from the server.
    /// </summary>
    void AddLoginEvt(EnumLoginEvt loginEvt, long duration)
    {
        // 上报 dataeye
        if (m_uid == 0)
        {
            DCEvent.onEventBeforeLogin(loginEvt.ToString(), new Dictionary<string, string>(), duration);
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog("[DCEvent.onEventBeforeLogin]" + loginEvt.ToString());
        }
        else
        { 
            DCEvent.onEventDuration(loginEvt.ToString(), duration);
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog("[DCEvent.onEventDuration]" + loginEvt.ToString()+"[duration]"+duration);
        }

        m_hasReportedLoginEvtLs.Add((int)loginEvt);

        // 保存到本地
        string evtString = SaveReportedEvtLs();

        // 保存到服务器
        CSPackageBody ps = new CSPackageBody();
        ps.clientPlayerStoreSetReq = new CSClientPlayerStoreSetReq();
        ps.clientPlayerStoreSetReq.type = (int)PlayerStoreSetType.PSS_DATAEYE;
        ps.clientPlayerStoreSetReq.value = evtString;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_PLAYER_STORE_SET, ps, null, null, true, false, new CNetSendOption(-1, false, 8000), false, false, null);
    }

    /// <summary>
    /// Skips steps already reported or already queued. GameStart and Regist are queued, and every
    /// other step is sent at once with zero duration. Exceptions are logged to the server instead
    /// of escaping into the event dispatch.
    /// </summary>
    void ReportLoginEvt(EnumLoginEvt loginEvt)
    {
        try
        {
            if (!CheckLegal())
            {
                return ;
            }

            if (m_hasReportedLoginEvtLs.Contains((int)loginEvt))
            {
                return;
            }

            if (m_beforeRegistLoginEvtLs.Contains(loginEvt))
            {
                return;
            }


            switch (loginEvt)
            { 
                case EnumLoginEvt.ELE_GameStart:
                case EnumLoginEvt.ELE_Regist:
                    m_beforeRegistLoginEvtLs.Add(loginEvt);
                    break;
                case EnumLoginEvt.ELE_CutSceneLoading:
                case EnumLoginEvt.ELE_CutSceneMove:
                case EnumLoginEvt.ELE_CutSceneAttack:
                case EnumLoginEvt.ELE_CutSceneSkill1:
                case EnumLoginEvt.ELE_CutSceneAttCatapult:
                case EnumLoginEvt.ELE_CutSceneDodge:
                case EnumLoginEvt.ELE_CutSceneDone:
                case EnumLoginEvt.ELE_CreateCharactorLoading:
                case EnumLoginEvt.ELE_CreateCharactor:
                case EnumLoginEvt.ELE_MainCityLoading:
                    AddLoginEvt(loginEvt, 0);
                    break;
            }
        }
        catch (System.Exception ex)
        {
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog("[DataEye Sys Exception]"+ ex.ToString());
        }
    }

    /// <summary>
    /// Sends each queued step unless the loaded list already contains it, then empties the queue,
    /// so later calls send nothing.
    /// </summary>
    void ReportBeforeLoginEvt()
    {
        for (int i = 0; i < m_beforeRegistLoginEvtLs.Count; i++)
        {
            if (!m_hasReportedLoginEvtLs.Contains((int)m_beforeRegistLoginEvtLs[i]))
            {
                AddLoginEvt(m_beforeRegistLoginEvtLs[i], 0);
            }
        }
        m_beforeRegistLoginEvtLs.Clear();
    }
    // 从服务器 取到那些已经上报过的 事件
    public void UpdateReportedEvtDataFromSvr(CallBack cb)
    {
        // 初始化 已经上报的列表
        if (CheckLegal())
        {
            // Loads the local list first; that load may set m_needReqFromSvr. cb runs in both
            // branches, but in the server branch it runs only once the response arrives.
            TortaDorTools.LogCampTime("InitHasReportedEvtLs");
            InitHasReportedEvtLs();
            TortaDorTools.LogCampTime("InitHasReportedEvtLs");
        }

        // 需要向服务器请求 已前没报的情况下
        if (m_needReqFromSvr && CheckLegal())
        {
            // Each PSS_DATAEYE entry in the response replaces the list. The queued steps are
            // flushed only after the list has been restored.
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_PLAYER_STORE_GET, null, delegate(SCPackage msg)
            {
                for (int i = 0; i < msg.body.clientPlayerStoreGetRsp.list.Count; ++i)
                {
                    if (msg.body.clientPlayerStoreGetRsp.list[i].type == (int)PlayerStoreSetType.PSS_DATAEYE)
                    {
                        InitHasReportedEvtLsFromSvr(msg.body.clientPlayerStoreGetRsp.list[i].value);
                    }
                }
                ReportBeforeLoginEvt();

                cb();
            }, null, true, false, null, true, false, null);
        }
        else
        {
            TortaDorTools.LogCampTime("ReportBeforeLoginEvt");
            if (CheckLegal())
            {
                ReportBeforeLoginEvt();
            }
            TortaDorTools.LogCampTime("ReportBeforeLoginEvt");
            cb();
        }
    }

    void InitClickSwitch()
    {
        List<XGameUpdateData.SvrInfo> info = UpdateSys.m_versionInfo.svr_info;
        for (int i = 0; i < info.Count; i++)
        {
            if (info[i].version == TortadorVersion.Instance.GetVersion(VersionType.App))
            {
            }
        }
    }

    /// <summary>
    /// The event name is the window enum name and the button name joined by ';'.
    /// </summary>
    void SendClickEvt(TortaDorWindowEnum windowEnum, string btnName)
    {
        if(CheckLegal())
        {
            if (m_needSendBtnClick)
            {
                string strEventName = windowEnum.ToString() + ";" + btnName;
                DCEvent.onEvent(strEventName);
            }
        }
        
    }

    /// <summary>
    /// The event name comes from DataEyeStaticSys by the enum's integer value.
    /// </summary>
    public void onEventClick(DataEyeEvent_click eventIndex)
    {
        if (CheckLegal())
        {
            string strEventName = DataEyeStaticSys.GetDataEyeClickName((int)eventIndex);
            DCEvent.onEvent(strEventName);
        }
    }

    /// <summary>
    /// 完成一次过关斩将副本，统计到那个层次
    /// </summary>
    public void OneFinishExpeditionMap(int mapID)
    {
        // The tier is (mapID - 1) / max level + 1. For example, with a max level of 10, map 25
        // gives 24 / 10 + 1 = 3. A max level of 0 throws.
        int mapIndex = ExpeditionSys.Instance.CoverMapIDToIndex(mapID);
        int levelType = ((mapID- 1) / ExpeditionSys.Instance.getMaxLevel() + 1);
        //发送此事件
        ////过关斩将地图关卡{01……n}
        if (CheckLegal())
        {
            // The tier is shown through its ExpeditionSys.MapType name, followed by the map's
            // index.
            string strEventName = string.Format("过关斩将{0}-关卡{1}", (ExpeditionSys.MapType)levelType, mapIndex);
            DCEvent.onEvent(strEventName);
        }
   
    }

    /// <summary>
    /// 战旗阶级别战旗的神装进阶次数
    /// </summary>
    public void NewWingAdv(int adv)
    {
        if (CheckLegal())
        {
            // For example, adv 5 gives "战旗达到5阶".
            string strEventName = string.Format("战旗达到{0}阶", adv);
            DCEvent.onEvent(strEventName);
        }
    }

    #region 通天塔
    /// <summary>
    /// 通天塔玩家最新层数
    /// </summary>
    public void onEventTongTianTaLayer(int nLayer)
    {
        if (CheckLegal())
        {

        }
    }

    /// <summary>
    /// 通天塔Buff数量
    /// </summary>
    public void onEventTongTianTaBuff(DataEyeEvent_TTT eTTT)
    {
        // The three skill values return before any name lookup or report.
        if (DataEyeEvent_TTT.TTT_skill == eTTT
            || DataEyeEvent_TTT.TTT_skill_buff2 == eTTT
            || DataEyeEvent_TTT.TTT_skill_buff3 == eTTT)
        {
            return;
        }

        if (CheckLegal())
        {
            string strEventName = DataEyeStaticSys.GetTTTDataEyeNameByIndex((int)eTTT);
            DCEvent.onEvent(strEventName);
        }
    }

    #endregion
    /// <summary>
    /// 武将觉醒数
    /// </summary>
    public void onEventCardWakeUpNum(string cardName)
    {
        if (CheckLegal())
        {
            // For example, card name X gives "X人数".
            string strEventName = string.Format("{0}人数", cardName);
            DCEvent.onEvent(strEventName);
        }
    }

   

    public void DataEyeEvent(string strEventName)
    {
        if (CheckLegal())
        {
            DCEvent.onEvent(strEventName);
        }
    }

    /// <summary>
    /// 系统参与
    /// </summary>
    public void onEventjoin(DataEyeEvent_Join eventIndex)
    {
        if (CheckLegal())
        {
            // The event name comes from DataEyeStaticSys by the enum's integer value.
            string strEventName = DataEyeStaticSys.GetDataEyeJoinName((int)eventIndex);
            DCEvent.onEvent(strEventName);
        }
    }

    /// <summary>
    /// 给角色添加自定义账户系统。Tag必须以#开头
    /// </summary>
    /// <param name="strName">tag名称</param>
    public void OnPlayerTag(string strName, string subTag="")
    {
        if (CheckLegal())
        {
            // subTag defaults to an empty string when not given.
            DCAccount.addTag(strName, subTag);
        }
    }

    /// <summary>
    /// 所有到角色的等级
    /// </summary>
    /// <param name="lv">等级值</param>
    public void ReportPlayerLevel(int lv)
    {
        if (CheckLegal())
        {
            DCAccount.setLevel(lv);
        }
    }

#region Common

    /// <summary>
    /// 是否开启dataeye
    /// </summary>
    /// <returns></returns>
    public static bool CheckLegal()
    {
        // Returns false only on the Windows editor and the Windows player. Every other platform,
        // including other editors, returns true.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取Ip详细信息（ip、国家、省市）
    /// </summary>
    /// <returns></returns>
    public string GetIpDetails()
    {
        // Chains three steps. The first regex takes the text of the centered cell that ends before
        // two <br/> tags. The IPv4 regex then picks the address, and the text after the last
        // full-width colon becomes the country. GetAdrByIp supplies the province and city.
        string htmlUrl = "http://www.ip138.com/ips8.asp";
        string khtmlPattern = @"(?<=<td\s*align=\""center\"">)[^<]*?(?=<br/><br/></td>)";
        string kIpPattern = @"((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)";
        string kip = string.Empty;
        string kstate = string.Empty;
        string kaddress = string.Empty;


        string html = GetHtml(htmlUrl); //获取ip页面
        Regex khtmlRgx = new Regex(khtmlPattern);
        Match khtmlMatch = khtmlRgx.Match(html);
        html = khtmlMatch.Value; //获取ip、国家、省市那一行

        Regex kIpRgx = new Regex(kIpPattern);
        khtmlMatch = kIpRgx.Match(html);
        kip = khtmlMatch.Value; //获取Ip
        // LastIndexOf returns -1 when the colon is missing, so i becomes 0 and the whole line is
        // used.
        int i = html.LastIndexOf("：") + 1;
        kstate = html.Substring(i); //获取国家

        kaddress = GetAdrByIp(kip); //获取省市

        return "IP：" + kip + " 国家：" + kstate + " 省市：" + kaddress;
    }

    /// <summary>
    /// 获取省市
    /// </summary>
    /// <param name="ip"></param>
    /// <returns></returns>
    public string GetAdrByIp(string ip)
    {
        string htmlUrl = "http://www.cz88.net/ip/?ip=" + ip; //查询省市
        // Takes the text inside the span with id cz_addr. The first space-separated token is
        // returned; for example, "A B" gives "A". Split always returns at least one element.
        string addressPattern = @"(?<=<span\s*id=\""cz_addr\"">).*?(?=</span>)";
        string html = GetHtml(htmlUrl);
        Regex addressRgx = new Regex(addressPattern);
        Match addressMatch = addressRgx.Match(html);
        html = addressMatch.Value;

        string[] address = html.Split(' '); //split一下
        return address[0];
    }
    /// <summary>
    /// 获取Html页面
    /// </summary>
    /// <param name="url">地址</param>
    /// <returns></returns>
    public string GetHtml(string url)
    {
        string content = "";
        return content;
    }
#endregion

    public void OnActivateWeaponAvatar(string waNmae)
    {

        if (CheckLegal())
        {
            //激活化身
            string strEventName = string.Format("激活化身_{0}", waNmae);
            DCEvent.onEvent(strEventName);

        }

    }

}
