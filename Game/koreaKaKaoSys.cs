/*
 * Bridges the game to a static Android Java class for login, logout, payment, an analytics event
 * and a banner call, and parses ';'-separated login and purchase results. koreaKaKaoData splits a
 * login string into a user ID and token, and accepts a purchase only when the first field is "1".
 */
using System;
using tortador;
using UnityEngine;

public class koreaKaKaoData
{
    public string strUseID;
    public string strToken;

    public koreaKaKaoData()
    {

    }

    /// <summary>
    /// Needs at least two fields. For example, "u;t" gives ID "u" and token "t". Fewer fields throw
    /// IndexOutOfRangeException.
    /// </summary>
    public koreaKaKaoData(string strLogin)
    {
        string[] strTemp = strLogin.Split(';');
        strUseID = strTemp[0];
        strToken = strTemp[1];
    }

    public bool HandlePurchase(string cbstr)
    {
        string[] strTemp = cbstr.Split(';');
        if (strTemp[0] == "1")
        {
            return true;
        }

        return false;
    }
}

public class koreaKakaoSDKSys 
{
    private static AndroidJavaClass m_ajo = new AndroidJavaClass("com.wanmei.dfwskakao.MainActivity");

    public static void login()
    {
        m_ajo.CallStatic("login");
    }

    public static void logout()
    {
        m_ajo.CallStatic("logout");
    }

    public static void Pay(string order, int nPrice, string strProductID, int nZoneID,
        string ProductName, string ProductDecs, string extInfo)
    {
        // Arguments are sent in the order order ID, price, product ID, zone ID, name, description,
        // extra info. The two ints are passed as ints, so the Java Pay method has to take int in
        // those positions.
        m_ajo.CallStatic("Pay", order, nPrice, strProductID, nZoneID,
            ProductName, ProductDecs,extInfo);
    }

    public static void krIgawAdbrix(int nType, string strName)
    {
        m_ajo.CallStatic("krIgawAdbrix", nType,strName);
    }

    public static void laohuMainBannerBiz()
    {
        m_ajo.CallStatic("laohuMainBannerBiz");
    }
}
