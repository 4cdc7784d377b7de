/*
 * Declares two plain data holders: one pairs a tortador CarriageInfo with a DetailInfo, and the
 * other holds two CSItem lists.
 */
using System.Collections.Generic;

/// <summary>
/// 每个运镖角色的个人信息
/// </summary>
public class YunBiaoPlayer
{
	public tortador.CarriageInfo m_record;
	public tortador.DetailInfo m_detailInfo;
}
/// <summary>
/// 单个运镖角色获得的奖励
/// </summary>
public class YunBiaoAward
{
	public List<tortador.CSItem> m_list;
	public List<tortador.CSItem> m_extraList;
}
