/// <summary>
/// Runs the JuXian scene state by handing its work to one of two mode objects, chosen from the game
/// type in the loaded map request. Enter resets the shared progress to 0, raises the frame rate,
/// picks and initialises the mode, and sets up sounds. For certain locales it also attaches a
/// language-specific child model and toggles an effect object. EnterBase later sets progress to 1,
/// and Leave clears the mode and restores the UI frame rate.
/// </summary>
public class JuXianState : BaseGameState {
    private CJuxianNomalType m_normalJuxian = new CJuxianNomalType();
    private CPveTeamWaitType m_pveTeamWaitJuxian = new CPveTeamWaitType();
    private CJuxianBaseType m_currentJuxian;
    private EnumJuxianType m_curreytJuxianType;

    public override void Init() {
        base.Init();
    }

    public override void Enter() {
        this.m_changeProgress = true;
        BaseGameState.m_progressValue = 0f;
        // Paired with Leave, which sets the rate back to GameRoot.ms_uiFPS.
        UnityEngine.Application.targetFrameRate = GameRoot.ms_gameFPS;
        this.ChoseGameType();
        // ChoseGameType must run first, because Init is called on whatever mode it assigned.
        this.m_currentJuxian.Init();
        this.InitSounds();
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsHuaWeiOverSea() || LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()) || LocalSys.Instance.Language == EnumLocalLanguage.tr || LocalSys.Instance.Language == EnumLocalLanguage.ru) {
            var lang = MultilingualSys.Instance.GetLang();
            UnityEngine.GameObject temp = UnityEngine.GameObject.Find("JXZ_pabang");
            if (temp != null) {
                // The asset name is built from the current language in lower case. For example, a
                // language value printed as "EN" loads JXZ_pabangChild_en.
                UnityEngine.GameObject child = (UnityEngine.GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "JXZ_pabangChild_" + lang.ToString().ToLower(), RessStorgeType.RST_Never, false, false);
                child.transform.parent = temp.transform;
                child.transform.localPosition = UnityEngine.Vector3.zero;
                child.transform.localRotation = UnityEngine.Quaternion.Euler(UnityEngine.Vector3.zero);
                child.transform.localScale = UnityEngine.Vector3.one;
            }
            UnityEngine.GameObject leiHuo = UnityEngine.GameObject.Find("JXZ_FX-mesh-mesh");
            // Within these locales, the effect object is shown only when IsArab is true and hidden
            // otherwise.
            if (leiHuo) {
                if (LocalSys.Instance.IsArab) {
                    NGUITools.SetActive(leiHuo, true);
                } else {
                    NGUITools.SetActive(leiHuo, false);
                }
            }
        }
        base.Enter();
    }

    public static UnityEngine.Vector3 TeamFubenPosition = UnityEngine.Vector3.zero;

    public override void EnterBase() {
        BaseGameState.m_progressValue = 1f;
    }

    private void InitSounds() {
        SoundManager.instance.InitSounds(EnumSceneType.EST_Juxian);
    }

    public override void Leave() {
        base.Leave();
        // The scene is exited only when moving to a different state, so re-entering this same
        // state keeps it loaded.
        if (GameRoot.Instance.GetWillStateType() != EGameStateType.JuXianZhuangState) {
            SceneManager.Instance.Exit(true, true);
        }
        UnityEngine.Application.targetFrameRate = GameRoot.ms_uiFPS;
        if (this.m_currentJuxian != null) {
            this.m_currentJuxian.Clear();
        }
    }

    public override EGameStateType GetStateType() {
        return EGameStateType.JuXianZhuangState;
    }

    private void ChoseGameType() {
        // LoadingState fills m_reqmap for this state before entry. Any value other than the two
        // handled types leaves m_currentJuxian as it was.
        this.m_curreytJuxianType = (EnumJuxianType)LoadingState.m_reqmap.m_GameType;
        switch (this.m_curreytJuxianType) {
            case EnumJuxianType.EJT_Normal:
                this.m_currentJuxian = this.m_normalJuxian;
                break;
            case EnumJuxianType.EJT_PveTeamWait:
                this.m_currentJuxian = this.m_pveTeamWaitJuxian;
                break;
            default:
                break;
        }
    }
}
