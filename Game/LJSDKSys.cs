/*
 * Forwards login, push tags, payment, logout, exit, role data and resource teardown to one fixed
 * Java class. It also reads the channel label from a static field on that class. The class handle
 * is created when the type is first used.
 */
using UnityEngine;

public class LJSDKSys
{
	private static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ljapps.p1780.MainActivity");

	public static void LJLogin(string strLogin = "")
	{
		m_ajo.CallStatic("LJLogin", strLogin);
	}

	public static void LJPush(string account)
	{
		m_ajo.CallStatic("LJXgPush", account);
	}

	public static void LJXgSetTag(string tag)
	{
		m_ajo.CallStatic("LJXgSetTag", tag);
	}

	public static void LJXgDelTag(string tag)
	{
		m_ajo.CallStatic("LJXgDelTag", tag);
	}

	public static void LJPay(int nPrice, int nNum, string strInfo = "")
	{
		string callBackUrl = CSvrConfigSys.Instance.CallBackUrl;
		// Sends the price and count together with a fixed item name string and the server config's
		// callback URL, in the order the Java method takes them.
		m_ajo.CallStatic("LJPay", nPrice, "钻石", nNum, strInfo, callBackUrl);
	}

	public static void LJLogout(string strLogout = "")
	{
		m_ajo.CallStatic("LJLogout", strLogout);
	}

	public static void LJExit()
	{
		m_ajo.CallStatic("LJExit");
	}

	public static void LJSetExtData(string id, string roleId, string roleName, string roleLev, string ZoneId, string ZoneName, string balance, string vip, string partyName)
	{
		m_ajo.CallStatic("LJSetExtData", id, roleId, roleName, roleLev, ZoneId, ZoneName, balance, vip, partyName);
	}

	public static void LJResDestory()
	{
		m_ajo.CallStatic("LJResDestory");
	}

	public static string GetLJChannelLabel()
	{
		// This reads a static Java field rather than calling a method, so it returns whatever
		// value the Java side holds at that moment.
		string @static = m_ajo.GetStatic<string>("m_strChannelLabel");
		return @static;
	}
}
