/*
 * Static bridge to one Android Java class for login, logout, exit, payment, role data and push
 * calls. Payment and role reporting check the package version and choose which Java call to make,
 * or whether to make one at all.
 */
using UnityEngine;

public class wdjSDKsys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.wdj.MainActivity");

    public static void wdjLogin()
    {
        m_ajc.CallStatic("wdjLogin");
    }
    public static void wdjLogout()
    {
        m_ajc.CallStatic("wdjLogout");
    }
    public static void wdjPay(string Price, string ProduceName, string order, 
            string RoleID = "", string RoleName = "", string RoleLev = "",
            string CallbackInfo = "",
            string CallbackUrl = "",
            string strAccountID = "",
            string strSign = "",
            string strZoneID = ""
        )
    {
		// Below version 20500 the older wdjPay takes an int price parsed from Price, and int.Parse
		// throws on text that is not a number. From 20500 up, Price stays a string and goes to
		// UCPay with the role, callback, account, sign and zone values, with order last.
		if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
		{
			int nPrice = int.Parse(Price);
            m_ajc.CallStatic("wdjPay", nPrice, ProduceName, order);

		}
		else
		{
			m_ajc.CallStatic("UCPay", 
				Price,
				RoleID,
				RoleName,
				RoleLev,
				CallbackInfo,
                CallbackUrl,
				strAccountID,
				strSign,
                strZoneID,
				order);
		}
    }
    //退出游戏
    public static void wdjExitGame()
    {
        m_ajc.CallStatic("UCExit");
    }
	public static void UCSetSubmitExtendData(string roleId, string roleName, string roleLev, string ZoneName, string ZoneID)
	{

		if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
		{
			// Packages below 20500 send no role data.
			return;
		}
		long a = CAccMgr.Instance.m_registTime;
		long b = -1;
		// The registration time and a fixed -1 go out as decimal strings after the zone ID.
		m_ajc.CallStatic("UCSetSubmitExtendData", roleId, roleName, roleLev, ZoneName, ZoneID, a.ToString(), b.ToString());
	}
    public static void wdjXgPush(string account)
    {
        m_ajc.CallStatic("wdjXgPush", account);
    }
    public static void wdjSetTag(string tag)
    {
        m_ajc.CallStatic("wdjSetTag", tag);
    }
    public static void wdjDelTag(string tag)
    {
        m_ajc.CallStatic("wdjDelTag", tag);
    }

}
