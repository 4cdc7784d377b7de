/*
 * Splits a semicolon-separated login string into four fields and reads the first field of a
 * purchase callback as its success flag.
 */
using UnityEngine;
using System;


public class YouAiSDK
{
	public  string strUserType;
	public  string strTimesTamp;
	public  string strServerSign;
	public  string strOpenID;


	public YouAiSDK()
	{
	}


	public YouAiSDK(string strLogin)
	{
		// Needs at least four fields; fewer throw IndexOutOfRangeException.
		string[] strArry = strLogin.Split(';');

		strUserType  = strArry[0];	
		strTimesTamp = strArry[1];	
		strServerSign = strArry[2];	
	    strOpenID = strArry[3];	
	}

	public bool HandlePurchase(string cbstr)
	{
		string[] strArry = cbstr.Split(';');

		string strState = strArry[0];

		// Only an exact "1" counts as success.
		if(strState == "1")
			return true;

		return false;
	}
}
