/*
 * Wraps one Android Java class: each method calls a static Java method of the same or a similar
 * name, with its arguments unchanged, through one shared handle made when the type is first used.
 */
using UnityEngine;

public class lenovoSDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.lenovo.MainActivity");
    public static void lenovoLogin()
    {
        m_ajc.CallStatic("lenovoLogin");
    }
    public static void lenovoXgPush(string account)
    {
        m_ajc.CallStatic("lenovoXgPush", account);
    }
    public static void lenovoXgSetTag(string tag)
    {
        m_ajc.CallStatic("lenovoXgSetTag", tag);
    }
    public static void lenovoXgDelTag(string tag)
    {
        // The Java method is named lenovoXgDeleteTag, not the DelTag form used in C#.
        m_ajc.CallStatic("lenovoXgDeleteTag", tag);
    }
    
    //退出游戏
    public static void lenovoExit()
    {
        m_ajc.CallStatic("lenovoExit");
    }
    public static void lenovoPay(int price, int nProduceID, string order, string callBackInfo, string callbackUrl="")
    {
        // When the caller omits callbackUrl, an empty string is still sent as the fifth argument.
        m_ajc.CallStatic("lenovoPay", price, nProduceID, order, callBackInfo, callbackUrl);
    }
}
