/*
 * Forwards login, player info and payment to one Android Java class through static calls made on a
 * single shared handle.
 */
using UnityEngine;

public class llSDKSys
{
    static private AndroidJavaClass m_ajo = new AndroidJavaClass("com.tencent.tmgp.byws3d.ll.MainActivity");
    public static void llLogin()
    {
        m_ajo.CallStatic("llLogin");
    }
    public static void llSendPlayInfo(string serverId,string serverName,string roleId,string roleName,string roleLevel)
    {
        Debug.Log("serverName=="+serverName);
        m_ajo.CallStatic("llSendPlayInfo",serverId,serverName, roleId,roleName,roleLevel);
    }

    /// <summary>
    /// The amount is sent as a float, so the Java method must take a float in that position.
    /// </summary>
    public static void llPay(float money,string productName,string serverId,string roleId,string roleName,string extInfo)
    {
        m_ajo.CallStatic("llPay", money, productName, serverId, roleId, roleName, extInfo);
    }
}
