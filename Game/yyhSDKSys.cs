/*
 * Static bridge to one Android Java class for login, payment and push account and tag calls.
 */
using UnityEngine;

public class yyhSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.yyh.MainActivity");

    public static void yyhLogin()
    {
        m_ajc.CallStatic("yyhLogin");
    }

    public static void yyhPay(int nPrice, string order, string extinfo)
    {
        // Price goes out as int, followed by the order and the extra info strings.
        m_ajc.CallStatic("yyhPay", nPrice, order,extinfo);
    }
    public static void yyhXgPush(string account)
    {
        m_ajc.CallStatic("yyhXgPush", account);
    }
    public static void yyhXgSetTag(string tag)
    {
        m_ajc.CallStatic("yyhXgSetTag", tag);
    }
    public static void yyhXgDelTag(string tag)
    {
        m_ajc.CallStatic("yyhXgDelTag", tag);
    }
}
