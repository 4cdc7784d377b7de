using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gift packs the role has paid for and the server has not yet credited, kept in PlayerPrefs per
/// role so that the next balance check can buy them again.
/// </summary>
public class RMBStoreRecord
{
    private static RMBStoreRecord m_instance = null;
    public static RMBStoreRecord Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RMBStoreRecord();
            }
            return m_instance;
        }
    }

    private List<int> m_buyIDs = new List<int>();

    string Key
    {
        get { return "RMBStoreRecord_" + CAccMgr.Instance.RID; }
    }

    public void LoadRecord()
    {
        m_buyIDs.Clear();
        foreach (string id in PlayerPrefs.GetString(Key, "").Split(','))
        {
            int n;
            if (int.TryParse(id, out n))
            {
                m_buyIDs.Add(n);
            }
        }
    }

    void SaveRecord()
    {
        PlayerPrefs.SetString(Key, string.Join(",", m_buyIDs.ConvertAll(i => i.ToString()).ToArray()));
    }

    public void AddBuyID(int id)
    {
        m_buyIDs.Add(id);
        SaveRecord();
    }

    public void RemoveBuyID(int id)
    {
        m_buyIDs.Remove(id);
        SaveRecord();
    }

    public List<int> GetBoughtIDs()
    {
        return new List<int>(m_buyIDs);
    }

    public void ClearRecord()
    {
        m_buyIDs.Clear();
        SaveRecord();
    }
}
