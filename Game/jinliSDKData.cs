/*
 * Takes a player id and token from a semicolon login string, plus a user id when a third field
 * exists. Purchase callbacks are checked for a leading "1".
 */
using System;

public class jinliSDKData
{
    public string strPlayerID;
    public string strToken;
    public string strUseID;

    public jinliSDKData()
    {
    }

    public jinliSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strPlayerID = strArray[0];
        this.strToken = strArray[1];
        // Without a third field, strUseID stays null.
        if (strArray.Length >= 3)
        {
            this.strUseID = strArray[2];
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
