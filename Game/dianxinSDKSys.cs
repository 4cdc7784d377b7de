/*
 * Forwards login, more-games, payment, exit and push-tag calls to one static Android Java class,
 * passing every argument unchanged. Unlike several other wrappers here, the price goes through as
 * a string rather than an int.
 */
using UnityEngine;
using tortador;

public class dianxinSDKSys
{
    /// <summary>
    /// Since this is a static field initializer, a failure to create the handle surfaces as a
    /// TypeInitializationException the first time dianxinSDKSys is used.
    /// </summary>
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.egame.MainActivity");

    public static void dianxinLogin()
    {
        m_ajc.CallStatic("dianxinLogin");
    }

    public static void dianxinMoreGame()
    {
        m_ajc.CallStatic("dianxinMoreGame");
    }

    public static void dianxinPay(string Price, string order)
    {
        m_ajc.CallStatic("dianxinPay", Price, order);
    }

    public static void dianxinExitGame()
    {
        m_ajc.CallStatic("dianxinExitGame");
    }

    public static void dianxinXgPush(string account)
    {
        m_ajc.CallStatic("dianxinXgPush", account);
    }

    public static void dianxinSetTag(string tag)
    {
        m_ajc.CallStatic("dianxinSetTag", tag);
    }

    public static void dianxinDelTag(string tag)
    {
        m_ajc.CallStatic("dianxinDelTag", tag);
    }
}
