/*
 * Parses a semicolon login string whose layout depends on the package version. A purchase succeeds
 * when the callback starts with "1".
 */
using System;

public class oppoSDKData
{
    public string strUseID;
    public string strTokenKey;
    public string strTokenSercet;

    public string strToken;
    public string StrSoid;

    public oppoSDKData()
    {
    }

    public oppoSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        // Below version 10400 it reads a user id, token key and token secret. From 10400 on it
        // reads strToken and StrSoid instead. Whichever group is not read stays null.
        if (TortadorVersion.Instance.GetPackageVersionInt() < 10400)
        {
            this.strUseID = strArray[0];
            this.strTokenKey = strArray[1];
            this.strTokenSercet = strArray[2];
        }
        else
        {
            this.strToken = strArray[0];
            this.StrSoid = strArray[1];
        }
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
