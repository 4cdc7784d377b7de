/*
 * Takes the first semicolon field of the login string as a token. Purchase success means the
 * callback's first field is exactly "1".
 */
using System;

public class qihooSDKData
{
    public string strToken;
    public qihooSDKData()
    {
    }

    public qihooSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strToken = strArray[0];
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
