/*
 * Records each monster model path with the hit effect paths used alongside it, so ForceClear can
 * remove all of them from the resource cache at once: models as monster prefabs, effects as skill
 * items. AddCache merges effect lists per model without duplicates.
 */
using System.Collections.Generic;

/// <summary>
/// The monster models and hit effects preloaded for the coming levels; ForceClear drops them from
/// the resource cache once the level no longer needs them.
/// </summary>
public class CMonsterCache
{
    static CMonsterCache m_instance;
    public static CMonsterCache Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new CMonsterCache();
            }
            return m_instance;
        }
    }

    Dictionary<string, List<string>> m_cacheDic = new Dictionary<string, List<string>>();

    public void AddCache(string modelPath, List<string> fxLs)
    {
        // A null or empty model path is ignored, along with its effects.
        if (string.IsNullOrEmpty(modelPath))
        {
            return;
        }
        List<string> cached;
        if (!m_cacheDic.TryGetValue(modelPath, out cached))
        {
            cached = new List<string>();
            m_cacheDic[modelPath] = cached;
        }
        // A null list still registers the model with no effects; adding a, b then b, c leaves a,
        // b, c.
        for (int i = 0; fxLs != null && i < fxLs.Count; i++)
        {
            if (!cached.Contains(fxLs[i]))
            {
                cached.Add(fxLs[i]);
            }
        }
    }

    public void ForceClear()
    {
        foreach (var pair in m_cacheDic)
        {
            ResourceMgr.Remove(RessType.RT_MonsterPrefab, pair.Key);
            for (int i = 0; i < pair.Value.Count; i++)
            {
                ResourceMgr.Remove(RessType.RT_SkillItem, pair.Value[i]);
            }
        }
        m_cacheDic.Clear();
    }
}
