/*
 * Forwards auto login, QQ and WeChat login, logout, push tags and pay calls to a Java class. The
 * class name comes from TortadorVersion when the type is first used.
 */
using UnityEngine;

public class MSDKSys
{
	private static AndroidJavaClass m_ajo = new AndroidJavaClass(TortadorVersion.Instance.getMSDKPlatformName());

	public static void AutoLogin()
	{
		m_ajo.CallStatic("AutoLogin");
	}

	public static void MSDKLogout()
	{
		m_ajo.CallStatic("MSDKLogout");
	}

	public static void MSDKPush(string account)
	{
		m_ajo.CallStatic("MSDKXgRegisterPush", account);
	}

	public static void MSDKSetTag(string tag)
	{
		m_ajo.CallStatic("MSDKXgSetTag", tag);
	}

	public static void MSDKDelTag(string tag)
	{
		// The Java method name here is "MSDKXgDeleteTag", not the "DelTag" form used by the C#
		// name.
		m_ajo.CallStatic("MSDKXgDeleteTag", tag);
	}

	public static void LoginByQQ()
	{
		m_ajo.CallStatic("LoginQQ");
	}

	public static void LoginByWecat()
	{
		m_ajo.CallStatic("LoginWX");
	}

	public static void SetSandBox(bool isSandBox)
	{
	}

	public static void Pay(string sid, string price)
	{
		m_ajo.CallStatic("MSDKPay", sid, price);
	}
}
