/*
 * Each method sends one static call to a shared Android Java class for login, logout, payment or
 * push registration and tags.
 */
using UnityEngine;

public class mzwSDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.mzw.MainActivity");
    public static void mzwLogin()
    {
        m_ajc.CallStatic("mzwLogin");
    }
    public static void mzwLogout()
    {
        m_ajc.CallStatic("mzwLogout");
    }
    public static void mzwPay(int price, string ProduceId, string ProduceDesc, string ProduceName, string extinfo)
    {
        // Arguments are passed in this order: price, product ID, description, name, extra info.
        m_ajc.CallStatic("mzwPay",price,ProduceId,ProduceDesc, ProduceName, extinfo);
    }
    public static void mzwRegisterXgPush(string account)
    {
        m_ajc.CallStatic("mzwRegisterXgPush", account);
    }
    public static void mzwXgSetTag(string tag)
    {
        m_ajc.CallStatic("mzwXgSetTag", tag);
    }
    public static void mzwXgDelTag(string tag)
    {
        m_ajc.CallStatic("mzwXgDelTag", tag);
    }
}
