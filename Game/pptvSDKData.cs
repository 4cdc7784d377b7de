/*
 * Reads a bound user name, session and user id from a three-field semicolon login string. A
 * purchase callback counts as successful only when it begins with field "1".
 */
using System;

public class pptvSDKData
{
    public string BindUsrName;
    public string session;
    public string uID;
    public pptvSDKData()
    {
    }

    public pptvSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.BindUsrName = strArray[0];
        this.session = strArray[1];
        this.uID = strArray[2];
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
