/*
 * Runs the startup update flow as a coroutine-driven state machine on the update object. Init
 * loads the localized prompt texts, registers one updater component per asset kind, and starts
 * GetVersionInfoFile. That coroutine waits for any local bundle unpack, then downloads the server
 * version file. CheckIsNeedUpdateGame compares it with the local versions and either offers an app
 * update or builds the resource queue. The queue is filtered against the MD5 record in ress.cf and
 * then run one module at a time through BeginResModuleUpdate and EndResModuleUpdate. Every path
 * finishes in EndResUpdate, which saves the versions and reports whether a restart is needed.
 */
using System;
using System.IO;
using LitJson;
using System.Text;
using System.Linq;
using System.Collections;
using tortador;
using System.Collections.Generic;
using UnityEngine;
using XGameUpdateData;

public class UpdateSys : TortaDorMonoBehaviour
{
	/// <summary>
	/// Updater components keyed by the asset name used in the server's UpdateInfo entries;
	/// CheckIsNeedUpdateRes queues only assets whose name is a key here. Filled once in Init and
	/// destroyed in EndResUpdate.
	/// </summary>
	private Dictionary<string, UpdateBase> m_updateMgr = new Dictionary<string, UpdateBase>();
	/// <summary>
	/// Module downloads still to run, sorted by ascending version and filtered by CheckLangAndMD5;
	/// m_currentUpdateIndex walks it in order.
	/// </summary>
	private List<CUpdateManager> m_updateMgrLs = new List<CUpdateManager>();
	/// <summary>
	/// Starts true and is cleared as soon as any queued platform entry with at least one asset is
	/// not marked ignore; when it stays true, the player may decline the resource update.
	/// </summary>
	private bool m_ignoreRessUpdate = true;
	/// <summary>
	/// Per-platform update entries for the current game version, with at most one entry per
	/// version, as kept by AddPlatformUpdateInfo.
	/// </summary>
	private List<AppUpdateInfo> m_platformUpdateInfoLs = new List<AppUpdateInfo>();
    /// <summary>
    /// Static so other systems can see that the update flow is still running; set in Init and
    /// cleared in EndResUpdate.
    /// </summary>
    public static bool m_isUpdating = false;
    /// <summary>
    /// True only after the version file was fetched, and set back to false when a module download
    /// fails.
    /// </summary>
    public static bool m_isUpdateSuc = false;

    public string m_gameVersion { get; private set; } //!< 大版本号
    public string m_resVersion { get; private set; } //!< 资源版本
    public string m_publishAppVersion { get; private set; }//!< 已发布的app版本号
    /// <summary>
    /// Attempts per server: up to this many on the primary URL, then as many again on the backup
    /// URL.
    /// </summary>
    private const int m_downloadRetryMaxCount = 2;
	public static string[] UpdateFileSuffix = new string[] { "bytes", "assetbundle","tortador","lua","mapFile" };
	/// <summary>
	/// Position in m_updateMgrLs of the module being downloaded; it advances only on a non-failing
	/// module result, so a retry reruns the same module.
	/// </summary>
	private int m_currentUpdateIndex = 0;
	private int m_downloadRetryTimes = 0;
    /// <summary>
    /// Parsed server version file; it holds svr_info, package_url, fenbao_package_url and
    /// update_package_info, which CheckIsNeedUpdateGame reads.
    /// </summary>
    public static UpdateStruct m_versionInfo;
    /// <summary>
    /// The "list" array of localized update prompts, shared statically so GetUpdateTxt works
    /// without an instance; it stays null if the file could not be read.
    /// </summary>
    private static LitJson.JsonData m_updateJson = null;
	private Action<bool> m_onEndUpdate;
	/// <summary>
	/// Set when any module reports NeedRestart, and handed to the end callback in EndResUpdate.
	/// </summary>
	private bool m_needRestart = false;
    /// <summary>
    /// Map from "version-type-lang" keys to the MD5 of the last installed download; loaded by
    /// ReadLocalMD5 and rewritten to disk on each SetLocalMD5.
    /// </summary>
    private LitJson.JsonData m_localMD5Json = null;
    //本次更新后的资源版本
    private string m_nextResVersion;
    //本次需要的资源是否已经给asserbundle
    private bool m_unpackDone = false; 
    //需要拷贝Resources资源到ExternalAssetsBundle文件夹
    private bool m_needUnpack = false;
    private HandleUpdateWindow m_unpackWin;
   
	//初始化参数
    public void Init(Action<bool> OnEndUpdate)
    {
        // The order here matters: prompt texts are loaded before anything calls GetUpdateTxt, and
        // the versions and updater map must exist before the coroutine reads them. Init must run
        // only once, because Dictionary.Add throws on a duplicate key.
        AppsFlyerMgr.AFSetAppsFlyerKeyInit();

        GameRoot.PrintConfig();
        InitUpdateJson();
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.update_ui_window, RessType.RT_LoadingUI, true, 0, "");
		TortaDorWindowMgr.Instance.InitWindowDic (TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, RessStorgeType.RST_Always, "");

        m_isUpdating = true;
        m_onEndUpdate = OnEndUpdate;
		m_gameVersion = TortadorVersion.Instance.GetVersion(VersionType.App);
        m_resVersion = TortadorVersion.Instance.GetVersion(VersionType.Resource);

