/*
 * Reward data: items with an id, a count and an extra count, grouped under a title with button
 * text.
 */
using System.Collections.Generic;

public class RewardItem
{
    public int m_id;	//item id
	public int m_num;
	public int m_addNum;

	public RewardItem(int id, int num, int addNum = 0)
	{
		m_id = id;
		m_num = num;
		m_addNum = addNum;
	}
}

public class RewardData
{
	public string m_tittle;
	public List<RewardItem> m_itemList;
	public string m_btnText;

	public RewardData(string tittle, List<RewardItem> item_list)
	{
		m_tittle = tittle;
		m_itemList = item_list;
	}
}
