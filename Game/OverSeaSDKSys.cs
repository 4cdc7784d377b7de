using UnityEngine;

/// <summary>
/// Overseas sign-in (device id, Facebook, Game Center, Google, VK). The sign-in SDK answers
/// GameRoot by name; where it is missing every login ends in GameRoot.LoginSDKFail.
/// </summary>
public class OverSeaSDKSys
{
    public static bool OverSeaTest = false;
    private static OverSeaSDKSys m_instance = null;
    public static OverSeaSDKSys Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OverSeaSDKSys();
            }
            return m_instance;
        }
    }

    public bool m_isNeedSaveLoginType = false;
    private OverSeaLoginType m_loginType = OverSeaLoginType.None;
    public OverSeaLoginType LoginType
    {
        get { return m_loginType; }
    }

    public static void screenLog(string str)
    {
        if (OverSeaTest)
        {
            Debug.Log(str);
        }
    }

    public static string GetIDFAOverSeaAndroid()
    {
        return "";
    }

    /// <summary>
    /// The login type in OverSeaBindType numbers (Facebook is 3).
    /// </summary>
    public int GetLoginTypeAsInt()
    {
        switch (m_loginType)
        {
            case OverSeaLoginType.DevID: return (int)OverSeaBindType.DevID;
            case OverSeaLoginType.GameCenter: return (int)OverSeaBindType.GameCenter;
            case OverSeaLoginType.Google: return (int)OverSeaBindType.Google;
            case OverSeaLoginType.Facebook: return (int)OverSeaBindType.Facebook;
            case OverSeaLoginType.VK: return (int)OverSeaBindType.VK;
        }
        return -1;
    }

    public void AutoLogin()
    {
        GameRoot.Instance.LoginSDKFail("");
    }

    public void PlayerLogin(OverSeaLoginType ty)
    {
        m_loginType = ty;
        m_isNeedSaveLoginType = true;
        screenLog("PlayerLogin " + ty);
        // No sign-in SDK on this player: not logged in.
        GameRoot.Instance.LoginSDKFail("");
    }

    public void AutoSDKLoginCallBack(bool suc)
    {
        screenLog("AutoSDKLoginCallBack " + suc);
    }
}
