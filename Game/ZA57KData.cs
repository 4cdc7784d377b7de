/*
 * Reads an open ID and then a token from a semicolon-separated string, and treats a callback whose
 * first field is "1" as a successful purchase.
 */
using UnityEngine;
using System;
public class ZA57KData
{
	public  string m_strToken;
	public  string m_openID;

	public ZA57KData()
	{
	}


	public ZA57KData(string strinfo)
	{
		string[] arry = strinfo.Split(';');
		m_openID = arry[0];
		m_strToken = arry[1];

	}

	public bool HandlePurchase(string cbstr)
	{
		string[] arry = cbstr.Split(';');
		
		string state = arry[0];


		if(state == "1")
			return true;

		return false;
	}
}
