/*
 * Forwards game events to static methods of the Java class com.tendcloud.appcpa.TalkingDataAppCpa
 * through Unity's Android JNI bridge. Every public method passes the same gates before calling
 * Java. It returns early when LocalSys reports IsSMT, when running in the macOS or Windows editor,
 * or when ADTalkingDataSys.CheckLegal fails, and all methods except Init also return early when
 * IsOverSea is true. Arguments go unchanged to the Java method of the matching name, except
 * OnCustEvent, which turns its number into a method name.
 */
using UnityEngine;


public class ADTalkingDataPlugin  {

	/// <summary>
	/// One handle to the Java class, created when this type is first initialized and shared by
	/// every method below; all of them make static Java calls through it.
	/// </summary>
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tendcloud.appcpa.TalkingDataAppCpa");

	// 初始化
	public static void Init(string appKey , string channelId)
	{
		// Unlike the other methods, Init has no IsOverSea check, so it still reaches Java when
		// LocalSys.IsOverSea is true.
		if(LocalSys.Instance.IsSMT())
		{
			return;
		}
		// The Java bridge is skipped in the macOS and Windows editors, and CheckLegal is only
		// consulted outside them.
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			// The Java init call takes the current Android activity as its first argument, read
			// from UnityPlayer's static currentActivity field.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			m_ajc.CallStatic("init", jo, appKey, channelId);
		}
	}

	// 注册
	public static void onResgister(string UID)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			m_ajc.CallStatic("onRegister", UID);
		}
	}

	// 登陆
	public static void Login(string UID)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			m_ajc.CallStatic("onLogin", UID);
		}
	}

	//创角
	public static void CreateRole(string rID)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			m_ajc.CallStatic("onCreateRole", rID);
		}
	}

	////gb_pay_before
	public static void Pay(string UID, string orderID, int price, string currency, string payType)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			// Pay and PaySucc send identical arguments; only the Java method differs, onPay here
			// and onOrderPaySucc in PaySucc.
			m_ajc.CallStatic("onPay", UID, orderID, price, currency, payType);
		}
	}

	//gb_pay_after
	public static void PaySucc(string UID, string orderID, int price, string currency, string payType)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			m_ajc.CallStatic("onOrderPaySucc", UID, orderID, price, currency, payType);
		}
	}

	//type:1~10
	public static void OnCustEvent(int type)
	{
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea())
		{
			return;
		}
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			if(!ADTalkingDataSys.Instance.CheckLegal())
			{
				return;
			}

			// Each type from 1 to 10 selects its own parameterless Java method, so type 3 calls
			// onCustEvent3; any other value, such as 0 or 11, matches no case and sends nothing.
			switch (type)
			{
				case 1:
					m_ajc.CallStatic("onCustEvent1");
					break;
				case 2:
					m_ajc.CallStatic("onCustEvent2");
					break;
				case 3:
					m_ajc.CallStatic("onCustEvent3");
					break;
				case 4:
					m_ajc.CallStatic("onCustEvent4");
					break;
				case 5:
					m_ajc.CallStatic("onCustEvent5");
					break;
				case 6:
					m_ajc.CallStatic("onCustEvent6");
					break;
				case 7:
					m_ajc.CallStatic("onCustEvent7");
					break;
				case 8:
					m_ajc.CallStatic("onCustEvent8");
					break;
				case 9:
					m_ajc.CallStatic("onCustEvent9");
					break;
				case 10:
					m_ajc.CallStatic("onCustEvent10");
					break;
			}
		}
	}
}
