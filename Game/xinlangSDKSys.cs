/*
 * Static bridge to one Android Java class for login, logout, exit, payment and push account and
 * tag calls. Each method passes its arguments through unchanged.
 */
using UnityEngine;

public class xinlangSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.xinlang.wyx.MainActivity");

    public static void sinaLogin()
    {
        m_ajc.CallStatic("sinaLogin");
    }


    public static void sinaLogout()
    {
        m_ajc.CallStatic("sinaLogout");
    }


    public static void sinaExit()
    {
        m_ajc.CallStatic("sinaExit");
    }


    public static void sinaPay(int price, string ProductSubject, string ProductDesc, string callBackInfo)
    {
        // price goes out as int and the other three as strings, in this order.
        m_ajc.CallStatic("sinaPay", price, ProductSubject, ProductDesc, callBackInfo);
    }
    public static void sinaXgPush(string account)
    {
        m_ajc.CallStatic("sinaXgPush", account);
    }
    public static void sinaXgSetTag(string tag)
    {
        m_ajc.CallStatic("sinaXgSetTag", tag);
    }
    public static void sinaXgDelTag(string tag)
    {
        m_ajc.CallStatic("sinaXgDelTag", tag);
    }
}
