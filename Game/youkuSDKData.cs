/*
 * Keeps the first semicolon field of the login string as a session. A purchase counts as
 * successful only when the callback begins with field "1".
 */
using System;

public class youkuSDKData
{
    public string strSession;

    public youkuSDKData()
    {
    }

    public youkuSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strSession = strArray[0];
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
