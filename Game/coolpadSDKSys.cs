/*
 * Passes login, payment and push-tag calls to one static Android Java class. The two CoolPadPay
 * overloads call the same Java method name, one with six arguments and one with three.
 */
using UnityEngine;
using tortador;

public class coolpadSDKSys
{
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.coolpay.MainActivity");
    
    public static void CoolPadLogin()
    {
        m_ajc.CallStatic("CoolPadLogin");
    }

    public static void CoolPadPay(int price, string order,  string callbackInfo, string callbackUrl, string token, string openID)
    {
        // The URL sent is always CSvrConfigSys.Instance.CallBackUrl, whatever callbackUrl holds.
        string strCallUrl = CSvrConfigSys.Instance.CallBackUrl;

        m_ajc.CallStatic("CoolPadPay", price, order, callbackInfo, strCallUrl, token,openID);
    }

    public static void CoolPadPay(string strGenUrl, string strToken, string openID)
    {
        m_ajc.CallStatic("CoolPadPay", strGenUrl, strToken, openID);
    }


    public static void CoolPadXgPush(string account)
    {
        m_ajc.CallStatic("CoolPadXgPush", account);
    }

    public static void CoolPadSetTag(string tag)
    {
        m_ajc.CallStatic("CoolPadSetTag", tag);
    }

    public static void CoolPadDelTag(string tag)
    {
        m_ajc.CallStatic("CoolPadDelTag", tag);
    }

}
