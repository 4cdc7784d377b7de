/*
 * Holds the user ID, username and token parsed from a semicolon-separated login string, and checks
 * purchase result strings.
 */
using System;
using UnityEngine;

public class MiLiData
{
	public string m_strUserId;

	public string m_strUsername;

	public string m_strToken;

	public MiLiData()
	{
	}

	public MiLiData(string strLogin)
	{
		// Needs at least three fields, or the constructor throws IndexOutOfRangeException.
		string[] array = strLogin.Split(';');
		m_strUserId = array[0];
		m_strUsername = array[1];
		m_strToken = array[2];
	}

	public bool HandlePurchase(string cbstr)
	{
		// True only when the first field is exactly "1".
		if (cbstr.Split(';')[0] == "1")
		{
			return true;
		}
		return false;
	}
}
