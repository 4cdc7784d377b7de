/*
 * Tracks tower-climb progress for four difficulties whose layers are stacked into one cumulative
 * count: normal first, then difficult, shura and diyu, each band as long as its configured
 * maximum. TowerSysData.Init must run before anything reads the maxima, because it fills the buff
 * list and the per-difficulty maximum table from ConstantsData. The server response in m_towerData
 * supplies history_layer, the cumulative best, and one TowerInfo entry per opened difficulty. The
 * getters translate between the cumulative count and a layer within one band, and the setters
 * write back into that same response object. TowerMonsterData separately counts spawns and deaths
 * of one monster against a quota.
 */
using System.Collections.Generic;
using zenrelin;


/// <summary>
/// One purchasable tower buff whose id, factor and price are all read from ConstantsData through
/// the three IDs passed in; m_selected marks it as chosen until TowerSysData.ResetBuffs clears it.
/// </summary>
public class TowerBuffData
{
    public int m_id;
    public float m_factor;
    public int m_price;
    public bool m_selected;

    public TowerBuffData(int constantID,int factorID,int priceID,bool selected = false)
    {
        // The id and the price are cast to int, which drops any fractional part; only the factor
        // keeps its float value.
        m_id = (int)ConstantsData.GetValue(constantID);
        m_factor = ConstantsData.GetValue(factorID);
        m_price = (int)ConstantsData.GetValue(priceID);
        m_selected = selected;
    }
}

/// <summary>
/// Counts spawns and deaths of one monster id against the quota m_num, and allows spawning only for
/// the quality tiers derived from the monster's configured quality.
/// </summary>
public class TowerMonsterData
{
    public int m_id;
    public int m_num;

    /// <summary>
    /// Incremented by Generate and Death respectively; both start at the constructor arguments,
    /// which default to zero.
    /// </summary>
    int m_generateNum;
    int m_deathNum;

    /// <summary>
    /// Quality values this monster may be spawned for, filled by the mapping in the constructor.
    /// </summary>
    List<int> m_quality;


    public TowerMonsterData(int id , int num = 0,int generateNum = 0,int deathNum = 0)
    {
        m_id = id;
        m_num = num;
        m_generateNum = generateNum;
        m_deathNum = deathNum;
        ResMonster monsterData = ResourceSys.Instance.GetEntry<ResMonsterList>(id) as ResMonster;
        if(monsterData == null)
        {
            CDebug.LogError("no this monster id " + id);
            return;
        }
        m_quality = new List<int>();
        // Qualities pair up: a monster of quality 1 or 2 is accepted for 1 and 2, and one of
        // quality 3 or 4 for 3 and 4. Quality 5 is accepted only for 5. Any other quality leaves
        // the list empty, so CheckCanGenerate then always returns false.
        switch(monsterData.quality)
        {
            case 1:
                m_quality.Add(1);
                m_quality.Add(2);
                break;
            case 2:
                m_quality.Add(1);
                m_quality.Add(2);
                break;
            case 3:
                m_quality.Add(3);
                m_quality.Add(4);
                break;
            case 4:
                m_quality.Add(3);
                m_quality.Add(4);
                break;
            case 5:
                m_quality.Add(5);
                break;
            default:
                break;
        }


    }

    /// <summary>
    /// True only when the requested quality is allowed and fewer than m_num have been spawned: with
    /// m_num 3 and two spawned it returns true, and after one more Generate it returns false.
    /// </summary>
    public bool CheckCanGenerate(int quality)
    {
        if (m_quality.Contains(quality) == false)
            return false;

        return m_generateNum < m_num;

    }

    public bool CheckAllGenerated()
    {
        // Equality test, true only when the spawn count exactly matches the quota.
        return m_generateNum == m_num;
    }

    /// <summary>
    /// Increments without checking the quota, so callers gate it with CheckCanGenerate.
    /// </summary>
    public int Generate()
    {
        m_generateNum++;
        return m_id;
    }

