/*
 * Holds the user fields parsed from a semicolon-separated login string and checks purchase result
 * strings.
 */
using System;
using UnityEngine;

public class KoreanSDK
{
	public string strUseID;

	public string strToken;

	public string strNick;

	public string strUserName;

	public string strAvatar;

	public string strEmail;

	public string strPhone;

	public string strGames;

	public string strPlatform;

	public KoreanSDK()
	{
	}

	public KoreanSDK(string strLogin)
	{
		// Fields come in a fixed order, and fewer than nine throws IndexOutOfRangeException.
		string[] array = strLogin.Split(';');
		strUseID = array[0];
		strToken = array[1];
		strNick = array[2];
		strUserName = array[3];
		strAvatar = array[4];
		strEmail = array[5];
		strPhone = array[6];
		strGames = array[7];
		strPlatform = array[8];
	}

	public bool HandlePurchase(string cbstr)
	{
		// True only when the first field is exactly "1", as in "1;x".
		if (cbstr.Split(';')[0] == "1")
		{
			return true;
		}
		return false;
	}
}
