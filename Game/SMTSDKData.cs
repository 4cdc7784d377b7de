/*
 * Holds a login token and reads a semicolon-separated purchase callback, which counts as
 * successful only when its first field is exactly "1".
 */
using UnityEngine;

public class SMTSDKData 
{
    public string m_strToken;
    public SMTSDKData ()
    {
    }

    public SMTSDKData (string strLogin)
    {
        m_strToken = strLogin;
    }
    
    public bool HandlePurchase(string cbstr)
    {
		// Split always returns at least one element for a non-null string, so index 0 exists; an
		// empty callback gives "" and returns false, and a null one throws.
		string[] strInfo = cbstr.Split(';');  

		if (strInfo[0]=="1") // yes
		    return true;
		else
           return false;
    }
}
