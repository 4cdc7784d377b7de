/*
 * Relays login, logout, role info, payment, exit and push-tag calls to one static Android Java
 * class. Package version 20600 is the threshold. Below it, dangleExtInfo sends nothing and
 * danglePay sends only its first six arguments.
 */
using UnityEngine;
using tortador;

public class dangleSDKSys
{
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.downjoy.MainActivity");

    public static void dangleLogin()
    {
        m_ajc.CallStatic("dangleLogin");
    }

    public static void dangleLogout()
    {
        m_ajc.CallStatic("dangleLogout");
    }

    public static void dangleExtInfo(string zoneID, string zoneName,
            string roleID, string roleName, string RoleCTime, string RoleLevTime, string RoleLev)
    {
        if (TortadorVersion.Instance.GetPackageVersionInt() < 20600)
        {
            return;
        }

        // Both time slots receive CAccMgr.Instance.m_registTime as a decimal string, whatever
        // RoleCTime and RoleLevTime hold. For example, 1500 becomes "1500".
        long currentTime = CAccMgr.Instance.m_registTime;

        m_ajc.CallStatic("dangleExtInfo", zoneID, zoneName, roleID,
            roleName, currentTime.ToString(), currentTime.ToString(), RoleLev);
    }

    public static void danglePay(int price, string ProduceName, string ProduceDesc
            , string callBackInfo, string serverName, string RoleName, string orderID = "", string zoneID = "", string roleID = "")
    {
        // Older packages get six arguments. orderID, zoneID and roleID, empty by default, are
        // added only from 20600 on.
        if (TortadorVersion.Instance.GetPackageVersionInt() < 20600)
        {
            m_ajc.CallStatic("danglePay", price, ProduceName, ProduceDesc,
            callBackInfo, serverName, RoleName);

            return;
        }

        m_ajc.CallStatic("danglePay", price, ProduceName, ProduceDesc,
          callBackInfo, serverName, RoleName,orderID,zoneID,roleID);
    }

    public static void dangleExit()
    {
        m_ajc.CallStatic("dangleExit");
    }

    public static void dangleXgPush(string account)
    {
        m_ajc.CallStatic("dangleXgPush", account);
    }

    public static void dangleSetTag(string tag)
    {
        m_ajc.CallStatic("dangleSetTag", tag);
    }

    public static void dangleDelTag(string tag)
    {
        m_ajc.CallStatic("dangleDelTag", tag);
    }
}
