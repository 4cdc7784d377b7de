/*
 * Name and on/off state for one push entry shown in the settings list.
 */
using UnityEngine;

public class PushItemData
{
	public string m_name;

	public bool m_isOn;

	public PushItemData()
	{
	}

	public PushItemData(string name, bool isOn)
	{
		this.m_name = name;
		this.m_isOn = isOn;
	}
}
