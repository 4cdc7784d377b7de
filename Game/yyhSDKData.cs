/*
 * Holds a user id and ticket from the first two semicolon fields of the login string.
 * HandlePurchase returns true only for a first callback field of "1".
 */
using System;

public class yyhSDKData
{
    public string strUserID;
    public string strTicket;
    public yyhSDKData()
    {
    }

    public yyhSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strUserID = strArray[0];
        this.strTicket = strArray[1];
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
