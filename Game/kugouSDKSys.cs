/*
 * Each static method here forwards one action to a static method of a single Android Java class
 * and passes its C# arguments straight through. Nothing comes back to C#, so any result must
 * arrive some other way. The Java class handle is made once, when the type is first used, and all
 * methods share it.
 */
using UnityEngine;

public class kugouSDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.kugou.MainActivity");
    public static void kugouLogin()
    {
        m_ajc.CallStatic("kugouLogin");
    }
    public static void kugouRegisterAccount()
    {
        m_ajc.CallStatic("kugouRegisterAccount");
    }
   
    //名字，等级，区ID
    public static void kugouExtInfo(string roleName,int roleLev,int nZoneID)
    {
        m_ajc.CallStatic("kugouExtInfo",roleName,roleLev,nZoneID);
    }


    //充值金额，订单，区ID，角色名
    public static void kugouPay(int price,string order,int nZoneID,string RoleName,string CallBackInfo1,string CallBackInfo2)
    {
        // Arguments reach the Java payment method in the declared order: price, order, zone, role
        // name, then both callback strings unchanged.
        m_ajc.CallStatic("kugouPay",price,order,nZoneID,RoleName,CallBackInfo1,CallBackInfo2);
    }
    public static void kugouCenterAccout()
    {
        m_ajc.CallStatic("kugouCenterAccout");
    }
    public static void kugouGameCenter()
    {
        m_ajc.CallStatic("kugouGameCenter");
    }
    public static void kugouExitGame(string roleName, int roleLevel)
    {
        m_ajc.CallStatic("kugouExitGame",roleName,roleLevel);
    }
    public static void kugouXgPush(string account)
    {
        m_ajc.CallStatic("kugouXgPush", account);
    }
    public static void kugouXgSetTag(string tag)
    {
        m_ajc.CallStatic("kugouXgSetTag", tag);
    }
    public static void kugouXgDelTag(string tag)
    {
        m_ajc.CallStatic("kugouXgDelTag", tag);
    }
}