    /// <summary>
    /// Matches by monster id rather than by quality, then applies the same quota test to deaths.
    /// </summary>
    public bool CheckCanDeath(int id)
    {
        if (m_id != id)
            return false;

        return m_deathNum < m_num;
    }

    public bool CheckAllDeath()
    {
        return (m_deathNum == m_num);
    }

    /// <summary>
    /// Like Generate, this increments without a quota check; CheckCanDeath is the gate.
    /// </summary>
    public void Death()
    {
        m_deathNum++;
    }



}

public class TowerSysData
{
    /// <summary>
    /// Sum of the four difficulty maxima, set by Init.
    /// </summary>
    public int m_totalLayer;
    public List<TowerBuffData> m_buffs;

    /// <summary>
    /// Server response holding history_layer and the per-difficulty TowerInfo list. It may be null,
    /// in which case most getters return defaults, but TowerInfoAdd reads it without a null check.
    /// </summary>
    public tortador.SCTowerDataRsp m_towerData;

    public int m_resurrectionTimes;



    /// <summary>
    /// The three buff ID tables are read together by index: entry i of m_buffConstantIDs,
    /// m_buffFactor and m_buffPrice builds buff i. The loop runs over the first array's length, so
    /// the other two must be at least as long.
    /// </summary>
    public static int [] m_buffConstantIDs = new int [3]{
        802010,
        802011,
        802012
    };

    public static int[] m_buyResetCostDiamond = new int[5] {
        802001,
        802002,
        802003,
        802004,
        802005
    };

    public static int[] m_buffFactor = new int[3] {
        802013,
        802014,
        802015
    };

    public static int[] m_buffPrice = new int[3] {
        802016,
        802017,
        802018
    };

    // 爬塔开启不同难度的最大层数
    private Dictionary<TowerDifficult, int> m_maxLevelDic = new Dictionary<TowerDifficult, int>();


