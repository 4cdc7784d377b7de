/*
 * Bridges to a Java class whose name TortadorVersion supplies at runtime, so this one wrapper
 * works for whichever platform build is running. Every method except p1767XGPush_New makes sure
 * the shared handle exists and then calls one static Java method, passing its arguments unchanged.
 * p1767XGPush_New works on its own path: it picks an XgPush Java class by the current SDK platform
 * and registers it with Unity's current Android activity.
 */
using UnityEngine;

//龙珠SDK
public class p1767SDKSys
{
    public static bool m_isInSDk = false;
    /// <summary>
    /// Created lazily because the Java class name comes from TortadorVersion at runtime. Every
    /// method creates it on first use, so any of them may be called first.
    /// </summary>
    static private AndroidJavaClass m_ajc;
    public static void InitSDK()
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("InitSDK");
    }
    public static void SwitchAccount()
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("SwitchAccount");
    }
    public static void p1767SetServerID(string serverid)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("p1767SetServerID", serverid);
    }
    // 购买
    public static void purchase(string purchaseId)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
		// The C# method purchase calls the Java method p1767Pay, and only the purchase ID is sent.
		m_ajc.CallStatic("p1767Pay", purchaseId); 
    }

    //行为上报
    public static void p1767ActionReport(string actionId)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("p1767ActionReport", actionId);			
    }
    public static void p1767XgPush(string account)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        // The three push methods call Java methods with a sina prefix, so the runtime-named Java
        // class must define sinaXgPush, sinaXgSetTag and sinaXgDelTag.
        m_ajc.CallStatic("sinaXgPush", account);
    }
    public static void p1767XgSetTag(string tag)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("sinaXgSetTag", tag);
    }
    public static void p1767XgDelTag(string tag)
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
        m_ajc.CallStatic("sinaXgDelTag", tag);
    }
    public static void p1767FreeMyCard()
    {
		if (null == m_ajc) 
		{ 
			m_ajc = new AndroidJavaClass (TortadorVersion.Instance.getMSDKPlatformName()); 
		}
		Debug.Log ("FreeMyCard");
        m_ajc.CallStatic("p1767ConnectFreeMyCard");
    }

    public static void p1767XGPush_New()
    {
        string className = "";
        // The SDK platform decides the package: ESP_p1767_gp4 and ESP_p1767_mc each have their own
        // XgPush class.
        ENUM_SDK_PLATFORM eSdkPlatform = TortadorVersion.Instance.GetClientCurSdkPlatform();

        if (eSdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_gp4)
            className = "com.tortador.p1767.dfws_gp4.XgPush";
        else if (eSdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_mc)
            className = "com.tortador.p1767.dfws_mc.XgPush";


        string playerClassName = "com.unity3d.player.UnityPlayer";
        AndroidJavaObject jo = new AndroidJavaClass(className);
        AndroidJavaClass playerClass = new AndroidJavaClass(playerClassName);
        // UnityPlayer.currentActivity is the Android Activity hosting Unity; it becomes the
        // argument of XGPushRegister.
        AndroidJavaObject acti = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

        jo.CallStatic("XGPushRegister", acti);

    } 
}
