/*
 * Keeps the chosen login zone ID in PlayerPrefs and finds its row in the zone table. Init must run
 * before any lookup, or the ID stays 0 until a save; a save writes through to PlayerPrefs at once.
 * The lookup gives the matching row, otherwise the row with the lowest sort.
 */
using UnityEngine;
using zenrelin;

/// <summary>
/// 海外版登录大区: 选中的大区ID存在本地, 配置从大区表 (ResServerZoneList) 里取
/// </summary>
public class LoginServerSelect
{
    const string SELECT_KEY = "LoginServerSelect";
    static LoginServerSelect m_instance;
    public static LoginServerSelect Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LoginServerSelect();
            }
            return m_instance;
        }
    }

    int m_selectID;

    public void Init()
    {
        // 0 when nothing was ever saved, which then selects the lowest-sort zone unless a row has
        // ID 0.
        m_selectID = PlayerPrefs.GetInt(SELECT_KEY, 0);
    }

    public void SaveSelectIPInfo(int id)
    {
        m_selectID = id;
        PlayerPrefs.SetInt(SELECT_KEY, id);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 选中的大区; 没选过或表里没有时取排序最前的大区, 表未加载时为 null
    /// </summary>
    public ResServerZone GetCurLoginServerConfig()
    {
        var table = ResourceSys.Instance == null ? null : ResourceSys.Instance.GetTable<ResServerZoneList>();
        ResServerZone first = null;
        if (table == null)
        {
            return null;
        }
        foreach (var item in table.Values)
        {
            ResServerZone zone = (ResServerZone)item;
            if (zone.ID == m_selectID)
            {
                return zone;
            }
            // Strict < keeps the row seen first on a tie, e.g. of two rows with sort 1, the one
            // the table enumerates first.
            if (first == null || zone.sort < first.sort)
            {
                first = zone;
            }
        }
        return first;
    }
}
