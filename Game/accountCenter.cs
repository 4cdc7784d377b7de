/*
 * Shows the account panel with the player's name, prefixed by a guest or account text, and
 * switches the guest and account buttons to match the login type. Its buttons open the
 * registration window, close the panel, or log out through OnSwitchAccount.
 */
using UnityEngine;
using LitJson;

class accountCenter : WindowRoot
{
    override public void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        // Fields are filled only on open, so closing does not touch child widgets.
        if (open)
        {
            InitWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    override protected void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        // Clicks are dispatched by the clicked object's name, so renaming a widget in the prefab
        // silently disables its case.
        switch (gb.name)
        {
            case "switchAccBtn":
                OnSwitchAccount();
                break;
            case "bindAccBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.register_ui_window , RessType.RT_CommonWindow , true , 1);
                break;
            case "closebtn":
                InitWindow(false , 0);
            	break;
            default:
                break;
        }
    }

    void OnSwitchAccount()
    {
        // The token is reset first, before this panel is closed and the login window is shown.
        GameRoot.GetGameSystem<CNetSys>().ResetToken();

        InitWindow(false, 0);
        GameRoot.Instance.m_loadThrad.Close();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Logined_ui_window , false , 0 , "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true);
        CSDKData.SDKLogout();
    }

    void InitWindowDetail()
    {
        Transform nameLb = GetTrans("playerNameLabel");
        string text = "";

        // The login type selects both the text prefix and which one of the two buttons is visible.
        if (CNetSys.Instance.m_stClientData.m_isGuestLogin)
        {
            text += TextData.GetText(400201);
            SetActive(GetTrans("guestBtn"), true);
            SetActive(GetTrans("accBtn"), false);
        }
        else {
            text += TextData.GetText(400202);
            SetActive(GetTrans("guestBtn"), false);
            SetActive(GetTrans("accBtn"), true);
        }
        text += CNetSys.Instance.m_stClientData.name;

        SetLabel(nameLb , text);
    }
}
