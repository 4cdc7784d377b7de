/*
 * Parses a user id, token, device id and app id from a four-field semicolon login string. Purchase
 * callbacks are checked for a first field of "1".
 */
using System;

public class xinlangSDKData
{
    public string sUID;
    public string sToken;
    public string sDeviceID;
    public string sAPPID;

    public xinlangSDKData()
    {
    }

    public xinlangSDKData(string strlogin)
    {
        // Fewer than four fields throws IndexOutOfRangeException.
        string[] strArray = strlogin.Split(';');
        this.sUID = strArray[0];
        this.sToken = strArray[1];
        this.sDeviceID = strArray[2];
        this.sAPPID = strArray[3];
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
