/*
 * Holds a user id and session from the first two semicolon fields of the login string.
 * HandlePurchase returns true only when the first callback field is "1".
 */
using System;

public class meizuSDKData
{
    public string strUID;
    public string strSession;
    public meizuSDKData()
    {
    }

    public meizuSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strUID = strArray[0];
        this.strSession = strArray[1];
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
