/*
 * Forwards login, payment, role creation, game entry, exit and push-tag calls to one Android Java
 * class. Only payment reshapes its input, by building a prefixed zone name.
 */
using UnityEngine;
public class pptvSDKSys
{

    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.pptv.MainActivity");
    //登录
    public static void pptvLogin()
    {
        m_ajc.CallStatic("pptvLogin");

    }
    //调用者需要先初始化callBackInfo,zoneID，roleID三个值，请确保三个值是字符串类型
    public static void pptvPay(string zoneID,string roleID, string callBackInfo,int CallBackUrl,string price,string ProductName)
    {
        // The zone ID becomes "tortador" plus the zone, so zone "5" gives "tortador5".
        string strZoneName = "tortador"+zoneID;
        // The fourth argument sent to Java is always the literal 1, and price and product name
        // follow it as strings.
        m_ajc.CallStatic("pptvPay",strZoneName,roleID,callBackInfo,1,price,ProductName);
    }
    public static void pptvCreateRole()
    {
        m_ajc.CallStatic("pptvCreateRole");
    }
    public static void pptvEnterGame()
    {
        m_ajc.CallStatic("pptvEnterGame");
    }
    public static void pptvExit()
    {
        m_ajc.CallStatic("pptvExit");
    }
    public static void pptvXgPush(string account)
    {
        m_ajc.CallStatic("pptvXgPush", account);
    }
    public static void pptvXgSetTag(string tag)
    {
        m_ajc.CallStatic("pptvXgSetTag", tag);
    }
    public static void pptvXgDelTag(string tag)
    {
        m_ajc.CallStatic("pptvXgDelTag", tag);
    }
}
