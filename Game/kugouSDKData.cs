/*
 * Parses a user name, nickname and token from the first three semicolon fields of a login string.
 * Purchase success requires a first callback field of "1".
 */
using System;

public class kugouSDKData
{
    public string strUseName;
    public string strNickname;
    public string strToken;
    public kugouSDKData()
    {
    }

    public kugouSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strUseName = strArray[0];
        this.strNickname = strArray[1];
        this.strToken = strArray[2];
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
