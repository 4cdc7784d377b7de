/// <summary>
/// 账号登录: PlayerLogin (name, password) gets the token from the login server, then raises
/// PlayerLoginSuc, or PlayerLoginFail.
/// </summary>
public class AuthAccount
{
    public void Init()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerLogin, OnPlayerLogin);
    }

    void OnPlayerLogin(EEventType eventID, object p1, object p2)
    {
        CNetSys net = CNetSys.Instance;
        string name = (string)p1;
        string pwd = (string)p2;
        net.LoginAccount(name, pwd, delegate(bool bConnected, ulong UID)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            if (!bConnected)
            {
                EventSys.Instance.AddEvent(EEventType.PlayerLoginFail);
                return;
            }
            // Another account starts with its own record.
            if (net.m_stClientData.name != name)
            {
                net.m_stClientData = new tortador.CDLoginData();
            }
            net.m_stClientData.name = name;
            net.m_stClientData.password = pwd;
            net.SaveLoginData();
            EventSys.Instance.AddEvent(EEventType.PlayerLoginSuc);
        });
    }
}
