/*
 * Boots and drives the game from one persistent component: it reads build and server settings,
 * creates every subsystem as a child GameObject under a system root, and runs a state machine
 * whose states live under a state root. Startup runs in stages. Awake sets Instance and applies
 * the settings, and Start builds the roots and a first LoadingState, then waits for the window
 * manager before it creates the startup systems and enters the login state. StartLoadSys and
 * InitOhterSys later register event handlers, build the full state list and add the remaining
 * systems. Each frame, Update forwards to every system in list order and then to the current
 * state, and every state change passes through LoadingState until a scene-load flag lets Update
 * finish it. The remaining public methods take string results from SDK, purchase, web view and
 * permission flows and hand them to the matching helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Text;
using System.Threading;
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
using tortador;
using LocalPrefabData;

public class GameRoot : MonoBehaviour
{
    public static string GameName = "XGame";
    public static string DefalutClothesName = "male@male_mo_02";
    /// <summary>
    /// Seconds of play time. StartLoad resets it to zero, and Update adds Time.deltaTime to it
    /// except while the level is in Level_Pause.
    /// </summary>
    public static float m_gameTime = 0;
    /// <summary>
    /// Frame-rate targets. StartLoad applies ms_uiFPS to Application.targetFrameRate,
    /// HandleAppPauseAction may drop both to 1, and resuming from pause sets both back to 30.
    /// </summary>
    public static int ms_uiFPS = 30;
    public static int ms_gameFPS = 30;
    public const string cRootName = "_GameRoot";
    public const float ScreenMediumHeight = 600.0f;
    public const float ScrrenLowHeight = 480.0f;
    
    /// <summary>
    /// Filled in Awake from Screen.currentResolution; both stay zero until Awake runs.
    /// </summary>
    public static int  screen_width  = 0;
    public static int  screen_height = 0;
    /*********************
      使用本地地址测试
    ***********************/
    public static bool UsePre = false;
    /// <summary>
    /// Set true at the end of StartLoad, once the event handlers and the full state list exist.
    /// </summary>
    public static bool isLoaded = false;

    public static bool m_bGetGoodList = false;

    /// <summary>
    /// Systems in creation order. Init, SysUpdate, SysLateUpdate, BaseReset and Release all walk
    /// this list, so the order of AddGameSys calls is the order in which systems run each frame.
    /// </summary>
    List<ISystem> m_systemList          = new List<ISystem>();
    /// <summary>
    /// Script-backed systems keyed by the name given to AddLuaSystem. They are initialized and
    /// reset along with the others, but Update does not tick them.
    /// </summary>
    Dictionary<string,ISystem> m_luaSystemList = new Dictionary<string, ISystem>();
    /// <summary>
    /// Lookup table for GetGameSystem, keyed by each system's concrete runtime type, so a lookup by
    /// a base or interface type finds nothing.
    /// </summary>
    Dictionary<Type, ISystem> m_systemMap = new Dictionary<Type, ISystem>();
    /// <summary>
    /// Every state object the machine can enter; GetState returns the first entry whose
    /// GetStateType matches.
    /// </summary>
    List<BaseGameState> m_gameStateList = new List<BaseGameState>();

    /// <summary>
    /// When true, InitOtherSysAsync also adds the clientTestServer script system.
    /// </summary>
    bool m_addLuaClientServer = false;
    private bool m_isPause = false;
    private int m_loadProgress = 0;
    private static GameObject mInstanceObj = null;
	
	public enum ResolutionType
	{
		None, 
		Low,
		Medium, 
		High,
	}

    public enum SpecialIDs
    {
        gold = 100000,
        physical_power = 100010,
        diamond = 100030,
        exp = 100040,
        vip = 100050,
        arena_coin = 100060,
        medal = 100070,
        weapon_coin = 100090,
        skill_point = 110000,
        refiningStone = 100120,
        godBook = 100180,
    }

    /// <summary>
    /// The state currently entered. While a transition is in progress this is LoadingState, and
    /// m_willGameState holds the target.
    /// </summary>
    private EGameStateType m_curGameState = EGameStateType.Null;
    /// <summary>
    /// Target of the transition in progress. ChangeState drops repeated requests for it until
    /// loading is reported done.
    /// </summary>
    private EGameStateType m_willGameState = EGameStateType.Null;
    /// <summary>
    /// Raised by SetLoadSceneCompelete and consumed by the next Update, which completes the pending
    /// transition and then clears it.
    /// </summary>
    private bool m_isLoadSceneCompelete = false;
    public string m_sceneName = null;
    public ResourceSys resourceSys;
    public CNetSys     netSys;
	public DiamondChargeDelegate m_IapDelegate;
    public bool m_notRunInBackground = false;

    private GameObject systemGB;
    private GameObject gameStateGB;
    /// <summary>
    /// Coarse startup progress written by StartLoad: 0.2, 0.5, 0.8 and 0.9 as it passes each stage.
    /// </summary>
    public float m_precess;
    /// <summary>
    /// Guards InitOhterSys so the second batch of systems is created only once.
    /// </summary>
    private bool m_hasInitSys = false;
    /// <summary>
    /// The state that was current when ChangeStateForce last ran. ChangeStateForce only records it;
    /// Leave runs when LeaveLastState is called.
    /// </summary>
    private BaseGameState leaveState;
    /// <summary>
    /// Background loader, started after the startup systems exist. It is closed on quit, or when a
    /// return to login finds LoginState already current.
    /// </summary>
    public CLoadThread m_loadThrad = new CLoadThread();

    
    public void	SetLoadSceneCompelete()
    {
        // Only sets the flag. The switch to m_willGameState happens in the next Update.
        m_isLoadSceneCompelete = true;
    }
    public bool GetIsLoadSceneComplete()
    {
        return m_isLoadSceneCompelete; 
    }
    public void SetLoadProgress(int progress)
	{
		CDebug.Log(string.Format("loading scene {0}", progress));
        m_loadProgress = progress;
	}
    public int GetLoadProgress()
    {
        return m_loadProgress;
    }

    /// <summary>
    /// Creates the system component under transform and records it in both the ordered list and the
    /// type map. A second call with the same T adds a second list entry and then throws from
    /// Dictionary.Add, because the map holds one system per type.
    /// </summary>
    void AddGameSys<T>(Transform transform) where T : ISystem,new()
    {
        ISystem gameSys = CreateGameSys<T>(transform);
        m_systemList.Add(gameSys);
        m_systemMap.Add(gameSys.GetType(), gameSys);
    }
    /// <summary>
    /// Removes the first list entry whose exact type is T, then finds the map entry, releases that
    /// system and destroys both the component and its GameObject. Matching is by exact type, so
    /// subclasses of T are left in place.
    /// </summary>
    void RemoveGameSys<T>() where T:ISystem
    {
        for (int i = 0; i < m_systemList.Count; i++)
        {
            ISystem sys = m_systemList[i];
            if (sys.GetType() == typeof(T))
            {
                m_systemList.RemoveAt(i);
                break;
            }
        }

        // The loop breaks right after the removal, so the dictionary is not enumerated again after
        // it has changed.
        foreach (var type in m_systemMap.Keys)
        {
            if (type == typeof(T))
            {
                ISystem sys = m_systemMap[type];
                m_systemMap.Remove(sys.GetType());
                sys.Release();
                GameObject gb = sys.gameObject;
                GameObject.Destroy(sys);
                GameObject.Destroy(gb);
                break;
            }
        }
    }
    /// <summary>
    /// Names must be unique. Dictionary.Add throws on a repeated sysName, and by then the
    /// GameObject has already been created.
    /// </summary>
    void AddLuaSystem(string sysName, Transform transform)
    {
        ISystem luaSys = CreateLuaSystem(sysName, transform);

        m_luaSystemList.Add(sysName, luaSys);
    }
    /// <summary>
    /// The script system is a LuaSystemRoot component on a new child object, and the object is
    /// named after sysName so it can be spotted in the hierarchy.
    /// </summary>
    ISystem CreateLuaSystem(string sysName, Transform transform)
    {
        GameObject gb = new GameObject();
        gb.transform.parent = transform;

        LuaSystemRoot luaSysRoot = gb.AddComponent<LuaSystemRoot>();
        luaSysRoot.SystemName = sysName;
        gb.name = sysName;
        return luaSysRoot;
    }
    void RemoveLuaSystem(string sysName)
    {
        // Throws KeyNotFoundException when sysName was never added; otherwise it releases the
        // system and destroys the component and its object.
        ISystem sys = m_luaSystemList[sysName];
        m_luaSystemList.Remove(sysName);
        sys.Release();
        GameObject gb = sys.gameObject;
        GameObject.Destroy(sys);
        GameObject.Destroy(gb);
    }
    public LuaSystemRoot GetLuaSystem(string sysName)
    {
        // Returns null instead of throwing for an unknown name.
        if (m_luaSystemList.ContainsKey(sysName))
        {
            return (LuaSystemRoot)m_luaSystemList[sysName];
        }
        else
        {
            return null;
        }
    }

    public static void RemoveHandle(object target)
    {
        // Unregisters target from both the network and event systems. Either one may be absent,
        // for example before the startup systems are created, and is then skipped.
        var netsys = GetGameSystem<CNetSys>();
        if(netsys!=null){
            netsys.RemoveHander(target);
        }
        var eventsys = GetGameSystem<EventSys>();
        if(eventsys!=null){
            eventsys.RemoveHander(target);
        }
    }

    void Awake()
    {
        // Both branches pass false, so logging is turned off in the editor and on devices alike.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            CDebug.OpenLog(false);
        }
        else
        {
            CDebug.OpenLog(false);
        }
        // GetGameSystem and the other static helpers read Instance, so it has to be set before any
        // system code runs.
        Instance = this;
        CDebug.Log("Tortador GameRoot Awake Start: " + DateTime.Now.ToString());
        CDebug.Log("Tortador GameRoot Awake Start:" + DateTime.Now.ToFileTime().ToString());
        // Android alone gets the quality change and crash-report setup; the iOS branch does
        // nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
                QualitySettingsAndroid();
                CBuglyPlugin.Init(Constants.BUGLY_APPID_ANDROID);
        } 
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        } 
        // The network log level is raised only in non-release builds.
        if (!Constants.RELEASE)
        {
            NetLog.SetNetLogLevel(201);
        }

        {
            Resolution currentResolution = Screen.currentResolution;  
            screen_width  = currentResolution.width;
            screen_height = Screen.currentResolution.height;
            
            CDebug.Log("Tortador GameRoot Awake: " + DateTime.Now.ToString());
            CDebug.Log("Tortador GameRoot Awake:" + DateTime.Now.ToFileTime().ToString());

            GameRoot.PrintConfig();
            // Editor runs that MultilingualSys reports as local pass true as the first argument to
            // InitGbImgBundle; every other run passes false.
            if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) && MultilingualSys.IsRunLocal())
            {
                PrefabDataTools.InitGbImgBundle(true, true);
            }
            else
            {
                PrefabDataTools.InitGbImgBundle(false, true);
            }
            FacebookShare.ReadConfig();
            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.beforelogin);
            }
        }
    }

    /// <summary>
    /// 打印登录信息
    /// </summary>
    public static void PrintConfig()
    {
        Constants.InitValue();

        // Editor builds clear the update URL and count as non-release. Because RELEASE is then
        // false, a pre_config file found below is applied whatever version it names.
        if ((Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor))
        {
            Constants.UPDATE_URL = "";
            Constants.RELEASE = false;
        }
        
        // This SDK platform uses the test update address; a pre_config file read below can still
        // replace it.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan)
        {
            Constants.UPDATE_URL = Constants.TEST_UPDATE_URL;
        }
        
        UsePre = false;
        
        {
            // Optional override file in persistent data. Its fields are separated by semicolons
            // and read in order as version, update URL, server domain, server IP, debug-platform
            // flag, update config file, release-environment flag, iOS pre flag, show-all-servers
            // flag and data id. Missing trailing fields leave the matching constants unchanged.
            string preConfig = Application.persistentDataPath + "/pre_config.cf";
            FileInfo file = new FileInfo(preConfig);
            if (file.Exists)
            {
                byte[] data = TortaDorTools.ReadFileStream(preConfig);
                // Decoded with Encoding.Default, whose code page depends on the platform; the
                // split then looks for plain ';' characters.
                string strData = System.Text.Encoding.Default.GetString(data);
                string[] strs = strData.Split(';');

                string ver = strs[0];
                // Older version strings are treated as 1.1.0 before the comparison. For example, a
                // file starting "1.0.3;" is applied when APP_VERSION is "1.1.0".
                if (ver == "1.0.2" || ver == "1.0.3")
                {
                    ver = "1.1.0";
                }
                // Applied when the version matches the app or the build is not release. strs[1] is
                // read without a length check, so a file that passes here has to hold at least two
                // fields.
                if (ver == Constants.APP_VERSION || !Constants.RELEASE)
                {
                    //文件里面的IP也保存下来, ch的域名和测试服的不一样,Url不要随便修改
                    UsePre = true;

                    // When the URL differs, the update, CDN and backup URLs all take the file's
                    // value. The next assignment then sets the CDN URL to UPDATE_URL in either
                    // case, so after this block it always mirrors the update URL.
                    if (Constants.UPDATE_URL != strs[1])
                    {
                        Constants.UPDATE_URL = strs[1];
                        Constants.M_CDN_URL = strs[1];
                        Constants.UPDATE_URL_BAK = strs[1];
                    }

                    Constants.M_CDN_URL = Constants.UPDATE_URL;
                    
                   
                    // Field 2 replaces every server domain, the test one included, so test-server
                    // platforms also connect to the file's domain.
                    if (strs.Length > 2)
                    {
                        Constants.SVR_DOMAIN_NAME = strs[2];
                        Constants.PRE_IOS_SVR_DOMAIN = strs[2];
                        Constants.PRE_ANDROID_SVR_DOMAIN = strs[2];

                        //强制使用预发布IP
                        Constants.TEST_SVR_DOMAIN_NAME = strs[2];
                    }
                    if (strs.Length > 3)
                    {
                        Constants.SVR_IP = strs[3];
                        Constants.PRE_IOS_SVR_IP = strs[3];
                        Constants.PRE_ANDROID_SVR_IP = strs[3];
                        //强制使用预发布IP
                        Constants.TEST_SVR_DOMAIN_IP = strs[3];
                    }
                    // Only the exact text "true" turns these on; any other value leaves both flags
                    // as they were.
                    if (strs.Length > 4 && strs[4] == "true")
                    {
                        Constants.FORCE_DEBUG_PLATFORM = true;

                        //强制SDK平台测试用
                        Constants.UID_LOGIN = true;
                    }
                    if (strs.Length > 5)
                    {
                        Constants.UPDATE_CONFIG_FILE = strs[5];
                    }
                    if (strs.Length > 6)
                    {
                        // Fields 6 to 8 are assigned outright, so any value other than "true" sets
                        // the flag false rather than leaving it unchanged.
                        Constants.WITH_RELEASE_EXP = strs[6] == "true";
                    }
                    if (strs.Length > 7)
                    {
                        Constants.M_IS_IOS_PRE = strs[7] == "true";
                    }
                    if (strs.Length > 8)
                    {
                        Constants.SHOW_ALL_SVR = strs[8] == "true";
                    }
                    if (strs.Length > 9)
                    {
                        Constants.DATAEYE_ID = strs[9];
                    }
                }

            }
        }
       
        // The debug SDK platform on the macOS editor is treated as non-release even after a
        // pre_config file has been applied.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug && Application.platform == RuntimePlatform.OSXEditor)
        {
            Constants.RELEASE = false;
        }

        // This runs after the file is applied, so the release-environment field only takes effect
        // in release builds.
        if (!Constants.RELEASE)
        {
            Constants.WITH_RELEASE_EXP = false;
        }
        if (Constants.RELEASE)
        {
            UnityEngine.Debug.Log("本程序为发布版本");
        }
        else
        {
            UnityEngine.Debug.Log("本程序为测试版本");
        }
        if (Constants.WITH_RELEASE_EXP)
        {
            UnityEngine.Debug.Log("本程序为正式环境");
        }
        else
        {
            UnityEngine.Debug.Log("本程序为沙盒环境");
        }
        UnityEngine.Debug.Log("DataEyeID=" + Constants.DATAEYE_ID);
        UnityEngine.Debug.Log("更新地址=" + Constants.UPDATE_URL);
        UnityEngine.Debug.Log("更新地址CDN=" + Constants.M_CDN_URL);
        UnityEngine.Debug.Log("公告地址=" + Constants.NOTICE_URL);
        UnityEngine.Debug.Log("AppName=" + TortadorVersion.Instance.GetAppName());
        
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan)
        {
            UnityEngine.Debug.Log("服务器域名=" + Constants.TEST_SVR_DOMAIN_NAME);
            UnityEngine.Debug.Log("服务器IP=" + Constants.TEST_SVR_DOMAIN_IP);
        }
        else
        {
            UnityEngine.Debug.Log("服务器域名=" + Constants.SVR_DOMAIN_NAME);
            UnityEngine.Debug.Log("服务器IP=" + Constants.SVR_IP);
        }
        UnityEngine.Debug.Log("程序版本号=" + Constants.APP_VERSION);
        UnityEngine.Debug.Log("资源版本号=" + Constants.RESS_VERSION);
        UnityEngine.Debug.Log("程序SDK平台=" + DataEyeStaticSys.GetSDKPlatformName());
    }

    private void QualitySettingsAndroid()
    {
       
        // Android only: turns off multisample anti-aliasing.
        QualitySettings.antiAliasing = 0;
    }
    /// <summary>
    /// True once InitOtherSysAsync has created and initialized the second batch of systems and the
    /// dynamic tables have reported that they are applied.
    /// </summary>
    public bool m_initSysDone
    {
        get {
            return _m_initSysDone;
        }
    }
    private bool _m_initSysDone = false;
    void Start()
    {
        // DontDestroyOnLoad keeps this object, and with it every system and state parented below
        // it, across scene loads.
        DontDestroyOnLoad(this);

		// The prefix ends in the directory separator, so file names can be appended to it
		// directly.
		TortaDorTools.AvailablePath = Application.persistentDataPath + Path.DirectorySeparatorChar;
        // Two containers keep states and systems apart in the hierarchy; every state and system
        // created later is parented to one of them.
        gameStateGB = new GameObject();
        gameStateGB.name = "gameStateRoot";
        gameStateGB.transform.parent = this.transform;
        gameStateGB.transform.localPosition = Vector3.zero;

        systemGB = new GameObject();
        systemGB.name = "systemRoot";
        systemGB.transform.parent = this.transform;
        systemGB.transform.localPosition = Vector3.zero;

        // The first LoadingState. StartLoad later clears the list and adds a fresh set, so
        // GetState returns this object only until then.
        BaseGameState state = CreateGameState<LoadingState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        StartCoroutine(ChangeLoginStateCoroutine());
        // MultilingualSys is a component on this object rather than a child system; InitGameSyss
        // also adds it if it is still missing.
        if (MultilingualSys.Instance == null)
        {
            gameObject.AddComponent<MultilingualSys>();
        }
    }
    /// <summary>
    /// First batch: the systems needed before login, created in this order and then initialized
    /// together. Init and the per-frame updates follow the same order, so a system that reads
    /// another's Init result during its own Init needs to be added after it.
    /// </summary>
    void InitGameStartNeedSys()
    {
        AddGameSys<CDynamicTableSys>(systemGB.transform);
        AddGameSys<ResourceSys>(systemGB.transform);
        AddGameSys<EventSys>(systemGB.transform);
        AddGameSys<CNetSys>(systemGB.transform) ;
        AddGameSys<SoundManager>(systemGB.transform);
        AddGameSys<TimerSys>(systemGB.transform);
        AddGameSys<TaskSys>(systemGB.transform);
        AddGameSys<LoginAuthSys>(systemGB.transform);
        AddGameSys<DataEyeSys>(systemGB.transform);
        AddGameSys<ADTalkingDataSys>(systemGB.transform);
        AddGameSys<CABLoadSys>(systemGB.transform);
        AddGameSys<CAccMgr>(systemGB.transform);
        AddGameSys<CSvrConfigSys>(systemGB.transform);
        AddGameSys<SceneTriggerSys>(systemGB.transform);
        AddGameSys<SvrPackageData>(systemGB.transform);
        AddGameSys<SMTTranslateSys>(systemGB.transform);
        AddGameSys<LSharpSys>(systemGB.transform);
        AddGameSys<LoadingBgSys>(systemGB.transform);
        AddGameSys<ReYunDataSys>(systemGB.transform);
        AddGameSys<MiralioSys>(systemGB.transform);
        // Also initializes the script systems and the client notice; the script list is still
        // empty at this point.
        InitGameSyss();

    }

    public void InitOhterSys()
    {
        // Only the first call starts InitOtherSysAsync. Later calls return at once even if that
        // coroutine has not finished, so m_initSysDone is the signal that the systems are ready.
        if(m_hasInitSys){
            return;
        }
        m_hasInitSys=true;
        StartCoroutine(InitOtherSysAsync());
        
    }

    IEnumerator InitOtherSysAsync()
    {
        // Adds the second batch of systems and thirteen named script systems within a single
        // frame. It then waits a frame at a time until the dynamic tables report that they are
        // applied, and only then runs InitGameSyss. That call walks the whole list, so systems
        // from the first batch get Init called a second time.
        AddGameSys<SceneManager>(systemGB.transform);
        AddGameSys<DropItemsMgr>(systemGB.transform);
        AddGameSys<CCardSys>(systemGB.transform);
        AddGameSys<PSkillSys>(systemGB.transform);
        AddGameSys<AutoAttackSys>(systemGB.transform);
        AddGameSys<CFuBenSys>(systemGB.transform);
        AddGameSys<CBuffSys>(systemGB.transform);
        AddGameSys<CGoldTreeSys>(systemGB.transform);
        AddGameSys<PVPSys>(systemGB.transform);
        AddGameSys<CQTESys>(systemGB.transform);
        AddGameSys<LotterySys>(systemGB.transform);
        AddGameSys<CMoneyActivitySys>(systemGB.transform);
        AddGameSys<CFightInfoSys>(systemGB.transform);
        AddGameSys<CEmailSys>(systemGB.transform);
        AddGameSys<VipSys>(systemGB.transform);
        AddGameSys<CChatSys>(systemGB.transform);
        AddGameSys<StoreSys>(systemGB.transform);
        AddGameSys<RankSys>(systemGB.transform);
        AddGameSys<CClothesSys>(systemGB.transform);
        AddGameSys<HongbaoSys>(systemGB.transform);
        AddGameSys<CPlotSys>(systemGB.transform);
        AddGameSys<FriendSys>(systemGB.transform);
        AddGameSys<CCutSceneSys>(systemGB.transform);
        AddGameSys<CCutSceneTimer>(systemGB.transform);
        AddGameSys<NewPlayerGuideSys>(systemGB.transform);
        AddGameSys<GuildSys>(systemGB.transform);
        AddGameSys<OpenFunctionAdvanceSys>(systemGB.transform);
        AddGameSys<CTagMatchSys>(systemGB.transform);
        AddGameSys<ConstellationSys>(systemGB.transform);
        AddGameSys<WorldBossSys>(systemGB.transform);
        AddGameSys<SnatchSys>(systemGB.transform);
        AddGameSys<PortraitSys>(systemGB.transform);
        AddGameSys<CIAPSys>(systemGB.transform);
        AddGameSys<CGemstoneSys>(systemGB.transform);
        AddGameSys<CPreloadSys>(systemGB.transform);
        AddGameSys<ExpeditionSys>(systemGB.transform);
        AddGameSys<CTeamFuBenSys>(systemGB.transform);
        AddGameSys<CSendFlowersSys>(systemGB.transform);
        AddGameSys<PhalanxSys>(systemGB.transform);
        AddGameSys<CGuildWarSys>(systemGB.transform);
        AddGameSys<CMoneyNotEnoughSys>(systemGB.transform);
        AddGameSys<EquipSys>(systemGB.transform);
        AddGameSys<CPetEquipSys>(systemGB.transform);
        AddGameSys<YunBiaoSys>(systemGB.transform);
        AddGameSys<TowerSys>(systemGB.transform);
        AddGameSys<ActivityPopSys>(systemGB.transform);
        AddGameSys<RealTimePVPSys>(systemGB.transform);
        AddGameSys<CSoloPvpSys>(systemGB.transform);
        AddGameSys<CBattlePVPSys>(systemGB.transform);
        AddGameSys<CAttCheckSys>(systemGB.transform);
        AddGameSys<MountSys>(systemGB.transform);
        AddGameSys<WrapSys>(systemGB.transform);
        AddGameSys<AwardItemSys>(systemGB.transform);
        AddGameSys<PlayerRageSys>(systemGB.transform);
        AddGameSys<WeaponAvatarSys>(systemGB.transform);
        // These systems depend on region and SDK platform, so GetGameSystem for them can return
        // null on other builds.
        if(LocalSys.Instance.IsSMT())
        {
            AddGameSys<ProfileSys>(systemGB.transform);
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            AddGameSys<InputControllerSys>(systemGB.transform);
        }
        AddGameSys<CLevelLeftSys>(systemGB.transform);
        AddGameSys<CFuWenSys>(systemGB.transform);
        AddGameSys<CPlayerTitleSys>(systemGB.transform);
        AddGameSys<CTianTiSys>(systemGB.transform);
        AddGameSys< CPVESys >(systemGB.transform );
        AddGameSys<CWingSignSys>(systemGB.transform);

        AddGameSys<LSharpRefineSys>(systemGB.transform);
        AddGameSys<PveTeamSys>(systemGB.transform);
        AddGameSys<CTigerVsDragonSys>(systemGB.transform);
        AddLuaSystem("LuaSysRoot",systemGB.transform);
        AddLuaSystem("baseObject",systemGB.transform);
        AddLuaSystem("PetSys",systemGB.transform);
        AddLuaSystem("PetSys_skill", systemGB.transform);
        AddLuaSystem("ActivityData",systemGB.transform);
        AddLuaSystem("checkinData",systemGB.transform);
        AddLuaSystem("newPvpDataSys",systemGB.transform);
        AddLuaSystem("newPvp1v1Sys",systemGB.transform);
        AddLuaSystem("guildBossSys",systemGB.transform);
        AddLuaSystem("RideSys",systemGB.transform);
        AddLuaSystem("resourceGetbakSys", systemGB.transform);
        AddLuaSystem("MagicWeaponSys", systemGB.transform);

        AddLuaSystem("RTPVP_DragonTigerSys", systemGB.transform);

        if (this.m_addLuaClientServer)
        {
            AddLuaSystem("clientTestServer", systemGB.transform);
        }

        TortaDorTools.LogCampTime("Thread Load Table");
        // Each pass yields for one frame's delta time; InitGameSyss and the ready flag wait until
        // CheckApplyDone is true.
        while (!CDynamicTableSys.Instance.CheckApplyDone())
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        TortaDorTools.LogCampTime("Thread Load Table");

        InitGameSyss();

        _m_initSysDone = true;
    }

    public void StartLoadSys()
    {
        Debug.Log("Tortador GameRoot StartLoadSys: " + DateTime.Now.ToString());
        // StartLoad looks up ResourceSys, CNetSys and EventSys, and uses EventSys without a null
        // check, so the startup systems need to exist before this is called.
        StartCoroutine(StartLoad());
    }
    IEnumerator StartLoad()
    {

        // Completes in its first step and yields only at the end. It caches two systems, reports
        // any stored crash, registers the logout, pause and state-change handlers, and rebuilds
        // the state list.
        GameRoot.m_gameTime = 0f;
        m_precess = 0.2f;
        resourceSys = GetGameSystem<ResourceSys>();
        netSys = GetGameSystem<CNetSys>();
        
        ReportIfCrashed();
        m_precess = 0.5f;

        EventSys eventSys = GetGameSystem<EventSys>();
        eventSys.AddHander(EEventType.UI_Msg_LoginOut, HandelLoginOut);
        eventSys.AddHander(EEventType.GamePause, HanderEvent);
		eventSys.AddHander(EEventType.ChangeGameState, HanderEvent);
		eventSys.AddHander(EEventType.ChangeGameStateForce, HanderEventForce);

        // The state list is rebuilt from scratch with nine states, each created under gameStateGB
        // and given Init before it is added.
        m_gameStateList.Clear();
        m_precess = 0.8f;

        gameStateGB.name = "gameStateRoot";
        gameStateGB.transform.parent = this.transform;
        gameStateGB.transform.localPosition = Vector3.zero;

        BaseGameState state =  CreateGameState<LoginState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<LoadingState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<GameState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<PVPState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<MainCityState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<JuXianState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<CreateCharacterState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<GuildWarLastWeekRankState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

		state = CreateGameState<PrepareCommonState>(gameStateGB.transform);
		state.Init();
		m_gameStateList.Add(state);

        m_precess = 0.9f;
        // Keeps the screen awake and applies the UI frame-rate target; OnApplicationPause and
        // HandleAppPauseAction change the target later.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.targetFrameRate = GameRoot.ms_uiFPS;

		// An existing delegate is kept, so one assigned before loading survives.
		if(m_IapDelegate == null)
        {
		    m_IapDelegate = new DiamondChargeDelegate();
        }

        isLoaded = true;
        yield break;
    }

    IEnumerator ChangeLoginStateCoroutine()
    {
        // Waits one frame at a time for the window manager, which the state change below can use
        // to open the loading window. Then it creates and initializes the startup systems, starts
        // the background loader and makes the first state change.
        while (!TortaDorWindowMgr.Instance.m_hasInitWinMgrDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        
        InitGameStartNeedSys();
        m_loadThrad.Run();
        CDebug.Log("Tortador GameRoot ChangeLoginStateCoroutine  end: " + DateTime.Now.ToString());
        CDebug.Log("Tortador GameRoot ChangeLoginStateCoroutine  end:" + DateTime.Now.ToFileTime().ToString());

        //行销天拓打开渠道的渠道屏蔽,之前已经初始化检查处理过了,但是那时候还么有requesid,因此需要再次检查
        bool isLantaVex = TortadorVersion.Instance.CheckIsLantaVexSDK();
        if (isLantaVex)
        {
            LantaVexSDKSys.RegisterShielding();
        }

        // From Null this enters LoadingState with LoginState pending. For a plain login the
        // loading window is not shown unless the forced-out or language-switch flag is set.
        ChangeState(EGameStateType.LoginState);
    }

    void ReportIfCrashed()
    {
        // Sends at most one stored crash report to the server. With exactly one report it builds a
        // crash request from the report's time, the versions and the report text; with several it
        // only logs. All reports are cleared either way, so they are not handled again.
        if (CrashReport.reports != null &&
            CrashReport.reports.Length > 0)
        {
            if (CrashReport.reports.Length > 1)
            {
                CDebug.LogError("[CRASH REPROT] normally there should be only one reprot!!!");
            }
            if (CrashReport.reports.Length == 1)
            {
                CDebug.LogError("[CRASH REPROT] " + CrashReport.reports[0].text);
                CSPackageBody sendBody = new CSPackageBody();
                sendBody.crashUpdateReq = new  CSCrashUpdateReq();
                sendBody.crashUpdateReq.serverId = GetGameSystem<CNetSys>().getCurZoneNode().sid;
                
                // The report time is converted to whole seconds since the Unix epoch; the cast to
                // int drops the fraction.
                DateTime Jan1st1970 = new DateTime(1970, 1, 1);
                TimeSpan span = CrashReport.reports[0].time - Jan1st1970;
                sendBody.crashUpdateReq.time     = (int)span.TotalSeconds;
                sendBody.crashUpdateReq.gameVersion    = TortadorVersion.Instance.GetVersion(VersionType.App);
                sendBody.crashUpdateReq.sourceVersion  = TortadorVersion.Instance.GetVersion(VersionType.Resource);
                sendBody.crashUpdateReq.OsVersion      = "fix"; 
                sendBody.crashUpdateReq.mobileBrand    = "fix"; 
                sendBody.crashUpdateReq.mobileModel    = "fix";
                // lastStack carries only the first line of the report text. OsVersion is assigned
                // again on the next line and ends up holding the whole text.
                sendBody.crashUpdateReq.lastStack      = CrashReport.reports[0].text.Split('\n')[0];
                sendBody.crashUpdateReq.OsVersion      = CrashReport.reports[0].text;
                GetGameSystem<CNetSys>().SendNetMsg(
                    (tortador.CS_CMD)180001, sendBody,
                    (tortador.SCPackage msg) => {
                        // The reply is only logged on success; nothing is retried on an error
                        // code.
                        if(msg.head.errno == ezfunerr.generr.APP_ERR_OK ){
                            CDebug.LogError("recv crash success!!!");
                        }
                    }
                    ,null
                    ,true
                    ,false);
            }
            CrashReport.RemoveAll();
        }
    }

    public void LeaveLastState()
    {
        //离开之前的state
        if (leaveState != null)
        {
            leaveState.Leave();
        }
    }

    public void ChangeStateForce(EGameStateType state)
    {
        //先离开当前的state
        if (m_curGameState != EGameStateType.Null)
        {
            leaveState = GetState(m_curGameState);
            // Leaving GameState fires GameStateLeave immediately, before the next state is
            // entered.
            if (m_curGameState == EGameStateType.GameState)
            {
                EventSys.Instance.AddEventNow(EEventType.GameStateLeave);
            }
        }
        if (m_curGameState == EGameStateType.LoadingState)
        {
            m_curGameState = m_willGameState;
        }
        else
        {
            m_willGameState = state;

            LoadingState.m_loadSceneComplete = false;

            m_curGameState = EGameStateType.LoadingState;

            //进入游戏,退出游戏是显示
            if (m_willGameState != EGameStateType.LoginState
                || CNetSys.Instance.m_isForceOut//顶号
                || MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating)//切换语言
            {
                // The loading window is shown unless the target is LoginState, but a forced-out
                // session or a language switch still shows it for a login target.
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, RessStorgeType.RST_Always);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, true, 0);
            }
        }
        //新状态
        BaseGameState newState = GetState(m_curGameState);
        // When no state of that type is in the list, Enter is skipped, yet m_curGameState keeps
        // the new value.
        if (newState != null)
        {
            newState.Enter();

        }
    }
    public void ChangeState(EGameStateType state, bool loadingDone = false)
    {
        // Filters requests before ChangeStateForce. A request for the current state is dropped,
        // and a request for the pending target is dropped until loadingDone is true, which the
        // scene-complete path in Update passes.
        if (m_curGameState == state)
        {
            return;
        }

        // 还未切换完成的话,这时不接受切换状态
        if (m_willGameState == state && !loadingDone)
        {
            return;
        }
        ChangeStateForce(state);

    }
    public BaseGameState GetState(EGameStateType state)
    {
        // Linear search that returns null when no state of that type is registered; before
        // StartLoad that is every type except LoadingState.
        for (int i = 0; i < m_gameStateList.Count; ++i)
        {
            if (m_gameStateList[i].GetStateType() == state)
                return m_gameStateList[i];
        }
        return null;
    }

    public EGameStateType GetCurStateType()
    {
        return m_curGameState;
    }
    public EGameStateType GetWillStateType()
    {
        return m_willGameState;
    }
    public string  GetCurSceneName()
    {
        return m_sceneName;
    }
    void OnDestroy()
	{
		// Unhooks this object's handlers and releases each system in the ordered list. Script
		// systems are not released here, and states are only removed from the list.
		RemoveHandle(this);
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].Release();
        }
        m_systemList.Clear();
        m_gameStateList.Clear();
    }
    void OnApplicationPause(bool pause)
    {
        // On pause it leaves a guild war battle if one is in progress. On resume it restores both
        // frame-rate targets to 30 and applies the game one, undoing the 1 FPS that
        // HandleAppPauseAction may have set.
        m_isPause = pause;

        if (m_isPause)
        {
            var guildWarSys = CGuildWarSys.Instance;
            if (guildWarSys != null)
            {
                
                // 逃离战场后拉回
                if (guildWarSys.CheckInBattleScene())
                {
                    guildWarSys.SendBattleGuildLeaveReq();
                }
            }
        }
        else
        {
            GameRoot.ms_gameFPS = 30;
            GameRoot.ms_uiFPS = 30;
            Application.targetFrameRate = GameRoot.ms_gameFPS;
        }
    }
    void OnApplicationQuit()
    {
		// The quit event and logout are sent before the loader thread is closed and downloads are
		// stopped.
		if(EventSys.Instance != null ) EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
		if(DataEyeSys.Instance != null) DataEyeSys.Instance.LoginOut();
        m_loadThrad.Close();
        CDownLoadMgr.Instance.StopAll();
    }
    
    public void HandleAppPauseAction(bool isNeedLowFPS = false)
    {
        // Pauses a running fight only in GameState, when the level is not already paused, the
        // current game allows pausing and the game is not over. It opens the pause window and
        // fires both pause events; isNeedLowFPS also drops both frame-rate targets to 1 until the
        // app resumes.
        EventSys evtsys = GameRoot.GetGameSystem<EventSys>();
        if(evtsys != null)
        {
            bool isInFight = CheckNowIsInFight();
            if (isInFight &&
                GameState.GetLevelStateType () != GameState.ELevelStateType.Level_Pause && 
                GameState.instance.m_currentGame.CheckCanPause() && !GameState.CheckHasGameOver())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, true, 0);
                evtsys.AddEventNow(EEventType.GamePause, true);
                evtsys.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
                if (isNeedLowFPS)
                {
                    GameRoot.ms_gameFPS = 1;
                    GameRoot.ms_uiFPS = 1;
                    Application.targetFrameRate = GameRoot.ms_gameFPS;
                }
            }
        }
    }
    public void HandelLoginOut(EEventType eventId, object param1, object param2)
    {

        // Resets the network token, then returns to login, forced during a language switch and
        // otherwise only when not already in LoginState. Finally it tells the SDK to log out on
        // every platform except one.
        GameRoot.GetGameSystem<CNetSys>().ResetToken();
        //返回到登陆界面
        if (MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating)
        {
            HandleChangeLoginState(true);
        }
        else
        {
            if (GetCurStateType() != EGameStateType.LoginState)
            {
                HandleChangeLoginState(false);
            }
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_anzhi)
        {
            CSDKData.SDKLogout();
        }//强制退号，在背后通知SDK。SDK自动处理
    }
    void InitGameSyss()
    {
        // Makes sure MultilingualSys exists on this object, calls Init on every system in list
        // order and on every script system, and then initializes client notices.
        MultilingualSys ml = TortaDorTools.GetOrAddComponent<MultilingualSys>(gameObject);
    
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].Init();
        }
        foreach (var item in m_luaSystemList.Keys)
        {
            m_luaSystemList[item].Init();
        }
        ClientNotice.InitNotice();
    }

    void ResetGameSyss()
    {
        // Resets per-account data on the way back to login: every system's BaseReset in order, the
        // weapon and pack singletons, a window's selected index back to 1, and every script
        // system.
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].BaseReset();
        }
        //重置装备数据
		WeaponSys.CreateInstance().Reset();
        PackSys.CreateInstance().Reset();
        //重置材料分解
        WeaponMainUIWindow.m_btnChooseIndex = 1;
        foreach (var item in m_luaSystemList.Keys)
        {
            m_luaSystemList[item].BaseReset();
        }
    }
    void ResetGameStates()
    {
        for (int i = 0; i < m_gameStateList.Count; ++i)
        {
            m_gameStateList[i].BaseReset();
        }
    }

	public void HanderEventForce(EEventType eventId, object param1, object param2)
    {
        // param1 has to be a boxed EGameStateType and param2 a string or null, otherwise the casts
        // throw. The scene name is stored before the switch so GetCurSceneName already returns it
        // while the new state is entered.
        if (eventId == EEventType.ChangeGameStateForce)
        {
            //切换游戏，一定会带场景
            EGameStateType state = (EGameStateType)param1;
            m_sceneName = (string)param2;
            ChangeStateForce(state);
        }
    }

    public void HanderEvent(EEventType eventId, object param1, object param2)
    {
        // Same as HanderEventForce, but it goes through ChangeState, so requests for the current
        // or already pending state are dropped.
        if (eventId == EEventType.ChangeGameState)
        {
            //切换游戏，一定会带场景
            EGameStateType state = (EGameStateType)param1;
            m_sceneName = (string)param2;
            ChangeState(state);
        }
    }
    //更新
    public void Update()
    {
        // Per frame it finishes a pending transition once the scene load is reported, updates
        // every system and then the current state, advances game time, checks the exit key, pumps
        // HTTP and applies the background setting. The flag is cleared only when ChangeState
        // returns without throwing, so a failing transition is retried next frame.
        if (m_isLoadSceneCompelete)
        {
            try
            {
                ChangeState(m_willGameState, true);
                m_isLoadSceneCompelete = false;
            }
            catch (System.Exception e)
            {
                NetLog.LogException(e);
            }
        }
        // Each system has its own try/catch, so one throwing system does not stop the ones after
        // it.
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            try
            {
                m_systemList[i].SysUpdate();
            }
            catch (System.Exception e)
            {
                NetLog.LogException(e);
            }
        }
        if (m_curGameState != EGameStateType.Null)
        {
            try
            {
                BaseGameState gameState = GetState(m_curGameState);
                if (gameState != null)
                {
                    gameState.GameUpdate();
                }
            }
            catch (System.Exception e)
            {
                NetLog.LogException(e);
            }
        }
        
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
        {
            m_gameTime += Time.deltaTime;
        }

        CheckClickExitGame();
        CHttp.Update();
        // Non-release builds can opt out of running in the background through
        // m_notRunInBackground; otherwise runInBackground is kept true.
        if (!Constants.RELEASE && m_notRunInBackground)
        {
            Application.runInBackground = false;
        }
        else
        {
            if (!Application.runInBackground)
            {
                Application.runInBackground = true;
            }
        }
    }
    //晚更新
    public void LateUpdate( )
    {
        // Runs every system's SysLateUpdate in list order. There is no per-system guard here, so
        // an exception ends the loop for that frame.
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].SysLateUpdate();
        }
    }

    protected void CheckClickExitGame()
    {
        // Reacts to KeyCode.Escape, which Unity also reports for the Android back button.
        // Platforms with their own exit flow post the quit analytics event and hand over to their
        // SDK, and the first matching check returns. Otherwise the in-game confirm dialog opens,
        // but only once HandleLoadingWindow.m_loadingOver is set.
        if (Input.GetKeyDown(KeyCode.Escape) && EventSys.Instance != null)
        {
            ENUM_SDK_PLATFORM platform = TortadorVersion.Instance.GetCurrentSdkPlatform();

            if (TortadorVersion.Instance.UseMileraSDK(platform))
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                MileRaSDKSys.ExitGame();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_LJ)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                LJSDKSys.LJExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_UC)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                UCSDKSys.UCExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_lenovo)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                lenovoSDKSys.lenovoExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_sogou)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                sogouSDKSys.sogouExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_qihoo360)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                Qihoo360SDKSys.ExitGame360();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_pps)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                ppsSDKSys.ppsExitGame();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_dangle)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                dangleSDKSys.dangleExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_dianxin)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                dianxinSDKSys.dianxinExitGame();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_xinlang)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                xinlangSDKSys.sinaExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_pptv)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                pptvSDKSys.pptvExit();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_anzhi)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                anzhiSDKSys.anzhiExitGame();
                return;
            }

            if (platform == ENUM_SDK_PLATFORM.ESP_youku)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                youkuSDKSys.youkuExitGame();
                return;
            }

            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                SMT_GVSDKSys.GVExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OPPO)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                OppoSDKSys.oppoExitGame();
                return ;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei)
            {
                // This branch posts no quit event; the exit ad result comes back through
                // OnEndExitGameAd, which quits on success.
                HuaweiOverSeaSDKSys.Instance.OnExitGameAd();
                return ;
            }

            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_BD)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                BDSDKSys.BDExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YouAi
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YouAi_NEW)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                youaiSDKSys.ExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_papaPay)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                papaSDKSys.papaExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OPPO)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                OppoSDKSys.oppoExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_BD)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                BDSDKSys.BDExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_jinli)           
            {
                // Packages whose package version is below the threshold use the pause and confirm
                // dialog instead of the SDK exit; for example, 20600 < 20700 takes the dialog
                // path.
                if (TortadorVersion.Instance.GetPackageVersionInt() < 20700)
                {
                    HandleAppPauseAction(false);
                    OnExitGame("1");
                }
                else
                {
                    jinliSDKSys.jinliExitGame();
                }
                   
                return; 
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj)
            {
                if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
                {
                    HandleAppPauseAction(false);
                    OnExitGame("1");
                }
                else
                {
                    wdjSDKsys.wdjExitGame();
                }

                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)//SDK
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                SMT_GVSDKSys.GVExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)//SDK
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                SMT_GVSDKSys.GVExitGame();
                return;
            }
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei)
            {
               HuaweiOverSeaSDKSys.Instance.OnExitGameAd();
               return;
            }

            if (HandleLoadingWindow.m_loadingOver)
            {
                HandleAppPauseAction(false);
                OnExitGame("1");
            }
        }
    }

    /// <summary>
    /// Set in Awake and null until then; GetGameSystem dereferences it without a check.
    /// </summary>
    public static GameRoot Instance = null;
    public static T GetGameSystem<T>() where T:ISystem
    {
        // Static lookup by exact type that returns null when that system has not been added or has
        // been removed.
        return GameRoot.Instance._GetGameSystem<T>();
    }

    T _GetGameSystem<T>() where T : ISystem
    {
        if (m_systemMap.ContainsKey(typeof(T)))
        {
            return (T)m_systemMap[typeof(T)];
        }
         
        return default(T);
    }
    static ISystem CreateGameSys<T>(Transform rootObj) where T : ISystem
    {
        
        // Adds T to a new child GameObject of rootObj and names the object with the system's
        // GetName, which therefore runs right after AddComponent and before Init.
        GameObject gb = new GameObject();
        gb.transform.parent = rootObj;
        ISystem gameSys = (ISystem)gb.AddComponent<T>();
        gb.name = gameSys.GetName();
        return gameSys;
    }
    static BaseGameState CreateGameState<T>(Transform rootObj)
        where T : BaseGameState
    {
        // Same pattern for states; the state is not initialized here, so the caller calls Init
        // after adding it.
        GameObject gb = new GameObject();
        gb.transform.parent = rootObj;
        BaseGameState gameState = (BaseGameState)gb.AddComponent<T>();
        gb.name = gameState.GetName();
        return gameState;
    }
    
	private void purchaseFailed(string msg)
	{
		// Forwards to m_IapDelegate, which StartLoad creates when it is still null; until then
		// this field may be unset.
		m_IapDelegate.purchaseFailed(msg);
	}
      
    private void purchaseFinished(string msg)
    {
		m_IapDelegate.purchaseFinished(msg);
    }
    private void BuyIAPSuccess(string productAndTranIdentifier)
    {
        // Purchase results reach CSDKData.HandlePurchase as one string: "1" plus a separator and
        // the identifier on success, or "0" alone on failure. For example, "a.b" becomes "1,a.b"
        // here and "1;a.b" in the next variant.
        CSDKData.HandlePurchase("1," + productAndTranIdentifier);
    }
    private void BuyIAPIOSp1767Success(string productAndTranIdentifier)
    {
        CSDKData.HandlePurchase("1;" + productAndTranIdentifier);
    }
    private void BuyIAPFail()
    {
        CSDKData.HandlePurchase("0");
    }

    private void BuyGoogleIabSuccess(string msg)
    {
        CSDKData.HandlePurchase("1," + msg);
    }

    private void GoogleProductsPriceInfo(string msg)
    {
        Debug.Log("GoogleProductsPriceInfo:" + msg);
        // Price info is dropped when CIAPSys is not yet created.
        if (CIAPSys.Instance != null)
        {
            CIAPSys.Instance.SaveGoogleProductPriceInfo(msg);
        }
    }
    private void BuyGoogleIabFail()
    {
        CSDKData.HandlePurchase("0");
    }

    private void OnPayListFinish(string strPayList)
    {
        SamSungHandler.OnPayListFinish(strPayList);
    }

    public void _onLoadStart(string url)
    {
        // Web view events are forwarded unchanged.
        WebViewBehavior.onLoadStart(url);
    }
    public void _onLoadFinish(string url)
    {
        WebViewBehavior.onLoadFinish(url);
    }
    public void _onLoadFail(string url)
    {
        WebViewBehavior.onLoadFail(url);
    }
    
    public void _JSCallBack(string json_str)
    {
    
    }
    /// <summary>
    /// iOS always reports "AppStore". Debug and LantaVex builds report "GooglePlay". All others
    /// report the enum name.
    /// </summary>
    public string GetChannelName()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "AppStore";
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex)
        {
            return "GooglePlay";
        }
        return TortadorVersion.Instance.GetCurrentSdkPlatform().ToString();
    }
    //用于录制视频追踪记录游戏过程
    public void IOSLog(string str)
    {
    }

    public void LoginSDKCallBack(string str)
    {
        Debug.Log("SDK_LOGIN_SUC");
        // The payload goes to CSDKData with the wait window shown while in LoginState or on
        // overseas builds. Overseas builds also notify their SDK system, and for login type 3 the
        // last ';' field is sent on as an access string; for example, "id;tok" sends "tok", while
        // a payload without ';' sends nothing.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.LoginState||LocalSys.Instance.IsOverSea())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 3);
            CSDKData.HandleLoginSuc(str);
        }
        if (LocalSys.Instance.IsOverSea())
        {
            OverSeaSDKSys.Instance.AutoSDKLoginCallBack(true);
            if (OverSeaSDKSys.Instance.GetLoginTypeAsInt() == 3)
            {
                string[] facebookStrArr = str.Split(';');
                if (facebookStrArr.Length > 1)
                {
                    string facebookAccessStr = facebookStrArr[facebookStrArr.Length-1];
                    FacebookShare.FBAppInviteInfoReq(facebookAccessStr, (string strcb) =>
                    {

                    });
                }
            }
        }
        else if (LocalSys.Instance.IsHuaWeiOverSea())
        {
            HuaweiOverSeaSDKSys.Instance.LoginSuc();
        }
    }
    public void LoginSDKFail(string str)
    {
        Debug.Log("SDK_LOGIN_FAIL");
        // Hides the wait window, reports the failure and, on overseas builds, tells the SDK system
        // that the automatic login failed.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
        CSDKData.LoginFail(str);
        if (LocalSys.Instance.IsOverSea())
        {
            OverSeaSDKSys.Instance.AutoSDKLoginCallBack(false);
        }
    }

    public void FacebookProfileChange(string userInfo)
    {
        Debug.Log("faceprofileChange " + userInfo);
        // Facebook user info is stored only on overseas builds.
        if (LocalSys.Instance.IsOverSea())
        {
            CSDKData.m_overSeaData.SetFacebookUserInfo(userInfo);
        }
    }

    //IOS 非法地区IAP封号
    private void BuyIAPFailUnlegalCountry()
    {
        // Shows the error window with a text table message and closes the wait window.
        HandleErrorWindow.m_contentStr = TextData.GetText(64 /** 您居住的国家无法购买 请求失败*/);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
    }

    //IOS game center
    public void GameCenterAuthenticatedCheck(string res)
    {
        GameCenterHandler.Instance.AuthenticatedCheckRes(res);
    }

    /// <summary>
    /// For Milera builds, a first field of "2" means the switch succeeded; the second field is the
    /// login type, and it is used only on success. On success, this returns without logging out.
    /// Every other path queues a logout event.
    /// </summary>
    public void OnSwitchAccount(string str)
    {
        if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            bool isSuc = false;
            string loginType = "";
            // Example: "2;x" switches login with type "x" and returns, and "2" alone switches with
            // an empty type. "0;x" runs the inner logout and then falls through to queue
            // UI_Msg_LoginOut.
            string[] resArr = str.Split(';');
            if (resArr.Length > 0)
            {
                isSuc = resArr[0] == "2";
            }
            if (resArr.Length > 1)
            {
                if (isSuc)
                {
                    loginType = resArr[1];
                }
            }
            if (isSuc)
            {
                MileRaSDKSys.MileraSWitchLogin(loginType);
                return;
            }
            else
            {
                MileRaSDKSys.MileraInnerLogout();
            }
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut);
    }

    public void onGetMID(string mid)
    {
    }

    public void OnLJChannelLabel(string strChannel)
    {
    }

    #region MIRALIO SDK callbacks
    public void MIRALIOGameRating(string rate)
    {
        // Each callback in this region passes its string to the matching VTCSDKSys result handler
        // unchanged.
        VTCSDKSys.MIRALIOGetGameRatingResult(rate);
    }

    public void MIRALIOGameReminder(string paramString)
    {
        VTCSDKSys.MIRALIOGetGameReminderResult(paramString);
    }

    public void MIRALIOUserBalance(string amount)
    {
        VTCSDKSys.MIRALIOGetUserBalanceResult(amount);
    }

    public void MIRALIOInviteFriends(string InviteInfo)
    {
        VTCSDKSys.MIRALIOInviteFriendsResult(InviteInfo);
    }

    public void MIRALIOShareFacebook(string requestId)
    {
        VTCSDKSys.MIRALIOShareFacebookResult(requestId);
    }
    #endregion
    public void OnExitGame(string strExit)
    {
        // Only "1" does anything. It fills the error window with an exit prompt in a language
        // picked by platform, region or language setting, falling back to text table entries, and
        // opens it.
        UnityEngine.Debug.LogError("platform:" + TortadorVersion.Instance.GetCurrentSdkPlatform().ToString());
        if (strExit == "1")
        {
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767
                )
            {
                HandleErrorWindow.m_titleStr = "提示";
                HandleErrorWindow.m_contentStr = "是否退出遊戲？";
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
            {
                HandleErrorWindow.m_titleStr = "nhanh chóng";
                HandleErrorWindow.m_contentStr = "Thoát khỏi game?";
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Google
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Naver
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Tstore)
            {
                HandleErrorWindow.m_titleStr = "팁";

                HandleErrorWindow.m_contentStr = "게임종료확인?";
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Arab_Google
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Arab_IOS
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ME_IOS
                || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ME_Google)
            {
                HandleErrorWindow.m_titleStr = "تذكير";

                HandleErrorWindow.m_contentStr = "هل تريد الخروج؟";
            }
            else if ((LocalSys.Instance.IsOverSeaEnglish() || LocalSys.Instance.IsHuaWeiOverSea()))
            {
                HandleErrorWindow.m_titleStr = "Tips";

                HandleErrorWindow.m_contentStr = "Are you sure to exit game?";
            }
            else if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
            {
                HandleErrorWindow.m_titleStr = "İpuçları";

                HandleErrorWindow.m_contentStr = "Oyundan çıkmak istediğinizden emin misiniz?";
            }
            else
            {
                HandleErrorWindow.m_titleStr = TextData.GetText(500209);
                HandleErrorWindow.m_contentStr = TextData.GetText(500210);
            }
            
            // Runs on confirm: at most one of the platform cleanups applies, then the quit event
            // is posted and the application quits. Declining does nothing.
            HandleErrorWindow.m_okCallBack = (p1,p2)=>{
                if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
                {
                    LJSDKSys.LJResDestory();
                }
                else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kugou)
                {
                    kugouSDKSys.kugouExitGame(CAccMgr.Instance.Name, CAccMgr.Instance.Level);
                }
                else if (TortadorVersion.Instance.GetClientCurSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YiJie_Android)
                {
                    YiJieSDKSys.ExitGame();
                }
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
                Application.Quit();
            };
            HandleErrorWindow.m_noCallBack = (p1,p2)=>{

            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
    }

    public void OnVerifiedInfo(string res)
    {
        VerifiedNameSys.Instance.HandleVerifiedResult(res);
    }

    public bool CheckNowIsInFight()
    {
        // True only while the current state is GameState.
        EGameStateType eGameStateType = GetCurStateType();
        if (eGameStateType == EGameStateType.GameState)
        {
            return true;
        }
        return false;
    }

    public void CheckAndShowErrJionAGmeRTPVP(CheckJoinAGameCB cb){
        // Invitation check with type 2.
        CheckAndShowErrJoinAGame(2,cb);    
    }

    public void CheckAndShowErrJoinAGame(int type, CheckJoinAGameCB cb){
        StartCoroutine(DelayShowInviteWindow(cb, type));
    }

    IEnumerator DelayShowInviteWindow(CheckJoinAGameCB cb, int type)
    {
        // Waits, one frame at a time, for an open error window to close, giving up after 20
        // seconds, then decides whether an invitation can be accepted. cb receives "0" when it
        // can, or "-1" after a tip is shown. type selects the parameter text for the tip: 1, 2 and
        // 3 each have their own entry, and other values pass 0.
        float delayTime = 0;
        while(HandleErrorWindow.m_isOpen){
            delayTime += Time.deltaTime;
            if(delayTime >= 20){
                break;
            }
            yield return null;
        }

        bool needShowTip = false;

        int showTipId = 193604;
        int showTipParam = 0;
        if(type == 1)
        {
            showTipParam = 193608;
        }
        else if(type==2)
        {
            showTipParam = 193609;
        }
        else if(type == 3)
        {
            showTipParam = 193610;
        }

        // A wait longer than 20 seconds uses one timeout text for types 1 to 3.
        if(delayTime>20)
        {
            if(type == 1)
            {
                showTipId = 193606;
            }
            else if(type==2)
            {
                showTipId = 193606;
            }
            else if(type == 3)
            {
                showTipId = 193606;
            }
        }
        else
        {
            //当前在酒馆里边也不能接受
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState ||
                GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)            
            {
                // In these two states the checks run in order and the first match decides; the
                // invitation is accepted only when none of them applies.
                if(SceneManager.Instance.IsFish && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
                {
                    showTipId = 193605;
                }
                else if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom", new object[0]))
                {
                    showTipId = 182146;
                }
                else if (!SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow", new object[0]))
                {
                    showTipId = 182146;
                }
                else if (PveTeamDataMgr.Instance.CheckISDuringFight())
                {
                    needShowTip = false;
                    showTipId = 193604;
                }
                else if (SceneManager.Instance.m_curSceneType == 6)
                {
                    if (type == 3 || type == 2)
                    {
                        needShowTip = false;
                        showTipId = 193604;
                    }
                }
                else
                {
                    needShowTip = true;
                }
            }
            else if (SceneManager.Instance.m_curSceneType == 7)
            {
                needShowTip = false;
                if (type == 3)
                {
                    if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom", new object[0]))
                    {
                        showTipId = 182146;
                    }
                    else if (SystemBaseLua.GetLuaBoolStatic("RTPVP_DragonTigerSys.CanBeInvited", new object[0]))
                    {
                        needShowTip = true;
                    }
                    else
                    {
                        showTipId = 193603;
                    }
                }
                else
                {
                    showTipId = 193604;
                }
            }
            else
            {
                showTipId = 193604;
            }
        }
        // needShowTip true means accepted: no tip is shown and cb gets "0".
        if (needShowTip)
        {
            if (cb != null)
            {
                cb("0");
            }
        }
        else
        {
            // The chosen tip text takes the parameter text as its argument; cb is null-checked in
            // both branches.
            WindowRoot.ShowTips(TextData.GetText(showTipId, TextData.GetText(showTipParam)));
            if (cb != null)
            {
                cb("-1");
            }
        }
    }
    
    public void OnEndOfFacebookLike()
    {
        FacebookShare.LikeCallBack(true);
    }
    public void OnEndOfFacebookShare(string res)
    {
        // A share counts as successful only for "1".
        FacebookShare.ShareCallBack((res == "1"));
    }
    public void OnEndOfFacebookAppInvite(string res)
    {
        FacebookShare.AppInviteCallBack(res);
    }
    public void OnEndOfInitHuaWei(string message)
    {
        HuaweiOverSeaSDKSys.Instance.OnEndOfInitHuaWei(message);
    }
    public void OnEndOfHuaWeiPay(string message)
    {
        HuaweiOverSeaSDKSys.Instance.OnEndOfHuaWeiPay(message);
    }

    public void OnEndOfProductList(string message)
    {
        HuaweiOverSeaSDKSys.Instance.OnEndOfProductList(message);
    }
   
    public void OnEndExitGameAd(string strResult)
    {
        // Quits only when the exit ad reports "1"; any other result leaves the game running.
        if (strResult == "1")
        {
            EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
            Application.Quit();
        }
    }
   

    public void LoadUpdateTexture(string subPath, System.Action<Texture> cb)
    {
        // Loads a texture from a path relative to persistent data and passes it to cb on a later
        // frame; cb is skipped when null.
        StartCoroutine(LoadUpdateTextureCor(subPath, cb));
    }
    IEnumerator LoadUpdateTextureCor(string subPath, System.Action<Texture> cb)
    {
        WWW www = new WWW("file:///" + Application.persistentDataPath + "/" + subPath);
        while (!www.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        Texture texture = www.texture;
        www.Dispose();
        if (cb != null)
        {
            cb(texture);
        }
    }

    //ANDROID6.0 申请权限
    public void ReqStoragePermissionCB(string strResult)
    {
        Debug.LogError("Permission ReqStoragePermissionCB :"+ strResult);
        // Denying storage permission quits the application; any result other than exactly "true"
        // counts as a denial.
        if (strResult != "true")
        {
            EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit);
            Application.Quit();
        }
    }

    public void ReqLocationPermissionCB(string strResult)
    {
        Debug.LogError("Permission ReqLocationPermissionCB :" + strResult);
    }

    public void ReqAudioPermissionCB(string strResult)
    {
        Debug.LogError("Permission ReqAudioPermissionCB :" + strResult);
        ChatInputVoice.SetVoicePermission(strResult == "true");
    }

    public void ReqAccountPermissionCB(string strResult)
    {
        Debug.LogError("Permission ReqAccountPermissionCB :" + strResult);
        GoogleHandler.m_hasPermission = strResult == "true";
    }


    public void CheckNeedReqPermission(string strFunction)
    {
        // Calls a static Java method named strFunction on the activity class, and is skipped in
        // the editor and when LocalSys reports that no permission is needed. Exceptions from the
        // call are caught and ignored, so a missing method produces no error.
        if (Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsEditor
            || !LocalSys.Instance.IfNeedReqPermission())
        {
            return;
        }

        AndroidJavaClass m_ajc = new AndroidJavaClass("co.velsavia.dynastyblades.MainActivity");
        Debug.LogError("Permission "+ strFunction);
        
        if (m_ajc == null)
        {
            Debug.LogError("Permission m_ajc == null");
            return;
        }
        try
        {
            m_ajc.CallStatic(strFunction);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// 由游戏内部自动退出的情况，切换角色或者切换右后
    /// </summary>
    /// <param name="force">Force.</param>
    public void HandleChangeLoginState(bool force = false)
    {
        if (force)
        {
            ChangeStateForce(EGameStateType.LoginState);
        }
        else
        {
            ChangeState(EGameStateType.LoginState);
        }
        // After a switch away from another state, the current state is LoadingState, so this
        // branch plays the main city music, clears the main city net flag and the opened window
        // list, and resets systems and states. The else branch runs when LoginState was already
        // current, for example when ChangeState returned early; it refreshes the login windows and
        // closes the loader thread.
        if (GetCurStateType() != EGameStateType.LoginState)
        {
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);
            MainCityState mainCityState = (MainCityState)Instance.GetState(EGameStateType.MainCityState);
            mainCityState.m_hasbeginNet = false;
            TortaDorWindowMgr.Instance.ClearOpenedWindowList();
            ResetGameSyss();
            ResetGameStates();
        }
        else
        {

            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.Logined_ui_window))
            {
                WindowRoot win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.Logined_ui_window);
                if (win != null)
                {
                    win.InitWindow(false, 0);
                }
            }
            Instance.m_loadThrad.Close();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true, 0);
        }
        // Both login side windows are closed on either path.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window, false, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_sec_ui_window, false, 0);
    }

}
