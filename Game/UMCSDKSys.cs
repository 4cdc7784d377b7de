/*
 * Connects the game to a static Android Java class for login and payment, and parses the
 * ';'-separated strings it returns. UMCSDKSys creates one shared handle on the first Login or Pay
 * call and reuses it after that. Pay turns an integer item ID into a fixed pay-code string before
 * forwarding it.
 */
using System;
using tortador;
using UnityEngine;

public class UMCSDKData
{
    public string m_strUniqueID;
    public string m_strAccessToken;

    public UMCSDKData()
    {

    }

    /// <summary>
    /// Needs at least two fields. For example, "abc;xyz" gives ID "abc" and token "xyz". Fewer
    /// fields throw IndexOutOfRangeException, and any extra fields are ignored.
    /// </summary>
    public UMCSDKData(string strLogin)
    {
        string[] strTemp = strLogin.Split(';');
        m_strUniqueID = strTemp[0];
        m_strAccessToken = strTemp[1];
    }

    /// <summary>
    /// Only a first field of exactly "1" counts as success. So "1;x" returns true, while "0;x" or
    /// "" returns false.
    /// </summary>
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

public class UMCSDKSys 
{
    private static AndroidJavaClass m_ajo;

    public static void Login()
    {
        if (m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.tortador.dfws.umc.MainActivity");
        }

        m_ajo.CallStatic("Login");
    }

    public static void Pay(int nPayCode, string strOrderID, string strExtData)
    {
        if(m_ajo == null)
        {
            m_ajo = new AndroidJavaClass("com.tortador.dfws.umc.MainActivity");
        }

        // An ID with no mapping yields an empty pay code, and that empty code is still passed to
        // the Java side.
        string strPayCode = GetPayCodeByDiamondID(nPayCode);

        m_ajo.CallStatic("Pay", strPayCode, strOrderID, strExtData);
    }

    /// <summary>
    /// Maps the eight listed IDs (1, 6, 7, 16, 20, 22, 24, 26) to fixed codes. Any other ID returns
    /// the empty string.
    /// </summary>
    public static string GetPayCodeByDiamondID(int nID)
    {
        string strPayCode = "";
        if (nID == 1)
        {
            strPayCode = "30001107239801";
        }
        else if(nID == 6)
        {
            strPayCode = "30001107239802";
        }
        else if(nID == 7)
        {
            strPayCode = "30001107239803";
        }
        else if (nID == 16)
        {
            strPayCode = "30001107239804";
        }
        else if (nID == 20)
        {
            strPayCode = "30001107239805";
        }
        else if (nID == 22)
        {
            strPayCode = "30001107239806";
        }
        else if (nID == 24)
        {
            strPayCode = "30001107239807";
        }
        else if (nID == 26)
        {
            strPayCode = "30001107239808";
        }

        return strPayCode;
    }

}
