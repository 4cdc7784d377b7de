using System;

/// <summary>
/// Binding the overseas account to a sign-in service. Binding goes through the sign-in SDK, so
/// without it nothing is bound and every request fails.
/// </summary>
public class OverSeaBindAccountSys
{
    private static OverSeaBindAccountSys m_instance = null;
    public static OverSeaBindAccountSys Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OverSeaBindAccountSys();
            }
            return m_instance;
        }
    }

    public bool CheckIsBind(OverSeaBindType ty)
    {
        return false;
    }

    public bool IsSave()
    {
        return false;
    }

    public string GetAccountUserNameByType(OverSeaLoginType ty)
    {
        OverSeaData data = CSDKData.m_overSeaData;
        switch (ty)
        {
            case OverSeaLoginType.Facebook: return data.facebookInfo.m_name;
            case OverSeaLoginType.GameCenter: return data.gameCenterInfo.m_name;
            case OverSeaLoginType.Google: return data.googleInfo.m_name;
        }
        return "";
    }

    public void BindAccountReq(OverSeaBindType ty, Action<bool> cb)
    {
        if (cb != null)
        {
            cb(false);
        }
    }
}
