/*
 * Splits a login string on semicolons into a user id, session, account sign and account. A
 * purchase succeeds when the callback's first field is "1".
 */
using System;

public class htcSDKData
{
    public string strUserID;
    public string strSession;
    public string strAccountSign;
    public string strAccount;
    public htcSDKData()
    {
    }

    public htcSDKData(string strLogin)
    {
        // The string needs four fields; fewer throws IndexOutOfRangeException.
        string[] strArray = strLogin.Split(';');
        this.strUserID = strArray[0];
        this.strSession = strArray[1];
        this.strAccountSign = strArray[2];
        this.strAccount = strArray[3];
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