    /// <summary>
    /// Must run once before any level lookup. Dictionary.Add throws on a key that is already
    /// present, so a second call throws, and GetMaxLevel throws until the table is filled.
    /// </summary>
    public void Init()
    {
        InitBuffs();
        InitTowerMaxLevel();

        // With maxima of 30, 30, 20 and 20 this gives 100.
        m_totalLayer = GetMaxLevel(TowerDifficult.TOWER_NORMAL) +
                    GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) +
                    GetMaxLevel(TowerDifficult.TOWER_SHURA) +
                    GetMaxLevel(TowerDifficult.TOWER_DIYU); 
                        

    }
    /// <summary>
    /// Clears buff selections only; tower progress in m_towerData is left untouched.
    /// </summary>
    public void Reset()
    {
        ResetBuffs();

    }

    // 配表里面存的是各个模式每一小节的层数，策划想要用的是最大层数
    private void InitTowerMaxLevel()
    {
        // Each difficulty's maximum comes from its own ConstantsData ID, and these values set the
        // band boundaries used by every cumulative conversion below.
        m_maxLevelDic.Add(TowerDifficult.TOWER_NORMAL, (int)ConstantsData.GetValue(802019));
        m_maxLevelDic.Add(TowerDifficult.TOWER_DIFFICULT, (int)ConstantsData.GetValue(802026));
        m_maxLevelDic.Add(TowerDifficult.TOWER_SHURA, (int)ConstantsData.GetValue(802028));
        m_maxLevelDic.Add(TowerDifficult.TOWER_DIYU, (int)ConstantsData.GetValue(802030));
    }

    private void InitBuffs()
    {
        m_buffs = new List<TowerBuffData>();
        for(int i = 0 ; i < m_buffConstantIDs.Length ; ++i)
        {
            int constantID = m_buffConstantIDs[i];
            int factorId = m_buffFactor[i];
            int priceid = m_buffPrice[i];

            TowerBuffData buffData = new TowerBuffData(constantID, factorId, priceid, false);
            m_buffs.Add(buffData);
        }
    }
    public void ResetBuffs()
    {
        for(int i = 0; i < m_buffs.Count;++i)
        {
            m_buffs[i].m_selected = false;
        }
    }

    public int GetMaxLevel(TowerDifficult diff)
    {
        return m_maxLevelDic[diff];
    }

    
    /// <summary>
    /// Maps the cumulative history_layer to the highest band reached: normal below the normal
    /// maximum, then difficult, shura and diyu in turn. With maxima of 30, 30, 20 and 20, a history
    /// of 30 or 45 gives difficult and 70 gives shura. With function switch 101 off, the shura band
    /// drops to difficult; with the diyu switch off, the last band drops to shura. With no data it
    /// returns normal.
    /// </summary>
    public TowerDifficult GetHightestDifficult()
    {
        if (m_towerData != null)
        {
            if (m_towerData.history_layer >= GetMaxLevel(TowerDifficult.TOWER_NORMAL) && m_towerData.history_layer < (GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_NORMAL)))
            {
                return TowerDifficult.TOWER_DIFFICULT;
            }
            else if ((m_towerData.history_layer >= (GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_NORMAL)))
                && (m_towerData.history_layer < (GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_SHURA))))
            {
                if (FunctionSwitchSys.Instance.GetFunctionSwitch(101) == false)
                {
                    return TowerDifficult.TOWER_DIFFICULT;
                }
                return TowerDifficult.TOWER_SHURA;
            }
            else if (m_towerData.history_layer >= (GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_SHURA)))
            { 
                if(FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitchID.Tower_DiYu) == false)
                {
                    return TowerDifficult.TOWER_SHURA;
                }
                return TowerDifficult.TOWER_DIYU;
            }
        }

        return TowerDifficult.TOWER_NORMAL;
    }

    /// <summary>
    /// Creates an entry that starts at layer 1 and is not yet passed, then hands it to
    /// TowerInfoAdd, which drops it if that type already has an entry.
    /// </summary>
    public void TowerInfoAddNew(TowerDifficult diff)
    {
        tortador.TowerInfo info = new tortador.TowerInfo();
        info.type = (int)diff;
        info.curr_layer = 1;
        info.pass_highest_layer = 0;
        TowerInfoAdd(info);
    }

    /// <summary>
    /// Keeps at most one entry per type by scanning for a matching type before adding. It
    /// dereferences m_towerData directly, so the response must be set first.
    /// </summary>
    public void TowerInfoAdd(tortador.TowerInfo towerInfo)
    {
        bool canAdd = true;
        for(int i = 0 ; i < m_towerData.info.Count ; ++i)
        {
            if(m_towerData.info[i].type == towerInfo.type)
            {
                canAdd = false;
                break;
            }
        }

        if (canAdd)
        { 
            m_towerData.info.Add(towerInfo);
        }
    }

    public bool CheckPassHightestLayer(TowerDifficult diff)
    {
        if (m_towerData == null)
            return false;
        for (int i = 0; i < m_towerData.info.Count; ++i)
        {
            if (m_towerData.info[i].type == (int)diff)
            {
                // Only the first entry with this type is consulted, and only the value 1 counts as
                // passed.
                return m_towerData.info[i].pass_highest_layer == 1;
            }
        }

        return false;
    }
    
    // 获取最佳层级
    public int GetBestLevel(TowerDifficult diff)
    {
        int result = 1;
        if (m_towerData == null)
            return result;

        if(diff == TowerDifficult.TOWER_NORMAL)
        {
            // Normal has no lower offset, so the result is simply history_layer capped at the
            // normal maximum.
            result = m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL) ? GetMaxLevel(TowerDifficult.TOWER_NORMAL) : m_towerData.history_layer;
        }
        else if (diff == TowerDifficult.TOWER_DIFFICULT)
        {
            if (m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT))
            {
                result = GetMaxLevel(TowerDifficult.TOWER_DIFFICULT);
            }
            else if (m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL))
            {
                result = m_towerData.history_layer - GetMaxLevel(TowerDifficult.TOWER_NORMAL);
            }
            else
                result = 0;
        }
        else if(diff == TowerDifficult.TOWER_SHURA)
        {
            if (m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_SHURA))
            {
                result = GetMaxLevel(TowerDifficult.TOWER_SHURA);
            }
            else if (m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT))
            {
                result = m_towerData.history_layer - GetMaxLevel(TowerDifficult.TOWER_NORMAL) - GetMaxLevel(TowerDifficult.TOWER_DIFFICULT);
            }
            else
                result = 0;

        }
        else if (diff == TowerDifficult.TOWER_DIYU)
        {
            // The diyu band has no cap, so everything past the first three bands counts: a history
            // of 105 with maxima of 30, 30 and 20 gives 25.
            result = m_towerData.history_layer > GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_SHURA) ? 
                     m_towerData.history_layer - GetMaxLevel(TowerDifficult.TOWER_NORMAL) - GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) - GetMaxLevel(TowerDifficult.TOWER_SHURA)  : 0;
        }

        return result;

    }
    // 获取当前层级
    public int GetCurLevel(TowerDifficult diff)
    {
        // Defaults to 1 both when there is no data and when the difficulty has no entry yet.
        int result = 1;
        if (m_towerData == null)
            return result;

        for(int i = 0 ; i < m_towerData.info.Count ; ++i)
        {
            if(m_towerData.info[i].type == (int)diff)
            {
                result = m_towerData.info[i].curr_layer;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// diff is the raw type code stored in TowerInfo.type; if no entry has that type, the call does
    /// nothing.
    /// </summary>
    public void SetLayer(int diff , int level)
    {
        if (m_towerData == null)
            return;
        for (int i = 0; i < m_towerData.info.Count; ++i)
        {
            if (m_towerData.info[i].type == diff)
            {
                m_towerData.info[i].curr_layer = level;
                break;
            }
        }
    }
    
    /// <summary>
    /// Converts a layer within a band back into the cumulative history_layer by adding the maxima
    /// of the earlier bands, then only ever raises the stored value. Codes 1 to 4 select the
    /// normal, difficult, shura and diyu offsets. For example, code 3 with level 5 and maxima of 30
    /// and 30 stores 65 if the stored history was lower. Any other code changes nothing.
    /// </summary>
    public void SetBestLevel(int diff,int level,bool pass)
    {
        if(m_towerData == null)
            return;
        if(diff == 1)
        {
            if (m_towerData.history_layer < level)
            {
                m_towerData.history_layer = level;
            }
        }
        else if(diff == 2)
        {
            if (m_towerData.history_layer < level + GetMaxLevel(TowerDifficult.TOWER_NORMAL))
            {
                m_towerData.history_layer = level + GetMaxLevel(TowerDifficult.TOWER_NORMAL);
            }
        }
        else if (diff == 3)
        {
            if ( (m_towerData.history_layer < level + GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT)))
            {
                m_towerData.history_layer = level + GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT);
            }
        }
        else if (diff == 4)
        {
            int tmpLevel = level + GetMaxLevel(TowerDifficult.TOWER_NORMAL) + GetMaxLevel(TowerDifficult.TOWER_DIFFICULT) + GetMaxLevel(TowerDifficult.TOWER_SHURA);
            if (m_towerData.history_layer < tmpLevel)
            {
                m_towerData.history_layer = tmpLevel;
            }
        }
    }
    /// <summary>
    /// Writes the state into the first entry with this type code; CheckPassHightestLayer treats
    /// only 1 as passed.
    /// </summary>
    public void SetPassHightestLayer(int diff , int state)
    {
        if (m_towerData == null)
            return;
        for (int i = 0; i < m_towerData.info.Count; ++i)
        {
            if (m_towerData.info[i].type == diff)
            {
                m_towerData.info[i].pass_highest_layer = state;
                break;
            }
        }
    }

    /// <summary>
    /// Casts the number of opened entries straight to the enum, so two entries yield the value 2.
    /// The result matches a difficulty only if the enum numbering lines up with that count. Empty
    /// or missing data gives normal.
    /// </summary>
    public TowerDifficult GetMaxDifficult()
    {
        if (m_towerData == null || m_towerData.info.Count == 0)
            return TowerDifficult.TOWER_NORMAL;

        return (TowerDifficult)m_towerData.info.Count;
    }

}
