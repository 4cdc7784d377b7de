/*
 * Holds access and refresh tokens, a user id and a user name from a semicolon login string, and a
 * transaction id and pay type from purchase callbacks. The overloads that take an extra string
 * argument read a different field layout.
 */
using System;

public class VTCSDKData
{
    public string AccessToken = "";
    public string RefeshToken;
    public string UserID;
    public string UserName;

    public string m_serialNumber = "";
    public string m_reqStr = "";

    public string transID;
    public string PayType;

    public VTCSDKData()
    {
    }

    /// <summary>
    /// The layout is user id, user name, token, and field 2 fills both the access token and the
    /// refresh token.
    /// </summary>
    public VTCSDKData(string isoStr, string next)
    {
        string[] strArray = isoStr.Split(';');
        AccessToken = strArray[2];
        RefeshToken = strArray[2];
        UserID = strArray[0];
        UserName = strArray[1];
    }
    /// <summary>
    /// The layout is access token, refresh token, user id, user name, so at least four fields are
    /// needed.
    /// </summary>
    public VTCSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        AccessToken = strArray[0];
        RefeshToken = strArray[1];
        UserID = strArray[2];
        UserName = strArray[3];
    }

    public bool HandlePurchase(string cbstr, string ios)
    {
        string[] strArray = cbstr.Split(';');
        if (strArray[0] == "1")
        {
            // Here the transaction id and pay type sit at fields 3 and 4; the single-argument
            // overload reads them from fields 1 and 2.
            transID = strArray[3];
            PayType = strArray[4];
            return true;
        }
        else
        {//错误信息
            return false;
        }

    }
    public bool HandlePurchase( string cbstr)
    {
        string[] strArray = cbstr.Split(';');
        if (strArray[0] == "1")
        {
            transID = strArray[1];
            PayType = strArray[2];
            return true;
        }
        else
        {//错误信息
            return false;
        }

    }
}
