/*
 * Static bridge to one Android Java class for login, logout, exit, payment and push calls. Apart
 * from payment, each method passes its arguments through unchanged.
 */
using UnityEngine;

public class youkuSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.youku.MainActivity");

    public static void youkuLogin()
    {
        m_ajc.CallStatic("youkuLogin");
    }

    public static void youkuLogout()
    {
        m_ajc.CallStatic("youkuLogout");
    }

    public static void youkuExitGame()
    {
        m_ajc.CallStatic("youkuExitGame");
    }

    public static void youkuPay(string price, string order, string produceID, string produeName, string callbackInfo, string callbackUrl)
    {
        // The URL sent to Java is read from CSvrConfigSys.Instance.CallBackUrl at the time of the
        // call.
        string url = CSvrConfigSys.Instance.CallBackUrl;
        m_ajc.CallStatic("youkuPay", price, order, produceID, produeName, callbackInfo, url);
    }
    public static void youkuXgPush(string account)
    {
        m_ajc.CallStatic("youkuXgPush", account);
    }
    public static void youkuSetTag(string tag)
    {
        m_ajc.CallStatic("youkuSetTag", tag);
    }
    public static void youkuDelTag(string tag)
    {
        m_ajc.CallStatic("youkuDelTag", tag);
    }
}
