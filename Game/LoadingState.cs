/// <summary>
/// Drives the transition into the next game state. Enter picks the scene to load from the state
/// GameRoot will switch to, then starts a blocking load for character creation and an asynchronous
/// load otherwise. Both loads wait for the loading window, swap scene asset bundles, wait out any
/// language switch, make GameRoot leave the previous state and start the game systems if needed.
/// They finish by flagging completion through static fields and SetLoadSceneCompelete. Static
/// fields also carry the parsed map request and the load progress for other states to read, as
/// JuXianState does with m_reqmap.
/// </summary>
public class LoadingState : BaseGameState {
    private float begainProgress;
    private bool m_isChangeResolution;
    private string m_loadSceneName = "";
    private float m_progressScale = 1f;
    private static float m_progressValue;
    private static bool _m_loadSceneComplete;
    public static string m_configFileName = "11";
    public static tools.MapData.ReqMap m_reqmap;
    public static bool IsNeedStopBg;

    public override void Enter() {
        EGameStateType willStateType = GameRoot.Instance.GetWillStateType();
        EGameStateType type = willStateType;
        switch (type) {
            case EGameStateType.LoginState:
                this.m_loadSceneName = "Login";
                break;

            case EGameStateType.SelectCharState:
                this.m_loadSceneName = "Character Creation";
                break;

            case EGameStateType.MainCityState:
                // Besides choosing the scene, this case asks the MainCityState instance to load
                // its data before the scene load starts.
                this.m_loadSceneName = "zhucheng_02";
                ((MainCityState)GameRoot.Instance.GetState(EGameStateType.MainCityState)).LoadMainCityData();
                break;

            case EGameStateType.PVPState:
                this.m_loadSceneName = "Scenejingjichang";
                break;

            case EGameStateType.CreateCharacterState:
                this.m_loadSceneName = "SceneCreate_01";
                break;

            case EGameStateType.GameState:
            case EGameStateType.JuXianZhuangState:
            case EGameStateType.PreapareCommonState:
                // These states load the scene named in their map file, so the map request must be
                // read first. For example, an m_sceneName of Assets/Scenes/Foo.unity yields Foo.
                SetConfigFile();
                this.m_loadSceneName = GetSceneName(m_reqmap.m_sceneName);
                break;

            case EGameStateType.GuildWarLastWeekRankState:
                this.m_loadSceneName = "Scenepaihangbang";
                break;

            default:
                CDebug.LogError("[no handle GameStateType]" + willStateType);
                break;
        }
        // Only character creation uses the blocking load; every other state goes through the
        // asynchronous load with its stepped progress.
        if (willStateType == EGameStateType.CreateCharacterState) {
            base.StartCoroutine(this.LoadSceneDsync());
        } else {
            base.StartCoroutine(this.LoadSceneAsyn());
        }
        this.m_changeProgress = false;
        // IsNeedStopBg is a one-shot flag: it is cleared when used, so the music stops for this
        // loading only.
        if (IsNeedStopBg) {
            IsNeedStopBg = false;
            SoundManager.instance.StopBGMusic();
        }
        // base.Enter is skipped while GameRoot's systems are not yet loaded; the coroutines start
        // them with StartLoadSys.
        if (GameRoot.isLoaded) {
            base.Enter();
        }
    }

    /// <summary>
    /// Derives the map file name from the current scene name, adding a pre_ prefix when
    /// Constants.IsSmallTw is set (scene Foo reads pre_Foo), and stores the parsed request in
    /// m_reqmap.
    /// </summary>
    public static void SetConfigFile() {
        m_configFileName = GameRoot.Instance.GetCurSceneName();
        if (Constants.IsSmallTw) {
            m_configFileName = "pre_" + m_configFileName;
        }
        m_reqmap = GetReqMap(m_configFileName);
    }

    /// <summary>
    /// Reads the whole map file at its MapFile resource path and deserializes the bytes as a
    /// protobuf ReqMap.
    /// </summary>
    public static tools.MapData.ReqMap GetReqMap(string fileName) {
        string path = TortaDorTools.GetResPath(UpdateType.MapFile, fileName, "");
        byte[] data = TortaDorTools.ReadFile(path);
        System.IO.Stream memStream = new System.IO.MemoryStream(data);
        return ProtoBuf.Serializer.Deserialize<tools.MapData.ReqMap>(memStream);
    }

    /// <summary>
    /// Keeps the part after the last '/' and before the first '.', so Maps/Town.v2.unity becomes
    /// Town, and a name with neither character comes back unchanged.
    /// </summary>
    public static string GetSceneName(string sceneName) {
        string[] cutPath = sceneName.Split(new char[] {
            '/'
        });
        string fileName = cutPath[cutPath.Length - 1];
        return fileName.Split(new char[] {
            '.'
        })[0];
    }

    public override EGameStateType GetStateType() {
        return EGameStateType.LoadingState;
    }

    public static float ProgressValue {
        get {
            return m_progressValue;
        }
    }

    public static bool m_loadSceneComplete {
        get {
            return _m_loadSceneComplete;
        }
        set {
            _m_loadSceneComplete = value;
        }
    }

