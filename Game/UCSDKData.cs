/*
 * Stores the first field of a semicolon login string as a session id, and checks purchase
 * callbacks for a leading "1".
 */
using System;

public class UCSDKData
{
    public string strSid;

    public UCSDKData()
    {
    }

    public UCSDKData(string cbStr)
    {
        string[] strArray = cbStr.Split(';');
        Init(strArray);
    }

    private void Init(string[] strArray)
    {
        // Split always returns at least one element, so this index cannot fail for non-null input.
        this.strSid = strArray[0];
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
