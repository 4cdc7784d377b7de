/*
 * Keeps a user id and session from a semicolon login string. A purchase callback counts as
 * successful only when its first field is "1".
 */
using System;

public class MiSDKData
{
    public string m_strUID;
    public string m_strSession;
    public MiSDKData()
    {
    }

    public MiSDKData(string strLogin)
    {
        string[] strArray = strLogin.Split(';');
        Init(strArray);
    }

    /// <summary>
    /// Fewer than two fields throws IndexOutOfRangeException.
    /// </summary>
    void Init(string[] strArray)
    {
        m_strUID = strArray[0];
        m_strSession = strArray[1];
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
