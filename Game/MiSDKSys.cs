/*
 * Forwards login, push tag and pay calls to one fixed Java class, whose handle is created when the
 * type is first used.
 */
using UnityEngine;

public class MiSDKSys
{
	private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfby.mi.MainActivity");

	public static void MiLogin()
	{
		m_ajc.CallStatic("MiLogin");
	}

	public static void MiPush(string account)
	{
		m_ajc.CallStatic("MiXgPush", account);
	}

	public static void MiXgSetTag(string tag)
	{
		m_ajc.CallStatic("MiXgSetTag", tag);
	}

	public static void MiXgDelTag(string tag)
	{
		m_ajc.CallStatic("MiXgDelTag", tag);
	}

	public static void MiPay(int nPrice, string CallBackInfo, string balance, string VipLev, string RoleLev, string RoleName, string RoleID, string RoleParty, string ServerName)
	{
		// The price goes as an int, followed by the callback info and the role and server strings,
		// in exactly the order the Java method receives them.
		m_ajc.CallStatic("MiPay", nPrice, CallBackInfo, balance, VipLev, RoleLev, RoleName, RoleID, RoleParty, ServerName);
	}
}
