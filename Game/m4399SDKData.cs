/*
 * Keeps a state value and user id from a semicolon login string, which must have at least two
 * fields. Purchase success is read from the callback's first field.
 */
using System;
public class m4399SDKData
{
    public string strState;
    public string strUID;
    public m4399SDKData()
    {
    }

    public m4399SDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        this.strState = strArray[0];
        this.strUID = strArray[1];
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
