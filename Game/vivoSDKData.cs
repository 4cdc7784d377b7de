/*
 * Holds an auth token, open id and name from the first three semicolon fields of the login string.
 * HandlePurchase returns true only when the callback's first field is "1".
 */
using System;

public class vivoSDKData
{
    public string strAuthToken;
    public string strOpenID;
    public string strName;
    public vivoSDKData()
    {
    }

    public vivoSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strAuthToken = strArray[0];
        this.strOpenID = strArray[1];
        this.strName = strArray[2];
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
