/*
 * Keeps the login string whole in strSid; HandlePurchase is true only when the first
 * semicolon-separated field is "1".
 */
using System;

public class llSDKData
{
    public llSDKData() { }
    public llSDKData(string strLogin)
    {
        strSid = strLogin;
    }
    public Boolean HandlePurchase(string cbstr)
    {
        string[] sArray = cbstr.Split(';');
        if (sArray[0] == "1")
        {
            return true;
        }
        return false;
    }
    public String strSid;

}
