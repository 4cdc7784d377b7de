/*
 * Holds an access token and user id taken from a semicolon login string. HandlePurchase treats a
 * callback as successful only when its first field is exactly "1".
 */
using System;

public class BDSDKData
{
    public string m_StrAccToken;
    public string m_strUID;

    public BDSDKData()
    {
    }

    /// <summary>
    /// A string with fewer than two fields makes Init throw IndexOutOfRangeException.
    /// </summary>
    public BDSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        Init(strArray);
    }

    void Init(string[] strArray)
    {
        m_StrAccToken = strArray[0];
        m_strUID = strArray[1];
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
