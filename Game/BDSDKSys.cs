/*
 * Forwards login, logout, push-tag, payment and exit requests as static calls on one Android Java
 * class. That class is loaded once into a static field when this type is first used.
 */
using UnityEngine;

public class BDSDKSys
{
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfby.BD.MainActivity");

    public static void BDLogin()
    {
        m_ajc.CallStatic("BDLogin");
    }

    public static void BDLogout()
    {
        m_ajc.CallStatic("BDLogout");
    }

    public static void BDPush(string account)
    {
        m_ajc.CallStatic("BDXgPush", account);
    }

    public static void BDXgSetTag(string tag)
    {
        m_ajc.CallStatic("BDXgSetTag", tag);
    }

    public static void BDXgDelTag(string tag)
    {
        // The Java method name here is spelled "BDXgDeltag" with a lowercase t, and the Java side
        // must match that exact spelling.
        m_ajc.CallStatic("BDXgDeltag", tag);
    }

    public static void BDPay(string price, string extInfo= "", string CallBackUrl= "http://203.0.113.10:9005/pay/baidu")
    {
        string curUrl = CSvrConfigSys.Instance.CallBackUrl;
        // The Java side receives four arguments in this order: price, the text with id 400502,
        // extInfo, and the callback URL from CSvrConfigSys.Instance.
        m_ajc.CallStatic("BDPay",new object[] { price, TextData.GetText(400502), extInfo, curUrl });
    }

    public static void BDExitGame()
    {
        m_ajc.CallStatic("BDExitGame");
    }



}
