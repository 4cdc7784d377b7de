/*
 * Stores a user id and token from the first two semicolon fields of a login string. A purchase
 * callback counts as successful only when its first field is "1".
 */
using System;

public class dangleSDKData
{
    public string strUID;
    public string strToken;

    public dangleSDKData()
    {
    }

    public dangleSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strUID = strArray[0];
        this.strToken = strArray[1];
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
