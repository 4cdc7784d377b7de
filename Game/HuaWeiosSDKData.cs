/*
 * Keeps an SDK open-id string, cleared on logout, and treats a purchase callback of exactly "1" as
 * success.
 */
using UnityEngine;

public class HuaWeiosSDKData
{

    public void SetSDKData(string strData)
    {
        m_strOpenId = strData;
    }
    public bool HandlePurchase(string cbstr)
    {
        return cbstr == "1";
    }

    public void LogOut()
    {
        m_strOpenId = "";
    }
    public string m_strOpenId = "";
}
