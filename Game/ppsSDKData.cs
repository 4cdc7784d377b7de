/*
 * Stores a user id, time and sign from the first three semicolon fields of the login string.
 * Purchase callbacks succeed only when the first field is "1".
 */
using System;

public class ppsSDKData
{
    public string strUserID;
    public string strTime;
    public string strsign;
    public ppsSDKData()
    {
    }

    public ppsSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strUserID = strArray[0];
        this.strTime = strArray[1];
        this.strsign = strArray[2];
    }

    public bool HandlePurchase(string cbstr)
    {
        string[] strArray = cbstr.Split(';');
        if (strArray[0] == "1")
        {
            return true;

        }
        else
        {//错误信息
            return false;
        }

    }
}
