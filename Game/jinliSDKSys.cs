/*
 * Forwards login, account switching, payment, exit, push registration and push tags to one static
 * Android Java class, passing every argument unchanged.
 */
using UnityEngine;
using tortador;

public class jinliSDKSys
{
    /// <summary>
    /// Being a static field initializer, a failure here surfaces as a TypeInitializationException
    /// on first use of jinliSDKSys.
    /// </summary>
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.am.MainActivity");

    public static void jinliLogin()
    {
        m_ajc.CallStatic("jinliLogin");
    }

    public static void jinliSwitchAccount()
    {
        m_ajc.CallStatic("jinliSwitchAccount");
    }

    public static void jinliPay(string orderID, string SubTime)
    {
        m_ajc.CallStatic("jinliPay", orderID, SubTime);
    }

    public static void jinliExitGame()
    {
        m_ajc.CallStatic("jinliExitGame");
    }

    public static void jinliXgRegister(string account)
    {
        m_ajc.CallStatic("jinliXgRegister", account);
    }

    public static void jinliXgSetTag(string tag)
    {
        m_ajc.CallStatic("jinliXgSetTag", tag);
    }

    public static void jinliXgDelTag(string tag)
    {
        m_ajc.CallStatic("jinliXgDelTag", tag);
    }
}
