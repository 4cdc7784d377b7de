/*
 * Groups a list of CFuWenSys.CFuWenData entries with a display string, a second string and a total
 * score. Every constructor builds a new list from the one it is given, so later adds or removes on
 * the caller's list do not show here.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class CFuWenInfoItem
{
    public List<CFuWenSys.CFuWenData> m_fuwenList = new List<CFuWenSys.CFuWenData>();
    public string m_showStr = "";
    public string m_taozhuangStr = "";
    public int m_score = 0;
    /// <summary>
    /// Leaves m_taozhuangStr empty.
    /// </summary>
    public CFuWenInfoItem(List<CFuWenSys.CFuWenData> list,string str,int allScore)
    {
        m_fuwenList = new List<CFuWenSys.CFuWenData>(list);
        m_showStr = str;
        m_score = allScore;
    }

    /// <summary>
    /// Copy constructor; takes all four fields from the source item.
    /// </summary>
    public CFuWenInfoItem(CFuWenInfoItem item)
    {
        m_fuwenList = new List<CFuWenSys.CFuWenData>(item.m_fuwenList);
        m_showStr = item.m_showStr;
        m_score = item.m_score;
        m_taozhuangStr = item.m_taozhuangStr;
    }

    public CFuWenInfoItem(List<CFuWenSys.CFuWenData> list, string baseStr, string taozhuangStr, int score)
    {
        m_fuwenList = new List<CFuWenSys.CFuWenData>(list);
        m_showStr = baseStr;
        m_taozhuangStr = taozhuangStr;
        m_score = score;
    }
}
