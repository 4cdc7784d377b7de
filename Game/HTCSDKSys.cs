/*
 * Forwards login, account switching, payment and push tag calls to static methods on one Android
 * Java class. Every call is a static call, and the class handle is created once, when the type is
 * first used.
 */
using UnityEngine;

public class HTCSDKSys
{
	private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.htc.MainActivity");

	public static void HTCLogin()
	{
		m_ajc.CallStatic("HTCLogin");
	}

	public static void HTCSwitchAccount()
	{
		m_ajc.CallStatic("HTCSwitchAccount");
	}

	public static void HTCPay(string price, string orderID, string CallBackUrl, string ProduecID, string CPPrivateKey)
	{
		// HTCPay sends the callback URL from the server config, not its own CallBackUrl parameter,
		// which goes unused.
		string callBackUrl = CSvrConfigSys.Instance.CallBackUrl;
		m_ajc.CallStatic("HTCPay", price, orderID, callBackUrl, ProduecID, CPPrivateKey);
	}

	public static void HTCXgPush(string account)
	{
		m_ajc.CallStatic("HTCXgPush", account);
	}

	public static void HTCXgSetTag(string tag)
	{
		m_ajc.CallStatic("HTCXgSetTag", tag);
	}

	public static void HTCXgDelTag(string tag)
	{
		m_ajc.CallStatic("HTCXgDelTag", tag);
	}
}
