/*
 * Starts the ReYun analytics SDK with an app key chosen by channel or SDK platform, then listens
 * on EventSys to report logins and level milestones. Login and character creation both trigger a
 * level check. m_sendEventLv remembers the last level checked this session, so each milestone
 * event (levels 1, 7 and 15) fires only on the first check that reaches it.
 */
using UnityEngine;
public class ReYunDataSys : ISystem
{
    private const string DFWS_KEY = "REYUN_APPKEY_PLACEHOLDER_1";
    private const string RYWS_KEY = "REYUN_APPKEY_PLACEHOLDER_2";
    private const string TORTADOR_RY_KEY = "REYUN_APPKEY_PLACEHOLDER_3";

    private const string CREATE_ROLE = "event_1";
    private const string LEVEL_7 = "event_2";
    private const string LEVEL_15 = "event_3";

    public static ReYunDataSys Instance;
    /// <summary>
    /// Starts at 0 each session, so the first check after login at level 20 sends all three
    /// milestones once.
    /// </summary>
    private int m_sendEventLv = 0;
    bool m_hasInit = false;
    /// <summary>
    /// The m_hasInit guard keeps a second Init from initializing the SDK again or adding duplicate
    /// handlers.
    /// </summary>
    public override void Init()
    {
        if (m_hasInit)
            return;
        m_hasInit = true;

        base.Init();
        Instance = this;

        InitSDK();
        EventSys.Instance.AddHander(EEventType.DataEyeLogin, (eventId, ps1, ps2) =>
        {
            Login();
            LevelUP();
        });
        EventSys.Instance.AddHander(EEventType.CreateCharacterSuc, (eventId, ps1, ps2) =>
        {
            LevelUP();
        });

        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (eventId, ps1, ps2) =>
        {
            LevelUP();
        });
    }

    /// <summary>
    /// Uses the channel key when CheckISEZFUNChanel passes, otherwise a per-platform key. Any other
    /// platform skips ReYunPlugin.Init entirely.
    /// </summary>
    private void InitSDK()
    {
        if (TortadorVersion.Instance.CheckISEZFUNChanel())
        {
            ReYunPlugin.Init(TORTADOR_RY_KEY, GameRoot.Instance.GetChannelName());
        }
        else
        {
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex)
            {
                ReYunPlugin.Init(DFWS_KEY, GameRoot.Instance.GetChannelName());
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
            {
                ReYunPlugin.Init(RYWS_KEY, GameRoot.Instance.GetChannelName());
            }
        }
    }

    /// <summary>
    /// Registers and then logs in using the same network UID converted to a string.
    /// </summary>
    private void Login()
    {
        ulong uid = GameRoot.GetGameSystem<CNetSys>().UID;
        ReYunPlugin.Register(uid.ToString());
        ReYunPlugin.Login(GameRoot.GetGameSystem<CNetSys>().UID.ToString());

    }

    /// <summary>
    /// Sends every milestone that lies above the last level checked and at or below the current
    /// level. For example, going from 3 to 16 sends the level 7 and level 15 events. Once 15 is
    /// reached, later calls return at once.
    /// </summary>
    private void LevelUP()
    {
        if (m_sendEventLv >= 15)
        {
            return;
        }

        if(m_sendEventLv < 1 && CAccMgr.Instance.Level >= 1)
        {
            ReYunPlugin.SentEvent(CREATE_ROLE);
        }

        if (m_sendEventLv < 7 && CAccMgr.Instance.Level >= 7)
        {
            ReYunPlugin.SentEvent(LEVEL_7);
        }

        if (m_sendEventLv < 15 && CAccMgr.Instance.Level >= 15)
        {
            ReYunPlugin.SentEvent(LEVEL_15);
        }

        // Updated even when no event fired, so the same level never triggers its milestone twice.
        m_sendEventLv = CAccMgr.Instance.Level;

    }

}
