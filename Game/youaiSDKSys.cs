/*
 * Static bridge to one Android Java class for login, role data, payment, channel center and exit
 * calls. Each method sends its arguments to Java unchanged.
 */
using UnityEngine;

public class youaiSDKSys
{
    static AndroidJavaClass m_ajo =	new AndroidJavaClass("com.tortador.dfws.youai.MainActivity");

    public static void Login()
	{
        m_ajo.CallStatic("onLogin");
	}
    public static void submitRoleData(string roleID, string roleLev, string modeSex, string roleName, string serverID, string serverName, int nType)
	{
        // nType is the only int argument; the rest are strings, in this order.
        m_ajo.CallStatic("submitRoleData", roleID, roleLev, modeSex, roleName, serverID, serverName, nType);
	}
    public static void Pay(string strMoney, string SeverID, string ServerName, string roleID, string roleName, string roleLev, string ProductID, string callBack)
	{
        // Money is passed as a string, and the callback value comes last.
        m_ajo.CallStatic("Pay",strMoney, SeverID, ServerName, roleID, roleName, roleLev, ProductID, callBack);
	}
    public static void CheckIsChannelCenter()
	{
        m_ajo.CallStatic("CheckIsChannelCenter");
	}
    public static void ChannelCenter()
	{
        m_ajo.CallStatic("ChannelCenter");
	}
    public static void ExitGame()
	{
        m_ajo.CallStatic("ExitGame");
	}

}