    /// <summary>
    /// Blocking path: it starts the systems and leaves the old state before loading, then calls
    /// LoadLevel, which replaces the scene without progress steps.
    /// </summary>
    private System.Collections.IEnumerator LoadSceneDsync() {
        // The 0.4 s Android pause happens once per LoadingState instance, because
        // m_isChangeResolution stays true afterwards; both coroutines share this flag.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && !this.m_isChangeResolution) {
            yield return new UnityEngine.WaitForSeconds(0.4f);
            this.m_isChangeResolution = true;
        }
        // Waits for the loading window to finish, except when heading to LoginState, which skips
        // the wait.
        while (!HandleLoadingWindow.m_inLoadingDone && GameRoot.Instance.GetWillStateType() != EGameStateType.LoginState) {
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
        }
        // The old scene's bundles are unloaded before the next scene's bundle is loaded below.
        CSceneRessLoadSys.Instance.UnloadSceneAB();
        if (!GameRoot.isLoaded) {
            GameRoot.Instance.StartLoadSys();
            while (!GameRoot.isLoaded) {
                yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
            }
        }
        if (GameRoot.Instance.GetWillStateType() == EGameStateType.GameState || GameRoot.Instance.GetWillStateType() == EGameStateType.MainCityState) {
            TortaDorTools.LogCampTime("before state");
        }
        // If a language switch is in progress, its resource logic is cleared and the load pauses
        // until the switch leaves the Updating state.
        if (MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating) {
            MultilingualSys.Instance.ClearResourceLogic(false);
            while (MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating) {
                yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
            }
        }
        TortaDorTools.LogCampTime("Leave state");
        // The previous state is left only once systems and language are ready, and before the new
        // level loads.
        GameRoot.Instance.LeaveLastState();
        TortaDorTools.LogCampTime("Leave state");
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
        if (GameRoot.Instance.GetWillStateType() == EGameStateType.GameState) {
            TortaDorTools.LogCampTime("Load Game Lv");
        } else if (GameRoot.Instance.GetWillStateType() == EGameStateType.MainCityState) {
            TortaDorTools.LogCampTime("Load MainCity Lv");
        }
        CSceneRessLoadSys.Instance.LoadSceneAB(this.m_loadSceneName);
        UnityEngine.Application.LoadLevel(this.m_loadSceneName);
        _m_loadSceneComplete = true;
        yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
        _m_loadSceneComplete = true;
        GameRoot.Instance.SetLoadSceneCompelete();
    }

    private System.Collections.IEnumerator LoadSceneAsyn() {
        // Progress restarts at 0 for each load. While the loading window is still up it creeps by
        // 0.01 per frame, so 30 frames show 0.3.
        m_progressValue = 0f;
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && !this.m_isChangeResolution) {
            yield return new UnityEngine.WaitForSeconds(0.4f);
            this.m_isChangeResolution = true;
        }
        TortaDorTools.LogCampTime("Load Lv");
        while (!HandleLoadingWindow.m_inLoadingDone && GameRoot.Instance.GetWillStateType() != EGameStateType.LoginState) {
            m_progressValue += 0.01f;
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        CSceneRessLoadSys.Instance.UnloadSceneAB();
        if (MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating) {
            MultilingualSys.Instance.ClearResourceLogic(false);
            while (MultilingualSys.Instance.m_onSwitchLang == SwitchLangState.Updating) {
                yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.deltaTime);
            }
        }
        UnityEngine.AsyncOperation asyncOperation = null;
        CSceneRessLoadSys.Instance.LoadSceneAB(this.m_loadSceneName);
        if (Constants.RELEASE) {
            asyncOperation = UnityEngine.Application.LoadLevelAsync(this.m_loadSceneName);
        } else if (System.IO.File.Exists(UnityEngine.Application.persistentDataPath + "/TestScene.txt")) {
            string fileCotent = "";
            CABLoadSys.Instance.StartStreamFile(UnityEngine.Application.persistentDataPath + "/TestScene.txt", new ReadFileCB(delegate(byte[] bytes) {
                fileCotent = System.Text.Encoding.UTF8.GetString(bytes);
            }));
            while (string.IsNullOrEmpty(fileCotent)) {
                yield return new UnityEngine.WaitForEndOfFrame();
            }
            int sceneIndex = -1;
            if (int.TryParse(fileCotent, out sceneIndex)) {
                asyncOperation = UnityEngine.Application.LoadLevelAsync(sceneIndex);
            } else {
                asyncOperation = UnityEngine.Application.LoadLevelAsync(this.m_loadSceneName);
            }
        } else {
            asyncOperation = UnityEngine.Application.LoadLevelAsync(this.m_loadSceneName);
        }
        // The previous state is left after the new level has started loading but before it
        // activates.
        GameRoot.Instance.LeaveLastState();
        float targetProgress = 0f;
        // With activation held back, Unity's async load stops at 0.9 progress, so the loop below
        // ends there.
        asyncOperation.allowSceneActivation = false;
        while (asyncOperation.progress < 0.9f) {
            targetProgress = asyncOperation.progress;
            // Displayed progress chases the real progress in 0.05 steps, one per frame. For
            // example, at 0.12 against a target of 0.3 it goes 0.17, 0.22, 0.27, 0.32 and stops.
            while (m_progressValue < targetProgress) {
                m_progressValue += 0.05f;
                yield return new UnityEngine.WaitForEndOfFrame();
            }
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        // Once the load reaches 0.9, the display is stepped up to at least 1 before the scene may
        // activate.
        targetProgress = 1f;
        while (m_progressValue < targetProgress) {
            m_progressValue += 0.05f;
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        asyncOperation.allowSceneActivation = true;
        // On the first load, the game systems start here, after activation is allowed and before
        // waiting for the load to finish.
        if (!GameRoot.isLoaded) {
            TortaDorTools.LogCampTime("Init Sys");
            GameRoot.Instance.StartLoadSys();
            while (!GameRoot.isLoaded) {
                yield return new UnityEngine.WaitForEndOfFrame();
            }
            TortaDorTools.LogCampTime("Init Sys");
        }
        while (!asyncOperation.isDone) {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        // Completion is published through the static flag, the final progress value and GameRoot.
        _m_loadSceneComplete = true;
        m_progressValue = 1f;
        GameRoot.Instance.SetLoadSceneCompelete();
    }
}
