/*
 * Sends login, account switch, exit, payment and push-tag calls as static calls on one Android
 * Java class whose handle is made when the type is first used.
 */
using UnityEngine;

public class sogouSDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.sogou.MainActivity");


    public static void sogouLogin()
    {
        m_ajc.CallStatic("sogouLogin");
    }

    public static void sogouSwitchAccount()
    {
        m_ajc.CallStatic("sogouSwitchAccount");
    }

    public static void sogouExit()
    {
        m_ajc.CallStatic("sogouExit");
    }

    public static void sogouPay(string DiamonName, int nRate, string ProduceName, int nPrice, string extInfo)
    {
        // Arguments go in this order: currency name, rate, product name, price, extra info. Rate
        // and price are ints.
        m_ajc.CallStatic("sogouPay", DiamonName, nRate, ProduceName,nPrice, extInfo);
    }
    public static void sogouXgPush(string strAccount)
    {
        m_ajc.CallStatic("sogouXgPush", strAccount);
    }
    public static void sogouXgSetTag(string tag)
    {
        m_ajc.CallStatic("sogouXgSetTag", tag);
    }

    public static void sogouXgDelTag(string tag)
    {
        m_ajc.CallStatic("sogouXgDelTag", tag);
    }
}
