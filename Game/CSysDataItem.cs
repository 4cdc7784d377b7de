/*
 * Pairs an Opponent summary with its DetailInfo for later use.
 */
using tortador;
using UnityEngine;

public class CsysDataItem
{
	public Opponent m_basic;
	public DetailInfo m_detailInfo;
	public CsysDataItem(Opponent basic, DetailInfo detail)
	{
		m_basic = basic;
		m_detailInfo = detail;
	}
}
