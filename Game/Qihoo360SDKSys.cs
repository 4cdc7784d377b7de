/*
 * Thin static wrappers that forward login, account switch, exit, logout, score, role info, pay and
 * push-tag calls to one Java MainActivity class. The AndroidJavaClass is built by the static field
 * initializer, so every call goes straight to Java with no init or platform check. Only QihooPay
 * adds logic: it swaps in the server-config callback URL and picks the argument list by package
 * version.
 */
using UnityEngine;

public class Qihoo360SDKSys
{
	static AndroidJavaClass m_ajc = new AndroidJavaClass ("com.tortador.dfws.qihoo.MainActivity");

	public static void Login360 ()
	{
		m_ajc.CallStatic ("QihooLogin");
	}

	public static void SwitchLogin360 ()
	{
		m_ajc.CallStatic ("QihooSwitchAccount");
	}

	public static void ExitGame360 ()
	{
		m_ajc.CallStatic ("QihooExitGame");
	}

	public static void QihooLogout ()
	{
		m_ajc.CallStatic ("QihooLogout");
	}

	public static void QihooUploadScore (string QID, string RoleLev)
	{
		m_ajc.CallStatic ("QihooUploadScore", QID, RoleLev);
	}

	public static void QihooExtGameInfo (int nZoneID, string strZoneName, string strRoleID, string strRoleName, string strType)
	{
		// nZoneID is passed as an int, so the Java method must take an int in that position.
		m_ajc.CallStatic ("QihooExtGameInfo", nZoneID, strZoneName, strRoleID, strRoleName, strType);
	}

	public static void QihooPay (string qID, string Price, string ProductName, string ProductID, string callbackUrl, string APPName, string RoleName, string RoleID, string callbackInfo1, string callbackInfo2, string order, int nAmount, string ZoneID, string ZoneName, int nExchangeRate, string strMoneyName, string strRole_ID, string strRole_name, int nRoleLev, int nBalance, string strVip, string strPartyName)
	{
		// The callbackUrl parameter is not forwarded; the value from CSvrConfigSys is sent in its
		// place.
		string CallBackUrl = CSvrConfigSys.Instance.CallBackUrl;
			
		// Packages below 20900 get the 11-argument form, and 20900 and above get the 22-argument
		// form with amount, zone, rate, role and balance details. For example, 20899 sends 11
		// arguments and 20900 sends 22.
		if(TortadorVersion.Instance.GetPackageVersionInt() < 20900)
		{
			m_ajc.CallStatic ("QihooPay", qID, Price, ProductName, ProductID, CallBackUrl, APPName, RoleName, RoleID, callbackInfo1, callbackInfo2, order);
		}
		else
		{
			m_ajc.CallStatic ("QihooPay", qID, Price, ProductName, ProductID, CallBackUrl, APPName, RoleName, RoleID, callbackInfo1, callbackInfo2, order, nAmount, ZoneID, ZoneName, nExchangeRate, strMoneyName, strRole_ID, strRole_name, nRoleLev, nBalance, strVip, strPartyName);	
		}		
	}

	public static void QihooXgPush(string account)
	{
		m_ajc.CallStatic ("QihooXgPush",account);
	}

	public static void QihooSetTag(string tag)
	{
		m_ajc.CallStatic ("QihooSetTag",tag);
	}

	public static void QihooDelTag(string tag)
	{
		m_ajc.CallStatic ("QihooDelTag",tag);
	}

}
