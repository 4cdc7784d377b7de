/*
 * Forwards login, logout, info submission and payment to one shared Android Java class through
 * static calls, with the arguments passed on in order.
 */
using UnityEngine;

public class litianSDKSys
{
    static private AndroidJavaClass m_ajo = new AndroidJavaClass("com.tortador.dfws.litian.MainActivity");
    public static void litianLogin()
    {
        m_ajo.CallStatic("LTLogin");
    }
    public static void litianLogout()
    {
        m_ajo.CallStatic("LTLogout");
    }
    
    public static void LTSumbitInfo(string strZoneName, string strRoleName)
    {
        m_ajo.CallStatic("LTSumbitInfo", strZoneName, strRoleName);
    }
    public static void LTPay(string strOrderID, string strPrice, string strProductName, string strZoneName, string strRoleName, string strNotifyUrl, string strCallbackInfo)
    {
        // The notify URL sent to Java is read from CSvrConfigSys.Instance.CallBackUrl each time a
        // payment starts.
        string strNotifyUrl1 = CSvrConfigSys.Instance.CallBackUrl;

        // Seven strings go to Java in this order: order, price, product, zone, role, URL, callback
        // info.
        m_ajo.CallStatic("LTPay", strOrderID, strPrice, strProductName, strZoneName, strRoleName, strNotifyUrl1, strCallbackInfo);
    }
}
