/*
 * Splits the login string on semicolons into a refresh value, user id and session, and needs all
 * three fields. Purchase success requires a leading "1".
 */
using System;

public class sogouSDKData
{
    public string strRefresh;
    public string strUseID;
    public string strSession;

    public sogouSDKData()
    {
    }

    public sogouSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strRefresh = strArray[0];
        this.strUseID = strArray[1];
        this.strSession = strArray[2];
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
