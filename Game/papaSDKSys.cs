/*
 * Forwards login, logout, role creation, game entry, payment and exit to one static Java class
 * through a shared handle. Here the Java class is MyActivity, not MainActivity.
 */
using UnityEngine;

public class papaSDKSys
{
    static private AndroidJavaClass m_ajo = new AndroidJavaClass("com.tortador.dfws.papapay.MyActivity");
    public static void papaLogin()
    {
        m_ajo.CallStatic("papaLogin");
    }
    public static void papaLoginout()
    {
        m_ajo.CallStatic("papaLoginout");
    }
    public static void papaCreateRole(string strRoleName,int nzone,int nServer)
    {
        // Role creation and game entry send the same three values, role name, zone and server, so
        // callers build them the same way for both.
        m_ajo.CallStatic("papaCreateRole", strRoleName,nzone,nServer);
    }
    public static void papaEnterGame(string strRoleName,int nzone,int nServer)
    {
        m_ajo.CallStatic("papaEnterGame", strRoleName,nzone,nServer);
    }

    public static void papaPay(string strGameName, string strOrderID,int nZoneID,int nServerID,string strRoleID,string strRoleName,string strPID,string strPName,string strMoney,string strCallBack,string strExtInfo)
    {
        // Eleven values go to Java in the declared order, with zone and server as ints and the
        // rest as strings.
        m_ajo.CallStatic("papaPay", strGameName,strOrderID,nZoneID,nServerID,strRoleID,strRoleName,strPID,strPName,strMoney,strCallBack,strExtInfo);
    }

    public static void papaExitGame()
    {
        m_ajo.CallStatic("papaExitGame");
    }
}
