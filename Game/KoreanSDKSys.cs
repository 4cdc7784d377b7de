/*
 * Forwards login, logout, pay, friend and forum calls to a Java class. The class name comes from
 * TortadorVersion when the type is first used.
 */
using UnityEngine;

public class KoreanSDKSys
{
	private static AndroidJavaClass m_ajo = new AndroidJavaClass(TortadorVersion.Instance.getMSDKPlatformName());

	public static void LaohuLogin()
	{
		m_ajo.CallStatic("LaohuLogin");
	}

	public static void LaohuLogout()
	{
		m_ajo.CallStatic("LaohuLogout");
	}

	public static void laohuLogoutAccount()
	{
		m_ajo.CallStatic("laohuLogoutAccount");
	}

	public static void laohuPay(string orderID, int zoneID, string markID, string callBackInfo, string Desc, int nPlatform)
	{
		// The markID and nPlatform arguments are not forwarded. The mark sent is "testdiamond30"
		// only when nPlatform is 13001, and an empty string otherwise.
		string empty = string.Empty;
		if (nPlatform == 13001)
		{
			empty = "testdiamond30";
		}
		Debug.Log("Korean_Mark==" + empty);
		m_ajo.CallStatic("laohuPay", orderID, zoneID, empty, callBackInfo, Desc);
	}

	public static void laohuSendFriend(string strUID)
	{
		m_ajo.CallStatic("laohuSendFriend", strUID);
	}

	public static void laohustartGameInfoForum()
	{
		m_ajo.CallStatic("laohustartGameInfoForum");
	}

	public static void laohustartAccountForum()
	{
		m_ajo.CallStatic("laohustartAccountForum");
	}

	public static void laohustartAccountHome()
	{
		m_ajo.CallStatic("laohustartAccountHome");
	}
}
