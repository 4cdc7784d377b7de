/*
 * Relays login, logout, role info, push registration, push tags and payment to one static Android
 * Java class, with arguments forwarded unchanged.
 */
using UnityEngine;
using tortador;


public class huaweiSDKSys
{
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.huawei.MainActivity");

    public static void huaweiLogin()
    {
        m_ajc.CallStatic("huaweiLogin");
    }

    public static void huaweiLogout()
    {
        m_ajc.CallStatic("huaweiLogout");
    }

    public static void huaweiExtInfo(string rolrLev, string roleName, string ZoneName, string party)
    {
        m_ajc.CallStatic("huaweiExtInfo", rolrLev, roleName, ZoneName, party);
    }

    public static void huaweiXgPush(string strAccount)
    {
        m_ajc.CallStatic("huaweiXgPush", strAccount);
    }

    public static void huaweiXgSetTag(string tag)
    {
        m_ajc.CallStatic("huaweiXgSetTag", tag);
    }

    /// <summary>
    /// The Java method called is huaweiXgDelTag, whose name differs from this wrapper's name.
    /// </summary>
    public static void huaweiXgSetDelTag(string tag)
    {
        m_ajc.CallStatic("huaweiXgDelTag", tag);
    }

    /// <summary>
    /// CallBackUrl defaults to empty, and that empty string is still sent as the sixth argument.
    /// </summary>
    public static void huaweiPay(string price, string productName, 
            string productDesc, string requestId, 
            string CallBackInfo,string CallBackUrl = "")
    {
        m_ajc.CallStatic("huaweiPay",price,productName,
            productDesc,requestId,CallBackInfo,CallBackUrl);
    }
}
