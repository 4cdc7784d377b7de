/*
 * Thin static wrappers that forward login, payment, push account and tag, logout, exit and
 * role-data calls to static methods of one Java class through Unity's AndroidJavaClass. The class
 * handle is created once when the type initializes and is shared by every method, so each call
 * depends on the Android Java bridge being available.
 */
using tortador;
using UnityEngine;

public class UCSDKSys
    {
    //调用java类
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfby.uc.MainActivity");

    //登录
    public static void UCLogin()
        {
        m_ajc.CallStatic("UCLogin");
        }
    //支付
    public static void UCPay(int nPrice, string RoleID, string RoleName, string RoleLev, string CallbackInfo = "", string CallbackUrl = "http://203.0.113.10:9005/pay/uc")
        {
        //查看后台有没有设置pay方式
        string strPayFun = CSvrConfigSys.Instance.CallBackUrl;
        // The callback URL handed to Java is read from CSvrConfigSys.Instance.CallBackUrl.
        m_ajc.CallStatic("UCPay", nPrice, RoleID, RoleName, RoleLev, CallbackInfo, strPayFun);
        }

    //支付2 外网
    public static void UCPayEX(string strPrice, string RoleID, string RoleName, string RoleLev, string CallbackInfo, string CallbackUrl, string strAccountID, string strSign, string strZoneID, string StrOrderID)
        {
        // Calls the same Java method name as UCPay but with ten string arguments; AndroidJavaClass
        // builds the JNI signature from the argument types, so the Java side needs a matching
        // overload.
        m_ajc.CallStatic("UCPay", strPrice, RoleID, RoleName, RoleLev, CallbackInfo, CallbackUrl, strAccountID, strSign, strZoneID, StrOrderID);
        }

    //UC推送账号接口
    public static void UCPush(string account)
        {
        m_ajc.CallStatic("UCXgPush", account);
        }

    //UC推送设置，标签
    public static void UCSetTag(string tag)
        {
        m_ajc.CallStatic("UCXgSetTag", tag);
        }

    //UC推送删除标签
    public static void UCDelTag(string tag)
        {
        m_ajc.CallStatic("UCXgDelTag", tag);
        }

    //UC注销
    public static void UCLogout()
        {
        m_ajc.CallStatic("UCLogout");
        }

    //UC退出
    public static void UCExit()
        {
        m_ajc.CallStatic("UCExit");
        }

    //设置数据，最新版本参数4.1.5
    public static void UCSetExtData(string roleId, string roleName, string roleLev, string ZoneName, string ZoneID, string strInfo)
        {
        long registTime = CAccMgr.Instance.m_registTime;
        // The last-login time is always sent as "-1".
        long lastLoginTime = -1;
        // Packages below version 20500 get the zone id as an int, and newer ones as a string, e.g.
        // version 20400 goes through int.Parse, which throws on a non-numeric ZoneID.
        if (TortadorVersion.Instance.GetPackageVersionInt() < 20500)
            {
            int tmpZoneId = int.Parse( ZoneID );
            m_ajc.CallStatic("UCSetSubmitExtendData", roleId, roleName, roleLev, ZoneName, tmpZoneId, registTime.ToString(), lastLoginTime.ToString());
            }
        else
            {
            m_ajc.CallStatic("UCSetSubmitExtendData", roleId, roleName, roleLev, ZoneName, ZoneID, registTime.ToString(), lastLoginTime.ToString() );
            }
        }
    }
