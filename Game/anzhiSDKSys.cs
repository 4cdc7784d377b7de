/*
 * Forwards login, logout, role info, payment, exit and push-tag calls to one static Android Java
 * class. anzhiExtInfo and anzhiPay choose their argument count from the package version, so older
 * packages never receive the newer trailing argument.
 */
using UnityEngine;
using tortador;

public class anzhiSDKSys
{
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.anzhi.MainActivity");

    public static void anzhiLogin()
    {
        m_ajc.CallStatic("anzhiLogin");
    }

    public static void anzhiLogout()
    {
        m_ajc.CallStatic("anzhiLogout");
    }

    public static void anzhiExtInfo(string ZoneID, string RoleLevel, string CallBackInfo, string RoleID, string strUserRole = "")
    {
        // At 20700 and above, strUserRole is appended as a fifth argument. Below that, for example
        // at 20600, only ZoneID through RoleID are sent.
        if (TortadorVersion.Instance.GetPackageVersionInt() >= 20700)
        {
            m_ajc.CallStatic("anzhiExtInfo", ZoneID, RoleLevel, CallBackInfo, RoleID, strUserRole);
        }
        else
        {
            m_ajc.CallStatic("anzhiExtInfo", ZoneID, RoleLevel, CallBackInfo, RoleID);
        }
    }

    public static void anzhiPay(int price, string ProduceName, string callbackInfo, string strOrder = "")

    {
        // The same version split applies here: strOrder, empty by default, is sent only from 20700
        // on.
        if (TortadorVersion.Instance.GetPackageVersionInt() >= 20700)
        {
            m_ajc.CallStatic("anzhiPay", price, ProduceName, callbackInfo, strOrder);
        }
        else
        {
            m_ajc.CallStatic("anzhiPay", price, ProduceName, callbackInfo);
        }
    }

    public static void anzhiExitGame()
    {
        m_ajc.CallStatic("anzhiExitGame");
    }

    public static void anzhiXgPush(string account)
    {
        m_ajc.CallStatic("anzhiXgPush", account);
    }

    public static void anzhiSetTag(string tag)
    {
        m_ajc.CallStatic("anzhiSetTag", tag);
    }

    public static void anzhiDelTag(string tag)
    {
        m_ajc.CallStatic("anzhiDelTag", tag);
    }
}
