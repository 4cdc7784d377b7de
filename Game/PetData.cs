/*
 * Loads a pet's name, quality and model path from a pet row found by ID and an upgrade row found
 * by star level. Either missing row stops loading, and the fields keep their earlier values.
 */
using zenrelin;
using UnityEngine;

/// <summary>
/// 宠物数据
/// </summary>
public class PetData : MonsterData
{
    /// <summary>
    /// These hide the MonsterData fields of the same names, so code reading through a MonsterData
    /// reference sees the base fields.
    /// </summary>
    public int m_ID;
    public int m_quality;
    public string m_modelPath;
    //宠物的主人ID
    public long m_masterRoleID;
    public PetData()
    {

    }

    //初始化数据
    public void InitData(int ID,  int starLevel, long masterRoleID)
    {
        ResourceSys resourceSys = ResourceSys.Instance;
        if (resourceSys == null)
        {
            resourceSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
        ResPet resPet = (ResPet)resourceSys.GetEntry<ResPetList>(ID);
        if (resPet == null)
        {
            return;
        }
        ResPetUpgrade resPetUpgrade = (ResPetUpgrade)resourceSys.GetEntry<ResPetUpgradeList>(starLevel);
        if (resPetUpgrade == null)
        {
            return;
        }
        m_ID = ID;
        m_level = starLevel;
        m_quality = resPet.quality;
        if (LocalSys.Instance.IsArab)
        {
            m_name = TextData.GetText(resPet.name);
        }
        else
        {
            m_name = resPet.name;
        }
        m_masterRoleID = masterRoleID;
        // The upgrade row's model number is 1-based: a value of 2 selects resPet.model[1].
        m_modelPath = resPet.model[resPetUpgrade.model - 1];
    }
}
