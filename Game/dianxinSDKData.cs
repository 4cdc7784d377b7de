/*
 * Keeps the first semicolon field of the login string as a code. HandlePurchase returns true only
 * when the first field is exactly "1".
 */
using System;

public class dianxinSDKData
{
    public string strcode;

    public dianxinSDKData()
    {
    }

    public dianxinSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strcode = strArray[0];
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
