/*
 * Forwards pay and push tag calls to an Android Java class. The class is picked on first use from
 * the package version and kept for every later call.
 */
using UnityEngine;

public class IAppPaySDKSys
{
	private static AndroidJavaClass m_ajo;

	private static void InitAJO()
	{
		if (m_ajo != null)
		{
			return;
		}
		// For example, version 10699 uses the ipaysdk class, while 10700 and later use the
		// guanwang class.
		if (TortadorVersion.Instance.GetPackageVersionInt() < 10700)
		{
			m_ajo = new AndroidJavaClass("com.tortador.dfws.iapppay.ipaysdk.MainActivity");
		}
		else
		{
			m_ajo = new AndroidJavaClass("com.tortador.dfws.guanwang.MainActivity");
		}
	}

	public static void IAppPay(string order)
	{
		InitAJO();
		m_ajo.CallStatic("IAppPay", order);
	}

	public static void IAppPayPush(string account)
	{
		InitAJO();
		m_ajo.CallStatic("IAppPayXgRegisterPush", account);
	}

	public static void IAppPaySetTag(string tag)
	{
		InitAJO();
		m_ajo.CallStatic("IAppPayXgSetTag", tag);
	}

	public static void IAppPayDelTag(string tag)
	{
		InitAJO();
		m_ajo.CallStatic("IAppPayXgDelTag", tag);
	}
}
