/*
 * Stores an id and token from a two-field semicolon login string. A purchase callback counts as
 * successful only when its first field equals "1".
 */
using System;

public class wdjSDKData
{
    public string strID;
    public string strToken;

    public wdjSDKData()
    {
    }

    public wdjSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strID = strArray[0];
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
