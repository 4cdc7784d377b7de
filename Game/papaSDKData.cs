/*
 * Splits the login string on semicolons into an open ID and a token: "abc;xyz" gives strOpenID
 * "abc" and strToken "xyz". HandlePurchase is true only when the first field is "1".
 */
using System;

public class papaSDKData
{
    public papaSDKData() { }
    public papaSDKData(string strinfo)
    {
        string[] sArray = strinfo.Split(';');
        strOpenID = sArray[0];
        // A login string with no semicolon has only one field, so this index throws
        // IndexOutOfRangeException.
        strToken = sArray[1];
    }
    public Boolean HandlePurchase(string cbstr)
    {
        string[] sArray = cbstr.Split(';');
        if(sArray[0] == "1")
        {
            return true;
        }
        return false;
    }
    public String strOpenID;
    public String strToken;
    
}
