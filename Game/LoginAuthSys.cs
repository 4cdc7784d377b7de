/*
 * Runs the login flow as a game system. Init builds the account and server managers and subscribes
 * to two events: login-to-server success and open create-character. On login success it reports
 * player data to platform SDKs on some builds, releases itself and switches to the main city
 * state. The character manager is only created, as a component on this object, when the
 * create-character event arrives.
 */
using UnityEngine;

public class LoginAuthSys : ISystem
{
    private AuthAccount aaMgr;
    public AuthServer asMgr;
    public AuthCharacter acMgr;
    private bool m_hasInit;


    public override void Init()
    {
        // Guards against a second Init registering the login handlers twice.
        if (m_hasInit)
            return;
        m_hasInit = true;
        base.Init();
        InitAccountMgr();
        InitServerMgr();

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerLoginToSvrSuc, OnPlayerLoginToSvrSuc);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenCreateCharacterWindow, ShowCreateCharacterWindow);
    }


    public override void Reset()
    {
        base.Reset();
    }

    public override void Release()
    {
        base.Release();

        // acMgr stays null until the create-character event fires, so a login that goes straight
        // to the main city skips this.
        if (acMgr != null)
        {
            acMgr.Release();
            Destroy(acMgr);
        }
    }

    void InitAccountMgr()
    {
        aaMgr = new AuthAccount();
        aaMgr.Init();
    }

    void InitServerMgr()
    {
        asMgr = new AuthServer();
        asMgr.Init();
    }

    void InitCharacterMgr(bool p1, int p2)
    {
        acMgr = TortaDorTools.GetOrAddComponent<AuthCharacter>(gameObject);
        // Init runs on every create-character event, including when the component already existed.
        acMgr.Init(p1, p2);
    }

    void OnPlayerLoginToSvrSuc(EEventType eventId, object param1, object param2)
    {
        if (AppsFlyerMgr.CheckNeedAppFlyer())
        {
            AppsFlyerMgr.RecordUserInfo();
        }

        // Only these four SDK platforms show the in-game menu and get zone data: the zone's sid
        // and name plus the account's RID, level and name, all as strings.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            int ServerID = CNetSys.Instance.getCurZoneNode().sid;
            string ServerName = CNetSys.Instance.getCurZoneNode().name;
            SMT_GVSDKSys.GVShowMenuBtn(ServerID.ToString(), CAccMgr.Instance.RID.ToString());//展示盘外，登录完成后调用
            SMT_GVSDKSys.GVShowCPZoneID(ServerID.ToString(), CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.Level.ToString(), CAccMgr.Instance.Name, ServerName);
            SMT_GVSDKSys.ShouldShowAD = true;

        }

        // Release runs before LoadScene, so any character component is destroyed before the main
        // city state change is raised.
        Release();
        LoadScene();

    }

    void LoadScene()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            eventSys.AddEvent(EEventType.ChangeGameState, EGameStateType.MainCityState);
        }

        //登录后发送获取动态表格的命令
        MainCityState mainCityState = (MainCityState)GameRoot.Instance.GetState(EGameStateType.MainCityState);
        // The cast assumes GetState returns a MainCityState for this key; its network data is
        // reset right after the change event is raised.
        mainCityState.ResetNetData();
        //向svr发送登陆信息( client log )
        SendResourceLog();
    }

    void SendResourceLog()
    {
        ResourceChecker.SendLog();
    }

    void ShowCreateCharacterWindow(EEventType eventID, object p1, object p2)
    {
        // The create-character event passes (bool changeState, int type); the component is reused
        // if already on this object.
        InitCharacterMgr((bool)p1, (int)p2);
    }
}
