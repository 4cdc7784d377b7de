/*
 * Reads a timestamp and player id from a semicolon login string, and a sign and player level
 * depending on the version and the input. Purchase callbacks succeed on a leading "1".
 */
using System;

public class huaweiSDKData
{
    public string strTs;
    public string strPlayerID;
    public string strSign;
    public string strPlayerLevel;
    public huaweiSDKData()
    {
    }

    public huaweiSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strTs = strArray[0];
        this.strPlayerID = strArray[1];
        // The sign at field 2 is required only from package version 20400 on. The level at field 3
        // is optional and stays null when absent.
        if (TortadorVersion.Instance.GetPackageVersionInt() >= 20400)
            this.strSign = strArray[2];
        if (strArray.Length >= 4)
            this.strPlayerLevel = strArray[3];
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
