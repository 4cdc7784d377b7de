/*
 * Reads semicolon-separated strings: the constructor keeps the first field as the token, and
 * HandlePurchase is true only when the first field is exactly "1".
 */
using System;

public class litianData
{
    public litianData() { }
    public litianData(string strinfo)
    {
        string[] sArray = strinfo.Split(';');
        m_strToken = sArray[0];
    }
    public Boolean HandlePurchase(string cbstr)
    {
        string[] sArray = cbstr.Split(';');
        // For example, "1;abc" gives true and "0;abc" gives false.
        if (sArray[0] == "1")
        {
            return true;
        }
        return false;
    }
    public String m_strToken;
}