		// The key strings must match the asset names in the server's UpdateInfo list, or those
		// assets are never queued.
		m_updateMgr.Add("Table", gameObject.AddComponent<UpdateConfig>());
		m_updateMgr.Add("AssetsBundle", gameObject.AddComponent<UpdateStreamingAssets>());
        m_updateMgr.Add("DLL", gameObject.AddComponent<UpdateDLL>());
        m_updateMgr.Add("Lua", gameObject.AddComponent<UpdateLua>());
        m_updateMgr.Add("MapFile", gameObject.AddComponent<UpdateMapFile>());

		// Keeps the screen on during long downloads.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The coroutine first waits for the unpack check, so the network request does not start in
		// this frame.
		StartCoroutine (GetVersionInfoFile ());   
        if (LocalSys.Instance.IfNeedReqPermission())
        {
            CheckNeedReqPermission();
        }
    }

    /// <summary>
    /// SMT检查是否需要向后台请求权限
    /// </summary>
    private void CheckNeedReqPermission()
    {
        // The Android Java bridge does not exist in the desktop editors, so the call is skipped
        // there.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) return;
        AndroidJavaClass m_ajc = new AndroidJavaClass("co.velsavia.dynastyblades.MainActivity");
        Debug.LogError("Permission ReqStoragePermission");
        if (m_ajc == null)
        {
            Debug.LogError("Permission m_ajc == null");
            return;
        }
        // Any Java-side exception is swallowed, so a failed permission request never stops the
        // update flow.
        try
        {
            m_ajc.CallStatic("ReqStoragePermission");
        }catch(Exception)
        {
        }
    }

    void InitUpdateJson()
    {
        // Falls back to ZN when the multilingual system is not yet created.
        LangEnum lang = LangEnum.ZN;
        if(MultilingualSys.Instance != null)
        {
            lang = MultilingualSys.Instance.GetLang();
        }            
        string tableFilesBasicPath = ResourceSys.m_basicPath;
        // SMT builds read a per-language subfolder, such as TableData/en/ for an English setting.
        // ZN or language 0 reads TableData/ directly. Any other case keeps
        // ResourceSys.m_basicPath.
        if (LocalSys.Instance.IsSMT())
        {
            tableFilesBasicPath = Application.streamingAssetsPath + "/TableData/" + lang.ToString().ToLower() + "/";
        }
        else if((Int32)lang == 0 || lang == LangEnum.ZN)
        {
            tableFilesBasicPath = Application.streamingAssetsPath + "/TableData/";
        }
        
        var bytes = TortaDorTools.ReadFile(tableFilesBasicPath + "ResUpdateTxtList.json");
        // On a missing file m_updateJson stays null, and every GetUpdateTxt call then returns an
        // empty string.
        if (bytes == null)
        {
            Debug.LogError("InitUpdateJson No File :" + tableFilesBasicPath + "ResUpdateTxtList.json");
            return;
        }
        var jsonstring = System.Text.Encoding.UTF8.GetString(bytes);
        var json = LitJson.JsonMapper.ToObject(jsonstring);
        m_updateJson = json["list"];
    }
	/// <summary>
	/// Linear search of the prompt list, comparing the ID field as a string with id; for example,
	/// id 7 matches an entry whose ID prints as "7". It returns "" when nothing matches.
	/// </summary>
	public static string GetUpdateTxt(int id){
		if (m_updateJson == null) {
			return "";
		}
		for (int j = 0; j < m_updateJson.Count; j++) {
			JsonData obj=m_updateJson[j];
			string curJsonID=obj["ID"].ToString();
			if(curJsonID == id.ToString()){

				string res=obj["text"].ToString();
				// The JSON text carries the two characters backslash and n, which are turned into
				// real line breaks here.
				res=res.Replace("\\n","\n");

				return res;
			}
		}
		return "";
	}
    /// <summary>
    /// 判断是否需要解压
    /// 主要解压Resource文件夹中的Asserbundle到公共ExternalAssetsBundle文件夹
    /// </summary>
    private void CheckNeedShowUnpackWin()
    {
        // PlayerPrefs returns 0 when the key has never been written, so a fresh install always
        // goes on to the unpack check.
        int localVer = PlayerPrefs.GetInt("LocalAssetsBundleVersition");
        if (localVer < TortadorVersion.Instance.GetRessVersion())
        {
            if (CABLoadSys.Instance != null && CABLoadSys.Instance.CheckNeedUnpack())
            {
                // Unpacking runs in CABLoadSys; this class only shows the window and polls
                // progress until m_unpackDone is set.
                m_needUnpack = true;
                CABLoadSys.Instance.UnpackResources();
                ShowUI();
                m_unpackWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;
                StartCoroutine(UnpackWinCoroutine());
                return;
            }
        }
        // The window root is fetched in both branches, so m_unpackWin is set whichever path is
        // taken.
        m_unpackWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window) as HandleUpdateWindow;
        m_needUnpack = false;
        ShowUI(false);
        m_unpackDone = true;
    }

    IEnumerator UnpackWinCoroutine()
    {
        // Polls until the unpack rate is within 0.001 of 1.0. The stored version is written only
        // after that, so an interrupted unpack runs again on the next launch.
        while(Mathf.Abs(CABLoadSys.Instance.m_unpackRate - 1.0f) >= 0.001f)
        {
            m_unpackWin.SetProgress(CABLoadSys.Instance.m_unpackRate);
            yield return new WaitForSeconds(Time.deltaTime);
        }
        PlayerPrefs.SetInt("LocalAssetsBundleVersition", TortadorVersion.Instance.GetRessVersion());
        ShowUI(false);
        m_unpackDone = true;
    }

	/// <summary>
	/// Gatekeeper coroutine: it ends in either CheckIsNeedUpdateGame or EndResUpdate, never both.
	/// </summary>
	IEnumerator GetVersionInfoFile(){
        m_isUpdateSuc = false;
        CheckNeedShowUnpackWin();
        // Resource version checks must not start while bundles are still being copied.
        while (!m_unpackDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        yield return new WaitForSeconds(Time.deltaTime);
        HandleErrorWindow.m_contentStr = GetUpdateTxt(7);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 107, "");
		bool infoRequestSuc = false;

		string url = Constants.UPDATE_URL + Constants.UPDATE_CONFIG_FILE;

        bool isTryingBackup = false;
        // In the Windows editor the counters start exhausted with the backup already marked, so
        // the loop never runs, no request is sent, and the flow goes straight to EndResUpdate.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            m_downloadRetryTimes = m_downloadRetryMaxCount;
            isTryingBackup = true;
        }

        //最多尝试m_downloadRetryMaxCount次，失败后再用备用服务器地址尝试m_downloadRetryMaxCount次
        while (m_downloadRetryTimes < m_downloadRetryMaxCount || !isTryingBackup)
		{
            if (m_downloadRetryTimes >= m_downloadRetryMaxCount)
            {                
                url = Constants.UPDATE_URL_BAK + Constants.UPDATE_CONFIG_FILE;
                m_downloadRetryTimes = 0;
                isTryingBackup = true;
            }
			Dictionary<string, string> headDict = new Dictionary<string, string>();
			headDict.Add("Content-type", "application/json");
		    headDict.Add("Cache-Control", "no-cache");	
			// The headers ask for an uncached copy, so a stale CDN or proxy copy of the version
			// file is not used.
			WWW versionInfo = new WWW(url, null, headDict);

			float curRequestTime = Time.realtimeSinceStartup;
			bool isTimeOut = false;
			// Each frame checks the elapsed real time. A request still running after 15 seconds
			// counts as a failure even if it has no error.
			while (!versionInfo.isDone && !isTimeOut) 
			{
				//如果大于15秒判断取得超时
				isTimeOut = (Time.realtimeSinceStartup - curRequestTime) >= 15f;
				yield return new WaitForEndOfFrame ();
			}

			if(versionInfo.error != null)
			{
                CDebug.LogError(versionInfo.error);
            }
            else
            {
                // A response that came back without an error but after the timeout is not
                // accepted; it falls through to another retry.
                if (!isTimeOut)
                {
                    infoRequestSuc = true;
                    m_versionInfo = JsonMapper.ToObject<UpdateStruct>(versionInfo.text);
                    versionInfo.Dispose();
                    break;
                }
            }
            m_downloadRetryTimes++;
        }
        m_isUpdateSuc = infoRequestSuc;       
		if(infoRequestSuc)
		{
			CheckIsNeedUpdateGame();
		}
		else
		{
			EndResUpdate();
		}
	}

	private void CheckIsNeedUpdateGame()
	{
		// Picks the published app version. Outside flexion, an exact platform match wins and stops
		// the loop, while a -1 entry only sets a fallback that a later exact match can replace. In
		// flexion, the last entry in order that matches the channel or -1 wins.
		for (int i = 0; i < m_versionInfo.svr_info.Count; i++)
		{
			SvrInfo svrInfo = m_versionInfo.svr_info[i];
            if (LocalSys.Instance.ISFlexion())
            {
                Debug.Log("is flexion ");
                if (svrInfo.appNameIndex == (int)TortadorVersion.Instance.GetLantaVexChannel())
                {
                    m_publishAppVersion = svrInfo.version;
                }
                else if (svrInfo.appNameIndex == -1)
                {
                    m_publishAppVersion = svrInfo.version;
                }
            }
            else
            {
                if (svrInfo.appNameIndex == (int)TortadorVersion.Instance.GetPublishSDKPlatform())
                {
                    m_publishAppVersion = svrInfo.version;
                    break;
                }
                else if (svrInfo.appNameIndex == -1)
                {
                    m_publishAppVersion = svrInfo.version;
                }
            }
		}
		//若发布版本比游戏本身版本小，则直接结束更新
        if (TortadorVersion.Instance.GetVersion(m_publishAppVersion) < TortadorVersion.Instance.GetVersion(TortadorVersion.Instance.GetVersion(VersionType.PackageVersion)) && !LocalSys.Instance.ISFlexion())
		{
            TortadorVersion.Instance.GetVersion(m_publishAppVersion);
            TortadorVersion.Instance.GetVersion(TortadorVersion.Instance.GetVersion(VersionType.PackageVersion));
            
            EndResUpdate();
            return;
        }
        // Editors never apply server packages or resources.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            EndResUpdate();
            return;
        }

		// These flags start pessimistic and are cleared as matching package or update entries are
		// found; the checks at the end of the method report whichever one stayed set.
		bool nothisversion = true;
		bool nothisplatform = true;
		bool hasGameVersion = false;
        bool gameVersionIngore = false;
        string gameVersionUrl = "";
        string updateDesc = "";
        bool needUpdate = false;
		
        // Scans the package URL list for entries of this platform (or channel when isFenbao is
        // true) and for generic -1 entries. A newer version means a required app update. A newer
        // m_maxVersion alone marks the update as one the player may skip (gameVersionIngore).
        // Otherwise only the description and URL are kept.
        System.Action<List<PackageURL>,bool > whileget = delegate(List<PackageURL> packUrl,bool isFenbao) 
        {
            int currentPlatform = (int)TortadorVersion.Instance.GetPublishSDKPlatform();
            if (isFenbao) currentPlatform = (int)TortadorVersion.Instance.GetLantaVexChannel();

            for (int packIndex = 0; packIndex < packUrl.Count; ++packIndex)
            {
                PackageURL gameVersionInfo = packUrl[packIndex];                
                bool pass = false;

                if (gameVersionInfo.platform == currentPlatform || gameVersionInfo.platform == -1)
                {
                    if (TortadorVersion.Instance.GetVersion(gameVersionInfo.version) > TortadorVersion.Instance.GetVersion(TortadorVersion.Instance.GetVersion(VersionType.PackageVersion)))
                    {
                        //有新版本
                        needUpdate = true;
                        pass = true;

                        gameVersionIngore = false;
                    }
                    else if (TortadorVersion.Instance.GetVersion(gameVersionInfo.m_maxVersion) > TortadorVersion.Instance.GetVersion(TortadorVersion.Instance.GetVersion(VersionType.PackageVersion)))
                    {
                        //需更新至这个大版本后才可继续游戏
                        needUpdate = true;
                        pass = true;

                        gameVersionIngore = true;
                    }
                    else
                    {
                        //不需要更新
                        updateDesc = gameVersionInfo.m_updateDesc;
                        gameVersionUrl = gameVersionInfo.update_url;
                    }

                    if (pass)
                    {
                        nothisversion = false;
                        nothisplatform = false;
                        hasGameVersion = true;

                        // When an update is offered, the description is run through the language
                        // lookup, while the no-update branch above stores it raw.
                        updateDesc = MultilingualSys.GetLangContent(gameVersionInfo.m_updateDesc);
                        gameVersionUrl = gameVersionInfo.update_url;
                    }

                    // An exact platform entry ends the scan. A generic -1 entry gets the channel
                    // id and ".apk" appended to its URL, and scanning goes on.
                    if(gameVersionInfo.platform == currentPlatform)
                    { break; }

                    gameVersionUrl = gameVersionUrl + TortadorVersion.Instance.GetLantaVexChannel() + ".apk";
                }
            }
        };

        // Only Android, for FenBao or flexion builds, reads the channel-specific package list;
        // every other case uses package_url keyed by SDK platform.
        if (Application.platform == RuntimePlatform.Android)
        {
            if ((TortadorVersion.Instance.GetPublishSDKPlatform() == ENUM_SDK_PLATFORM.ESP_FenBao) || LocalSys.Instance.ISFlexion())
            {
                whileget(m_versionInfo.fenbao_package_url, true);
            }
            else
            {
                whileget(m_versionInfo.package_url, false);
            }
        }
        else
        {
            whileget(m_versionInfo.package_url, false);
        }
        ResourceSys.InitCry();
        tortador.CDLoginData loginData = CNetSys.GetLocalLoginData();
        // Cleared so that only entries for this pass are collected.
        m_platformUpdateInfoLs.Clear();
        for (int i = 0; i < m_versionInfo.update_package_info.Count; i++)
        {
            UpdatePackageInfo packageInfo = m_versionInfo.update_package_info[i];
            
            // Only entries for the exact installed game version are considered.
            if (packageInfo.version.Equals(m_gameVersion))
            {
                nothisversion = false;
                for (int j = 0; j < packageInfo.app_update_info.Count; j++)
                {
                    AppUpdateInfo platInfo = packageInfo.app_update_info[j];

                    List<int> testSvrIDLs = new List<int>();
                    if (!string.IsNullOrEmpty(platInfo.m_testSvrIDLs))
                    {
                        // m_testSvrIDLs is a comma list of zone ids; tokens that do not parse as
                        // integers are dropped. A non-empty list limits the entry to logged-in
                        // players whose zid appears in it, so a player with no saved login data
                        // skips it.
                        string[] svrIDLsStr = platInfo.m_testSvrIDLs.Split(new char[] { ',' });
                        if(svrIDLsStr != null)
                        {                            
                            for (int svrStrIdx = 0; svrStrIdx < svrIDLsStr.Length; ++svrStrIdx )
                            {                                
                                int svrID = 0;                                
                                if(int.TryParse(svrIDLsStr[svrStrIdx],out svrID))
                                {
                                    testSvrIDLs.Add(svrID); 
                                }
                            }
                        }
                    }

                    if (testSvrIDLs.Count > 0
                        && (loginData == null || !testSvrIDLs.Contains(loginData.zid)))
                    { continue; }

                    //判断是本平台
                    if (platInfo.appNameIndex == (int)TortadorVersion.Instance.GetAppNameEnum() || TortadorVersion.Instance.GetAppNameEnum() == EnumAppName.xgame)
                    {
                        nothisplatform = false;                        
                        AddPlatformUpdateInfo(platInfo);
                    }
                    //通用平台
                    if (platInfo.appNameIndex == 0)
                    {
                        nothisplatform = false;                        
                        AddPlatformUpdateInfo(platInfo);
                    }                    
                }
            }
        }
        // Stored before branching, so the package description and URL are available even when no
        // app update is shown.
        TortadorVersion.Instance.SetPackageInfo(updateDesc, gameVersionUrl);
        // A game update prompt takes priority. The resource check then runs only from that
        // prompt's callbacks, and otherwise only when both version and platform were found.
        if (hasGameVersion)
        {
            
            HandleIgnoreGameUpdate(gameVersionIngore, gameVersionUrl, updateDesc);
        }
        else
        if(!nothisversion && !nothisplatform)
        {
            CheckIsNeedUpdateRes();
        }

        // The two failure checks run after the branch above; neither can fire on the
        // hasGameVersion path, because that path clears both flags.
        if (nothisversion)
        {//没找到这个大版本          
            CDebug.LogError("update error no this version " + m_gameVersion);
            EndResUpdate();
            return;
        }

        if (nothisplatform)
        {//没找到这个平台
            CDebug.LogError("update error no this platform " + TortadorVersion.Instance.GetPublishSDKPlatform());
            EndResUpdate();	
        }
	}

	//之处重复平台但不同版本资源的情况。如版本号较大的保留，版本号一样则使用最优先的平台记录
    void AddPlatformUpdateInfo(AppUpdateInfo platInfo)
    {
        // Entries are matched by version only. The first one is kept, unless it is the generic 0
        // entry and the new one is platform-specific, which then replaces it. Two specific entries
        // with the same version keep the first.
        AppUpdateInfo samePlatInfo = m_platformUpdateInfoLs.Find(delegate(AppUpdateInfo findValue) { return findValue.version == platInfo.version; });
        if (samePlatInfo == null)
        {
            m_platformUpdateInfoLs.Add(platInfo);
        }
        else if (platInfo.appNameIndex != 0 && samePlatInfo.appNameIndex == 0)
        {
            m_platformUpdateInfoLs.Remove(samePlatInfo);
            m_platformUpdateInfoLs.Add(platInfo);
        }
    }

	private void CheckIsNeedUpdateRes()
	{
        // Must run before CheckLangAndMD5, which compares against m_localMD5Json.
        ReadLocalMD5();

        for (int i = 0; i < m_platformUpdateInfoLs.Count; i++)
		{
            AppUpdateInfo platInfo = m_platformUpdateInfoLs[i];
            for (int j = 0; j < platInfo.UpdateInfo.Count; j++)
            {//不同平台不同版本下载列表
                UpdateInfo asset = platInfo.UpdateInfo[j];
                if (m_updateMgr.ContainsKey(asset.name))
                {
                    // Only asset names with a registered updater are queued; DLL assets are
                    // mutually exclusive, so only the newest DLL is kept.
                    AddUpdateInfo(new CUpdateManager(m_updateMgr[asset.name], asset, platInfo.version, platInfo.appNameIndex), asset.name == "DLL");
                }
                if (!platInfo.ignore)
                {
                    m_ignoreRessUpdate = false;
                }
            }
        }

        //进行列表排序，按照版本号大小升序
        m_updateMgrLs.Sort(RessCompare);

        CheckLangAndMD5();
		CheckUpdate();
    }

    /// <summary>
    /// 同版本类型的只取最优先的，如特殊dll，有两个all和IOS，若含有ios则取ios，否则取all
    /// </summary>
    /// <param name="updateMgr"></param>
    /// <param name="mutex"></param>
    void AddUpdateInfo(CUpdateManager updateMgr, bool mutex)
    {
        // Entries without a name are never queued.
        if (string.IsNullOrEmpty(updateMgr.m_updateInfo.name))
        { return; }

        if (mutex)
        {
            // Among mutex entries with the same name, the higher version replaces the older one;
            // an equal or lower version is dropped.
            CUpdateManager findValue = m_updateMgrLs.Find(delegate (CUpdateManager findValueTemp)
            { return findValueTemp.m_updateInfo.name == updateMgr.m_updateInfo.name; });
            if (findValue == null)
            {
                m_updateMgrLs.Add(updateMgr);
            }else if (TortadorVersion.Instance.GetVersion(findValue.m_version) < TortadorVersion.Instance.GetVersion(updateMgr.m_version))
            {//若当前版本大于旧的，直接完全替换
                m_updateMgrLs.Remove(findValue);
                m_updateMgrLs.Add(updateMgr);
            }
        }
        else
        {
            m_updateMgrLs.Add(updateMgr);
        }
    }

    /// <summary>
    /// 打开大版本更新URL
    /// </summary>
    /// <param name="url"></param>
	void OpenGameUpdateURL(string url){
		// With no URL there is nothing to open, so the flow goes on to the resource update
		// instead.
		if (!string.IsNullOrEmpty (url)) {
			Application.OpenURL (url);
		} else {
            //若URL为空依然走资源更新
            CheckIsNeedUpdateRes();
		}
	}

	private void CheckUpdate()
    {
        // An empty queue, whether from no assets or from every one being filtered out by MD5, ends
        // the flow without a prompt.
        if (m_updateMgrLs.Count > 0)
        {
			HandleIgnoreResUpdate();
		}
		else
		{
			EndResUpdate ();
		}
	}

    void HandleIgnoreGameUpdate(bool ignore,string url,string updateDesc)
    {
		// The OK callback opens the store URL, except in flexion, where it goes on to the resource
		// update.
		var cb1 = new HandleErrorWindow.CallBack ( (p1,p2) =>
			{   
                if (LocalSys.Instance.ISFlexion())
                {
                    CheckIsNeedUpdateRes();
                }
                else
                {
                    OpenGameUpdateURL(url);
                }
			});

		var cb2 = new HandleErrorWindow.CallBack ( (p1,p2) =>
			{   
            CheckIsNeedUpdateRes();
			});

        // For a skippable update, a second callback lets the player decline and continue with
        // resources. A required update sets only the OK callback, so the player can only go to the
        // store URL.
        if (ignore)
        {
		if (string.IsNullOrEmpty(updateDesc)) {
			HandleErrorWindow.m_contentStr = GetUpdateTxt (6);
		} else {
			HandleErrorWindow.m_contentStr = updateDesc;
		}
        HandleErrorWindow.m_okCallBack = cb1;
        HandleErrorWindow.m_noCallBack = cb2;

        // Arabic layouts set an extra window status before the common one.
        if (LocalSys.Instance.IsArab)
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 111, "");

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 108, "");
        }
        else
        {
		if(string.IsNullOrEmpty(updateDesc))
		{
			HandleErrorWindow.m_contentStr = GetUpdateTxt(5);
		}
		else
		{
			HandleErrorWindow.m_contentStr = updateDesc;
		}
		HandleErrorWindow.m_okCallBack = cb1;
        if (LocalSys.Instance.IsArab)
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 110, "");

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 109, "");
        }
    }

	void HandleIgnoreResUpdate()
	{
        int updateSize = 0;
        string lastPublishedResVersion = "";
        // Sums every queued module's size in bytes and keeps the highest version string for the
        // prompt text.
        for (int i = 0; i < m_updateMgrLs.Count; i++)
        {
            updateSize += m_updateMgrLs[i].m_updateInfo.size;
            if (string.IsNullOrEmpty(lastPublishedResVersion) || 
                TortadorVersion.Instance.GetVersion(m_updateMgrLs[i].m_version) > TortadorVersion.Instance.GetVersion(lastPublishedResVersion))
            {
                lastPublishedResVersion = m_updateMgrLs[i].m_version;
            }
        }
        // Bytes to megabytes with a floor of 0.01. For example, 524288 bytes gives 0.50MB and 1000
        // bytes gives 0.00095, which is raised to 0.01MB, so the prompt never shows 0.00MB.
        float sizeNum = updateSize*1f / 1024 / 1024;
        if (sizeNum < 0.01f)
        {
            sizeNum = 0.01f;
        }
        string ressMBSize = sizeNum.ToString("0.00") + "MB";

        // When every entry is ignorable, the player may decline and EndResUpdate runs at once.
        // Otherwise only the confirm callback is set.
        if (m_ignoreRessUpdate)
        {
            string msgToPlayer = GetUpdateTxt(3);
            // Prompt 3 and prompt 2 are filled with the newest version and the size string.
            msgToPlayer = TextData.GetText(msgToPlayer, lastPublishedResVersion, ressMBSize);
            HandleErrorWindow.m_contentStr = msgToPlayer;

            var cb1 = new HandleErrorWindow.CallBack((p1, p2) =>
            {
                BeginResUpdate();
            });

            var cb2 = new HandleErrorWindow.CallBack((p1, p2) =>
            {
                EndResUpdate();
            });

            HandleErrorWindow.m_okCallBack = cb1;
            HandleErrorWindow.m_noCallBack = cb2;

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 108, "");
        }
        else
        {
            //direct to update              
            string msgToPlayer = GetUpdateTxt(2);
            msgToPlayer = TextData.GetText(msgToPlayer, lastPublishedResVersion, ressMBSize);
            HandleErrorWindow.m_contentStr = msgToPlayer;

            var cb1 = new HandleErrorWindow.CallBack((p1, p2) =>
            {
                BeginResUpdate();
            });

            HandleErrorWindow.m_okCallBack = cb1;
            //若是小包强制更新  那么就不弹出确定按钮不让用户取消掉
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 109, "");
        }
	}

	/// <summary>
	/// Shows the progress window before the first module starts.
	/// </summary>
	private void BeginResUpdate()
    {
        ShowUI();
        BeginResModuleUpdate();
	}

	private void EndResUpdate()
    {
        // Persists m_resVersion, which holds the last successful module's version, or the stored
        // version after a failure.
        HandleErrorWindow.m_contentStr = GetUpdateTxt(8);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 107, "");

        TortadorVersion.Instance.SetVersion(VersionType.Resource, m_resVersion);
		// With no published version found on the server, the installed package version is stored
		// instead.
		if (string.IsNullOrEmpty (m_publishAppVersion)) {
			m_publishAppVersion = TortadorVersion.Instance.GetVersion(VersionType.PackageVersion);
		}
		TortadorVersion.Instance.SetVersion(VersionType.PublishedAppVersion, m_publishAppVersion);
		// The updater components are destroyed here, so any later call that uses m_updateMgr
		// values would touch destroyed components.
		foreach (var item in m_updateMgr) {
			Destroy (item.Value);
		}

        m_isUpdating = false;
        ShowUI(false);
        // The end callback learns whether any module asked for a restart.
        m_onEndUpdate(m_needRestart);
    }

	/// <summary>
	/// Runs the module at m_currentUpdateIndex; its completion calls EndResModuleUpdate, which
	/// advances the index and calls back here, until the index passes the end and EndResUpdate
	/// runs.
	/// </summary>
	private void BeginResModuleUpdate(){
		if (m_currentUpdateIndex < m_updateMgrLs.Count) {
			CUpdateManager curUpdMgr = m_updateMgrLs [m_currentUpdateIndex];

			// The download folder is base/gameVersion/gameEnum/moduleVersion/; SMT builds use the
			// update server base instead of the CDN.
			string verPath =Constants.M_CDN_URL + m_gameVersion+"/"+curUpdMgr.m_gameEnum+"/"+curUpdMgr.m_version + "/";
			if (LocalSys.Instance.IsSMT()) {
				verPath = Constants.UPDATE_URL + m_gameVersion +"/"+ curUpdMgr.m_gameEnum + "/" + curUpdMgr.m_version + "/";
			}
			// Passes a 1-based position and total for progress text, for example 2 of 5 for the
			// second queued module.
			curUpdMgr.m_updateBase.Init (m_currentUpdateIndex + 1, m_updateMgrLs.Count, curUpdMgr.m_version, verPath);
			curUpdMgr.m_updateBase.BeginUpdate (curUpdMgr.m_updateInfo, new UpdateEndCB (EndResModuleUpdate));
		} else {
			EndResUpdate ();
		}
	}

	/// <summary>
	/// Handles one module's result as bit flags. DownloadFail takes priority over the others;
	/// NeedRestart and TryFile both advance and record the MD5, and NoFile is accepted only as the
	/// exact value.
	/// </summary>
	private void EndResModuleUpdate(int type,int updateResult, string version,string md5,string lang){
        //如果失败
		var cb1 = new HandleErrorWindow.CallBack ( (p1,p2) =>
			{   
                // On China channels a failed download ends the flow; elsewhere the same module is
                // retried, because the index was not advanced.
                if (LocalSys.Instance.IsChinaChannel())
                {
                    EndResUpdate();
                }
                else
                {
				    BeginResModuleUpdate ();
                }
			});
		if (( updateResult & (int)UpdateType.DownloadFail)!=0) {
			// Reverts the in-memory resource version to the stored one, so a failed module does
			// not record a version it did not install.
			m_resVersion = TortadorVersion.Instance.GetVersion (VersionType.Resource);
			HandleErrorWindow.m_contentStr = GetUpdateTxt (9);
			if ((updateResult & (int)UpdateType.MD5Fail) != 0) {
				HandleErrorWindow.m_contentStr = GetUpdateTxt (10);
			}
			HandleErrorWindow.m_okCallBack = cb1;
			m_isUpdateSuc = false;
            TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.error_ui_window,true, 109, "");

		} else if ((updateResult & (int)UpdateType.NeedRestart) != 0 ) {
            m_currentUpdateIndex++;
			// Key format is version-type-lang, such as "1.2.3-Lua-en", the same layout
			// CheckLangAndMD5 builds for its lookup.
			string md5key = version + "-" + ((UpdateType)type).ToString()+"-"+lang.ToLower();
			SetLocalMD5 (md5key, md5);
			m_needRestart = true;
            m_resVersion = version;
            BeginResModuleUpdate ();
		}else if ((updateResult & (int)UpdateType.TryFile)!=0 ||  updateResult == (int)UpdateType.NoFile) {
            m_currentUpdateIndex++;
            //设置本地MD5 不需要重启需要重新开始
			string md5key = version + "-" + ((UpdateType)type).ToString()+"-"+lang.ToLower();
			SetLocalMD5 (md5key, md5);
            m_resVersion = version;
			BeginResModuleUpdate();
		}
	}

    //Mark   when need show or hide updateUI 
    private void ShowUI(bool show = true)
    {
        // Hiding also goes through HandleUpdateWindow's singleton, not m_unpackWin.
        HandleUpdateWindow.Instance.ShowUI(show);
    }

    /// <summary>
    /// 读取本地ress.cf 
    /// </summary>
	private void ReadLocalMD5()
	{
		// Loads the whole MD5 record file; when it is absent, an empty JsonData stands in so that
		// later key lookups and writes have an object to work on.
		string path = Application.persistentDataPath+"/ress.cf";
		if (File.Exists (path)) {
			using (Stream fs = File.OpenRead (path)) {
				//创建缓冲区
				byte[] buffer = new byte[fs.Length];
				fs.Read (buffer, 0, buffer.Length);
				//文件流关闭,文件解除锁定
				fs.Close ();
				m_localMD5Json = LitJson.JsonMapper.ToObject (System.Text.Encoding.UTF8.GetString (buffer));	
			}
		} else {
			m_localMD5Json = new JsonData ();
		}
	}

    /// <summary>
    /// 2017/01/10整个检查流程弃用 该方法
    /// </summary>
	private void CheckMD5()
	{
        
		// Keeps only modules newer than RESS_VERSION whose stored MD5 for version-name is missing
		// or different.
		List<CUpdateManager> updateMgrLsTemp = new List<CUpdateManager>();
		for (int i = 0; i < m_updateMgrLs.Count; i++)
        {
			string key = m_updateMgrLs[i].m_version+"-"+m_updateMgrLs[i].m_updateInfo.name;
			string md5 = m_updateMgrLs [i].m_updateInfo.md5;

			if (TortadorVersion.Instance.GetVersion (m_updateMgrLs [i].m_version) > TortadorVersion.Instance.GetVersion (Constants.RESS_VERSION)) {
				if (m_localMD5Json != null && TortaDorTools.JsonDataContainsKey (m_localMD5Json, key) && m_localMD5Json [key].ToString () == md5) {
					//不需要重新下载
				} else {
					updateMgrLsTemp.Add (m_updateMgrLs [i]);
				}
			}
		}
		m_updateMgrLs.Clear();
		m_updateMgrLs = updateMgrLsTemp;
	}

    /// <summary>
    /// 只需要Md5对应版本，类型，语言即可 
    /// </summary>
    private void CheckLangAndMD5()
    {
        // Filters the queue in place of the loaded list. Language-neutral modules at or below
        // RESS_VERSION are dropped. Language modules are dropped when older than RESS_VERSION and
        // not equal to the package version. Any module whose recorded MD5 matches is dropped as
        // already installed.
        List<CUpdateManager> updateMgrLsTemp = new List<CUpdateManager>();
        for (int i = 0; i < m_updateMgrLs.Count; i++)
        {
            string lang = m_updateMgrLs[i].m_updateInfo.lang.ToLower();
            string key = m_updateMgrLs[i].m_version + "-" + m_updateMgrLs[i].m_updateInfo.name + "-" + lang;
            string md5 = m_updateMgrLs[i].m_updateInfo.md5;
                
            bool isSkip = false;
            if (lang == "")
            {
                if (TortadorVersion.Instance.GetVersion(m_updateMgrLs[i].m_version) <= TortadorVersion.Instance.GetVersion(Constants.RESS_VERSION))
                {
                    isSkip = true;
                }
            }
            else
            {
                string packageVersion = TortadorVersion.Instance.GetVersion(VersionType.PackageVersion);
                if (TortadorVersion.Instance.GetVersion(packageVersion) != TortadorVersion.Instance.GetVersion(m_updateMgrLs[i].m_version)
                    && TortadorVersion.Instance.GetVersion(m_updateMgrLs[i].m_version) < TortadorVersion.Instance.GetVersion(Constants.RESS_VERSION))
                {
                    isSkip = true;
                }
            }
            
            // The MD5 match runs after the version rules, so it can only add skips, never undo
            // one.
            if (m_localMD5Json != null && TortaDorTools.JsonDataContainsKey(m_localMD5Json, key) && m_localMD5Json[key].ToString() == md5)
            {
                    //不需要重新下载
                isSkip = true;
                Debug.Log("CheckLangAndMD5 md5 skip=>" + m_updateMgrLs[i].m_version);
            }
            if (!isSkip)
            {
                updateMgrLsTemp.Add(m_updateMgrLs[i]);
            }
        }
        // The list is replaced, not edited, so the indices used above stay valid during the loop.
        m_updateMgrLs.Clear();
        m_updateMgrLs = updateMgrLsTemp;
    }

	/// <summary>
	/// Each call rewrites the whole file, so a crash between modules keeps the record of every
	/// module finished so far.
	/// </summary>
	private void SetLocalMD5(string name,string md5){
		JsonData jdata = new JsonData (md5);
		m_localMD5Json [name] = md5;
		SaveLocalMD5File ();
	}

	/// <summary>
	/// Write errors are logged and not rethrown, so the flow goes on even when the MD5 record could
	/// not be saved.
	/// </summary>
	private void SaveLocalMD5File(){
		try{
			StreamWriter sw = new StreamWriter (Application.persistentDataPath+"/ress.cf");

			string t = LitJson.JsonMapper.ToJson(m_localMD5Json);
			sw.Write(t);
			sw.Close();	

		}catch (Exception e) {
			CDebug.LogError ("version file error:"+e.Message);
		}
	}


    #region 2017/01/13  add
    /// <summary>
    /// Returns a negative, zero or positive difference of the numeric versions, which List.Sort
    /// uses for ascending order; for example, versions 5 and 3 give 2, so 3 sorts first.
    /// </summary>
    static int RessCompare(CUpdateManager x, CUpdateManager y)
    {
        return TortadorVersion.Instance.GetVersion(x.m_version) - TortadorVersion.Instance.GetVersion(y.m_version);
    }
    #endregion
}
