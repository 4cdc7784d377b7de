/*
 * Connects the game to a static Android Java class for login, logout, role reporting, exit and
 * payment, and parses ';'-separated login and purchase results. Every YiJieSDKSys method except
 * the empty InitSDK creates the shared handle on first use. This lets the methods be called in any
 * order. YiJieSDKData holds the four login fields and treats a purchase as successful only when
 * its first field is "1".
 */
using System;
using tortador;
using UnityEngine;

public class YiJieSDKData
{
    public string m_strAppID;
    public string m_strChannelID;
    public string m_strUserID;
    public string m_strToken;

    public YiJieSDKData()
    {

    }

    /// <summary>
    /// Fields are read in the order app ID, channel ID, user ID, token, so "a;b;c;d" fills all
    /// four. Fewer than four fields throw IndexOutOfRangeException.
    /// </summary>
    public YiJieSDKData(string strLogin)
    {
        string[] strTemp = strLogin.Split(';');
        m_strAppID = strTemp[0];
        m_strChannelID = strTemp[1];
        m_strUserID = strTemp[2];
        m_strToken = strTemp[3];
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

public class YiJieSDKSys 
{
    private static AndroidJavaClass m_ajo;

    public static void InitSDK()
    {

    }

    public static void Login()
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        m_ajo.CallStatic("Login");
    }

    public static void Logout()
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        m_ajo.CallStatic("Logout");
    }

    public static void SetRoleData(string roleId, string roleName, string roleLevel, 
        string zoneId, string zoneName)
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        m_ajo.CallStatic("SetRoleData", roleId, roleName, roleLevel, zoneId, zoneName);
    }

    public static void ExitGame()
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        m_ajo.CallStatic("ExitGame");
    }

    public static void Pay(int unitPrice, string unitName, string callBackInfo)
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        // A literal 1 is inserted between unitName and callBackInfo, so the Java method receives
        // four arguments while this method takes three.
        m_ajo.CallStatic("Pay", unitPrice, unitName, 1, callBackInfo);
    }

    public static void SetData(string key, string roleId, string roleName, string roleLevel, 
        string zoneId, string zoneName, string balance, string vip, string partyName,
        string roleCTime, string roleLevelMTime)
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.yfhd.dfws.cyqq.MainActivity");
        }

        // All eleven strings are forwarded in this exact order, and the Java SetData signature has
        // to accept them as given.
        m_ajo.CallStatic("SetData", key, roleId, roleName, roleLevel, 
              zoneId, zoneName, balance, vip, partyName, roleCTime, 
              roleLevelMTime);
    }
}
