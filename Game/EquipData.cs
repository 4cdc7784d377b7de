/*
 * Models one owned piece of equipment by joining its config row, looked up with
 * EquipSys.GetEquipConfig, with per-item state: enhancement level, refine level and a dictionary
 * of rolled bonus lines. Constructors and SetEquipID load the row and then run SetWeaponAvatar,
 * CalcAttr, CalcScore and SetTableScore in that order, because each step reads the cached row.
 * CalcAttr and CalcScore both read the refine level and the bonus dictionary, so SetRefineData and
 * SetWashData must run before them for refine and bonus lines to count. EquipAttribute holds seven
 * stats and is used for the base, enhancement, total and bonus sets.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// One rolled bonus line, keyed in EquipData.m_WashAttr by its name. m_nValue and m_nStart hold the
/// committed value and star (filled from WashAttr.value and star), while m_nWashValue and
/// m_nWashStar hold the pending roll (wash_value and wash_star).
/// </summary>
public class WashAttribute
{
    public string m_strAttrName = "";
    /// <summary>
    /// Each value sits in an EvalueBool or EvalueInit wrapper and is only reached through the
    /// wrapper's m_value in the properties below.
    /// </summary>
    private EvalueBool _lock = new EvalueBool(false);
    private EvalueInit _nValue = new EvalueInit(0);
    private EvalueInit _nStart = new EvalueInit(0);
    private EvalueInit _wash_value = new EvalueInit(0);
    private EvalueInit _wash_star = new EvalueInit(0);

    /// <summary>
    /// Goes through the properties, so every argument ends up stored in its wrapper.
    /// </summary>
    public WashAttribute(string name, bool block = false, int value = 0, int start = 0, int nWashValue = 0, int nWashStar = 0)
    {
        m_strAttrName = name;
        m_bLocked = block;
        m_nValue = value;
        m_nStart = start;
        m_nWashValue = nWashValue;
        m_nWashStar = nWashStar;
    }
    public bool m_bLocked
    {
        get
        {
            return _lock.m_value;
        }
        set
        {
            _lock.m_value = value;
        }
    }
    public int m_nValue
    {
        get
        {
            return _nValue.m_value;
        }
        set
        {
            _nValue.m_value = value;
        }
    }
    public int m_nStart
    {
        get
        {
            return _nStart.m_value;
        }
        set
        {
            _nStart.m_value = value;
        }
    }
    public int m_nWashValue
    {
        get
        {
            return _wash_value.m_value;
        }
        set
        {
            _wash_value.m_value = value;
        }
    }
    public int m_nWashStar
    {
        get
        {
            return _wash_star.m_value;
        }
        set
        {
            _wash_star.m_value = value;
        }
    }
}

/// <summary>
/// m_score depends on the enhancement level, refine level and bonus lines, so any change to them
/// needs CalcScore again; CalcAttr must also run again for the attribute sets to follow.
/// </summary>
public class EquipData
{
    
    /// <summary>
    /// Also used as the row key for EquipSys.GetEquipUpgradeConfig in both CalcAttr and
    /// CalcBaseScore.
    /// </summary>
    private EvalueInit _m_strengthLv = new EvalueInit(0);

    public int m_strengthLv
    {
        get
        {
            return _m_strengthLv.m_value;
        }
        set
        {
            _m_strengthLv.m_value = value;
        }
    }
    private EvalueInit _m_exp = new EvalueInit(0);

    public int m_exp
    {
        get
        {
            return _m_exp.m_value;
        }
        set
        {
            _m_exp.m_value = value;
        }
    }
    private EvalueInit _m_score = new EvalueInit(0);

    public int m_score
    {
        get
        {
            return _m_score.m_value;
        }
        set
        {
            _m_score.m_value = value;
        }
    }

    /// <summary>
    /// Passed to EquipSys.Instance.GetRefinePercent; the percent scales total attributes in
    /// CalcAttr and, when positive, the base score.
    /// </summary>
    private EvalueInit _m_refine_level = new EvalueInit(0);

    public int m_refine_level
    {
        get
        {
            return _m_refine_level.m_value;
        }
        set
        {
            _m_refine_level.m_value = value;
        }
    }
    private EvalueInit _m_refine_exp = new EvalueInit(0);

    public int m_refine_exp
    {
        get
        {
            return _m_refine_exp.m_value;
        }
        set
        {
            _m_refine_exp.m_value = value;
        }
    }
    private EvalueInit _m_refine_timeout = new EvalueInit(0);

    public int m_refine_timeout
    {
        get
        {
            return _m_refine_timeout.m_value;
        }
        set
        {
            _m_refine_timeout.m_value = value;
        }
    }

    private EvalueInit _m_wash_Grade = new EvalueInit(0);

    public int m_wash_Grade
    {
        get
        {
            return _m_wash_Grade.m_value;
        }
        set
        {
            _m_wash_Grade.m_value = value;
        }
    }

    /// <summary>
    /// Read by CalcAttr for the bonus attribute set and by CalcScore, which adds one increment per
    /// entry; the setter swaps in the caller's dictionary itself.
    /// </summary>
    private Dictionary<string, WashAttribute> _washAttr = new Dictionary<string, WashAttribute>();
    public Dictionary<string, WashAttribute> m_WashAttr
    {
        get
        {
            return _washAttr;
        }
        set
        {
            _washAttr = value;
        }
    }
    private EvalueBool _bAdvanced = new EvalueBool(false);
    public bool m_bAdvanced
    {
        get
        {
            return _bAdvanced.m_value;
        }
        set
        {
            _bAdvanced.m_value = value;
        }
    }
    /// <summary>
    /// Starts true, unlike the other flags, until SetWashData copies the incoming need_save value.
    /// </summary>
    private EvalueBool _bWashSave = new EvalueBool(true);
    public bool m_bWashNeedSave
    {
        get
        {
            return _bWashSave.m_value;
        }
        set
        {
            _bWashSave.m_value = value;
        }
    }

    private EquipId _m_equipID;
    /// <summary>
    /// When a row is cached and its ID differs, the getter writes the row's ID into the EquipId
    /// object before returning it, so reading this property can change the stored id.
    /// </summary>
    public EquipId m_equipID
    {
        get
        {
            if (_m_tableData != null && _m_tableData.ID != _m_equipID.equip_id)
            {
                _m_equipID.equip_id = _m_tableData.ID;
            }
            return _m_equipID;
        }
        set { _m_equipID = value; }
    }
    private int _m_identifier;
    public int m_identifier
    {
        get { return _m_identifier; }
        set { _m_identifier = value; }
    }
    /// <summary>
    /// Shared counter: every constructor except the copy constructor takes the next value, so a
    /// copy keeps its source's identifier.
    /// </summary>
    private static int Identifier;
    private int _m_pos;
    public int m_pos
    {
        get { return _m_pos; }
        set { _m_pos = value; }
    }
    private ResItem _m_tableData;
    /// <summary>
    /// Loads the row lazily on first read. It returns null after an error log when no EquipId
    /// exists, and logs and returns null when the lookup finds nothing.
    /// </summary>
    public ResItem m_tableData
    {
        get
        {
            if (_m_tableData == null)
            {
                if (_m_equipID == null)
                {
                    CDebug.LogError("not set equip id");
                    return null;
                }
                _m_tableData = EquipSys.GetEquipConfig(_m_equipID.equip_id);
            }
            if (_m_tableData == null)
            {
                CDebug.Log("no this equip " + _m_equipID.equip_id);
            }
            return _m_tableData;
        }
        set { _m_tableData = value; }
    }
    private bool _m_remind;
    public bool m_remind
    {
        get { return _m_remind; }
        set { _m_remind = value; }
    }
    /// <summary>
    /// Raw table score from SetTableScore, without enhancement, refine or bonus lines, unlike
    /// m_score.
    /// </summary>
    private int _m_tableScore;
    public int m_tableScore
    {
        get { return _m_tableScore; }
        set { _m_tableScore = value; }
    }
    /// <summary>
    /// Base holds the table stats, strength holds the enhancement increment, total holds (base plus
    /// strength) times the refine factor, and extra holds bonus line values; all four are filled by
    /// CalcAttr.
    /// </summary>
    private EquipAttribute _m_baseAttr;
    public EquipAttribute m_baseAttr
    {
        get { return _m_baseAttr; }
        set { _m_baseAttr = value; }
    }
    private EquipAttribute _m_strengthAttr;
    public EquipAttribute m_strengthAttr
    {
        get { return _m_strengthAttr; }
        set { _m_strengthAttr = value; }
    }
    private EquipAttribute _m_totalAttr;
    public EquipAttribute m_totalAttr
    {
        get { return _m_totalAttr; }
        set { _m_totalAttr = value; }
    }
    private EquipAttribute _m_extraAttr;
    public EquipAttribute m_extraAttr
    {
        get { return _m_extraAttr; }
        set { _m_extraAttr = value; }
    }
    /// <summary>
    /// Set by SetWeaponAvatar from the table row's set and level; left unchanged when no row is
    /// cached.
    /// </summary>
    public int m_WeaponAvatarID;
    public int m_UseWeaponAvatarID;
    /// <summary>
    /// The row is fetched before SetWeaponAvatar and the calculations because each of them reads
    /// _m_tableData.
    /// </summary>
    public EquipData(int equipID, int caseID, int strengthLv)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = equipID;
        _m_equipID.case_id = caseID;
        _m_identifier = Identifier++;
        m_strengthLv = strengthLv;
        _m_tableData = EquipSys.GetEquipConfig(equipID);
        m_exp = 0;
        _m_pos = 0;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Same sequence as the other constructors, but takes stored experience and position and logs
    /// an error when the config lookup fails.
    /// </summary>
    public EquipData(int equipID, int caseID, int strengthLv, int exp, int pos)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = equipID;
        _m_equipID.case_id = caseID;
        _m_identifier = Identifier++;
        m_strengthLv = strengthLv;
        m_exp = exp;
        _m_pos = pos;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        _m_tableData = EquipSys.GetEquipConfig(equipID);
        if (_m_tableData == null)
        {
            CDebug.LogError("no this equip " + equipID);
        }
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Starts with zero enhancement, experience and position.
    /// </summary>
    public EquipData(int equipID, int caseID)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = equipID;
        _m_equipID.case_id = caseID;
        _m_identifier = Identifier++;
        m_strengthLv = 0;
        m_exp = 0;
        _m_pos = 0;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        _m_tableData = EquipSys.GetEquipConfig(equipID);
        if (_m_tableData == null)
        {
            CDebug.LogError("no this equip " + equipID);
        }
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Same as the two-argument form with case id 0.
    /// </summary>
    public EquipData(int equipID)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = equipID;
        _m_equipID.case_id = 0;
        _m_identifier = Identifier++;
        m_strengthLv = 0;
        m_exp = 0;
        _m_pos = 0;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        _m_tableData = EquipSys.GetEquipConfig(equipID);
        if (_m_tableData == null)
        {
            CDebug.LogError("no this equip " + equipID);
        }
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Builds from an incoming Equip record. Refine and bonus data are applied before CalcAttr and
    /// CalcScore so that the refine factor and bonus lines count; SetWashData already runs
    /// CalcScore once, and the later call repeats it with the same inputs.
    /// </summary>
    public EquipData(Equip e)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = e.equip_id;
        _m_equipID.case_id = 0;
        _m_identifier = Identifier++;
        m_strengthLv = e.strength_level;
        m_exp = e.exp;
        _m_pos = e.pos;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        _m_tableData = EquipSys.GetEquipConfig(e.equip_id);
        if (_m_tableData == null)
        {
            CDebug.LogError("no this equip " + e.equip_id);
        }

        SetWeaponAvatar();
        SetRefineData(e);
        SetWashData(e);
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Copies into new EquipId and EquipAttribute objects instead of sharing them. m_score is
    /// copied and then worked out again by the CalcScore inside SetWashData, and CalcAttr is not
    /// run, so the attribute sets stay as copied.
    /// </summary>
    public EquipData(EquipData ed)
    {
        _m_equipID = new EquipId();
        _m_equipID.equip_id = ed.m_equipID.equip_id;
        _m_equipID.case_id = ed.m_equipID.case_id;
        _m_identifier = ed.m_identifier;
        m_strengthLv = ed.m_strengthLv;
        m_exp = ed.m_exp;
        _m_pos = ed.m_pos;
        _m_remind = ed.m_remind;
        m_score = ed.m_score;
        _m_baseAttr = new EquipAttribute(ed.m_baseAttr);
        _m_strengthAttr = new EquipAttribute(ed.m_strengthAttr);
        _m_totalAttr = new EquipAttribute(ed.m_totalAttr);
        _m_extraAttr = new EquipAttribute(ed.m_extraAttr);
        _m_tableData = ed.m_tableData;
        SetRefineData(ed);
        SetWashData(ed);
        if (_m_tableData == null)
        {
            _m_tableData = EquipSys.GetEquipConfig(ed.m_equipID.equip_id);
            if (_m_tableData == null)
            {
                CDebug.LogError("no this equip " + m_equipID.equip_id);
            }
        }
        SetTableScore();
    }
    /// <summary>
    /// Unlike Reset, this builds new attribute objects and reruns the derived calculations; the
    /// refine fields and the bonus dictionary are left as they were.
    /// </summary>
    public void Init()
    {
        // This replaces the id object rather than changing it, so a caller holding the old EquipId
        // is not affected. Table data is cleared.
        _m_tableData = null;
        _m_equipID = new EquipId();
        _m_equipID.equip_id = 0;
        _m_equipID.case_id = 0;
        _m_identifier = 0;
        m_strengthLv = 0;
        m_exp = 0;
        _m_pos = 0;
        _m_remind = false;
        _m_baseAttr = new EquipAttribute();
        _m_strengthAttr = new EquipAttribute();
        _m_totalAttr = new EquipAttribute();
        _m_extraAttr = new EquipAttribute();
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// Changes the existing EquipId and attribute objects in place, so anyone holding them sees the
    /// zeros. No calculation runs; the refine fields, bonus dictionary and weapon avatar id are
    /// kept.
    /// </summary>
    public void Reset()
    {
        _m_equipID.equip_id = 0;
        _m_equipID.case_id = 0;
        _m_identifier = 0;
        m_strengthLv = 0;
        m_exp = 0;
        _m_pos = 0;
        m_score = 0;
        _m_remind = false;
        _m_baseAttr.Reset();
        _m_strengthAttr.Reset();
        _m_totalAttr.Reset();
        _m_extraAttr.Reset();
        _m_tableData = null;
        _m_tableScore = 0;
    }
    /// <summary>
    /// Changes equip_id on the current EquipId object, which is shared with any caller that read
    /// m_equipID. It then reloads the row and reruns the full recalculation sequence; the case id,
    /// levels and bonus lines stay as they were.
    /// </summary>
    public void SetEquipID(int equipID)
    {
        _m_equipID.equip_id = equipID;
        _m_tableData = EquipSys.GetEquipConfig(equipID);
        if (m_tableData == null)
        {
            CDebug.LogError("no this equip " + equipID);
        }
        SetWeaponAvatar();
        CalcAttr();
        CalcScore();
        SetTableScore();
    }
    /// <summary>
    /// A missing row leaves m_WeaponAvatarID at its earlier value.
    /// </summary>
    private void SetWeaponAvatar()
    {
        if (_m_tableData == null)
        {
            return;
        }
        m_WeaponAvatarID = WeaponAvatarSys.Instance.GetWeaponAvatarID(_m_tableData.set, _m_tableData.level);
    }
    /// <summary>
    /// Neither calculation reads the other's output, so their order does not matter; the weapon
    /// avatar and table score are not refreshed.
    /// </summary>
    public void SetStrengthLv(int lv)
    {
        m_strengthLv = lv;
        CalcScore();
        CalcAttr();
    }

    #region StatisticsAttribute
    /// <summary>
    /// Looks the row up again by m_equipID, which may first sync equip_id from the cached row,
    /// instead of using _m_tableData.
    /// </summary>
    public void CalcAttr()
    {
        ResItem table = EquipSys.GetEquipConfig(m_equipID.equip_id);
        if (table == null)
        {
            return;
        }
        _m_baseAttr.hp = table.maxHP;
        _m_baseAttr.attack = table.attack;
        _m_baseAttr.defense = table.defense;
        _m_baseAttr.magicDefense = table.magicDefense;
        _m_baseAttr.crit = table.crit;
        _m_baseAttr.hit = table.hit;
        _m_baseAttr.dodge = table.dodge;
        // An enhancement level with no table row returns early, as CalcBaseScore does.
        EquipUpgrade strengthT = EquipSys.GetEquipUpgradeConfig(m_strengthLv);
        if (strengthT == null)
        {
            return;
        }
        // The upgrade row stores a multiplier, so the increment is base times (multiplier minus
        // 1), truncated: attack 100 with multiplier 1.5 gives 50.
        _m_strengthAttr.hp = (int)(_m_baseAttr.hp * (strengthT.hp - 1));
        _m_strengthAttr.attack = (int)(_m_baseAttr.attack * (strengthT.attack - 1));
        _m_strengthAttr.defense = (int)(_m_baseAttr.defense * (strengthT.defense - 1));
        _m_strengthAttr.magicDefense = (int)(_m_baseAttr.magicDefense * (strengthT.magicDefense - 1));
        _m_strengthAttr.crit = (int)(_m_baseAttr.crit * (strengthT.crit - 1));
        _m_strengthAttr.hit = (int)(_m_baseAttr.hit * (strengthT.hit - 1));
        _m_strengthAttr.dodge = (int)(_m_baseAttr.dodge * (strengthT.dodge - 1));
        // Continuing the example, total attack is 100 + 50 = 150 before refine.
        _m_totalAttr.hp = _m_baseAttr.hp + _m_strengthAttr.hp;
        _m_totalAttr.attack = _m_baseAttr.attack + _m_strengthAttr.attack;
        _m_totalAttr.defense = _m_baseAttr.defense + _m_strengthAttr.defense;
        _m_totalAttr.magicDefense = _m_baseAttr.magicDefense + _m_strengthAttr.magicDefense;
        _m_totalAttr.crit = _m_baseAttr.crit + _m_strengthAttr.crit;
        _m_totalAttr.hit = _m_baseAttr.hit + _m_strengthAttr.hit;
        _m_totalAttr.dodge = _m_baseAttr.dodge + _m_strengthAttr.dodge;

        // Unlike CalcBaseScore, this factor is always applied: a refine percent of 0.2 turns 150
        // into 180, and 0 leaves it unchanged.
        float refine = EquipSys.Instance.GetRefinePercent(m_refine_level) + 1;
        _m_totalAttr.hp = (int)(_m_totalAttr.hp * refine);
        _m_totalAttr.attack = (int)(_m_totalAttr.attack * refine);
        _m_totalAttr.defense = (int)(_m_totalAttr.defense * refine);
        _m_totalAttr.magicDefense = (int)(_m_totalAttr.magicDefense * refine);
        _m_totalAttr.crit = (int)(_m_totalAttr.crit * refine);
        _m_totalAttr.hit = (int)(_m_totalAttr.hit * refine);
        _m_totalAttr.dodge = (int)(_m_totalAttr.dodge * refine);

        // Only the seven known keys write a field, and any other key is ignored. A stat whose key
        // is not in the dictionary keeps whatever value extra held before.
        foreach (var item in m_WashAttr)
        {
            switch (item.Key)
            {
                case "cri":
                    _m_extraAttr.crit = item.Value.m_nValue;
                    break;
                case "hit":
                    _m_extraAttr.hit = item.Value.m_nValue;
                    break;
                case "ev":
                    _m_extraAttr.dodge = item.Value.m_nValue;
                    break;
                case "mp":
                    _m_extraAttr.magicDefense = item.Value.m_nValue;
                    break;
                case "ar":
                    _m_extraAttr.defense = item.Value.m_nValue;
                    break;
                case "ad":
                    _m_extraAttr.attack = item.Value.m_nValue;
                    break;
                case "hp":
                    _m_extraAttr.hp = item.Value.m_nValue;
                    break;
                default:
                    break;
            }
        }

    }
    #endregion

    #region CalScore
    /// <summary>
    /// Works from the base score B: each bonus line adds (int)(B times the ratio for the item's
    /// slot and that line's committed star). With B = 1000 and two lines at ratio 0.05, the score
    /// is 1000 + 50 + 50 = 1100.
    /// </summary>
    public void CalcScore()
    {
        int nScore = 0;
        // With no row or no upgrade row, the score is 0 and the bonus lines are skipped.
        if (!CalcBaseScore(ref nScore))
        {
            m_score = nScore;
            return;
        }
        m_score = nScore;
        int nWashScore = 0;
        //计算多条属性得分
        foreach (var item in m_WashAttr)
        {
            // m_score still holds the base here because it only changes after the loop, so every
            // line scales the same base and does not compound.
            nWashScore += (int)(m_score * EquipWashSys.Instance.GetEquipWashRatio(m_tableData.pos, item.Value.m_nStart));
        }
        m_score += nWashScore;
    }
    /// <summary>
    /// Works out a preview score for a list of bonus lines without changing m_score or the
    /// dictionary. A null list gives 0 and a failed base score gives 0.
    /// </summary>
    public int CalcTempScore(List<WashAttr> attr_sum, bool bSave = false)
    {
        if (NullUtil.IsNull(attr_sum))
        {
            return 0;
        }
        int nScore = 0;
        if (!CalcBaseScore(ref nScore))
        {
            return nScore;
        }
        int nWashScore = 0;
        //计算多条属性得分
        int nStar;
        foreach (var item in attr_sum)
        {
            nStar = 0;
            // bSave picks the committed star; otherwise the pending wash_star is used, so a
            // pending roll can be scored before it is kept.
            if (bSave)
            {
                nStar = item.star;
            }
            else
            {
                nStar = item.wash_star;
            }
            nWashScore += (int)(nScore * EquipWashSys.Instance.GetEquipWashRatio(m_tableData.pos, nStar));
        }
        nScore += nWashScore;
        return nScore;
    }
    /// <summary>
    /// Gives the bonus share as m_score minus the current base, e.g. 1100 - 1000 = 100. This is
    /// only right if CalcScore ran after the latest change to level, refine or bonus lines.
    /// </summary>
    public int GetWashScore()
    {
        int nScore = 0;
        CalcBaseScore(ref nScore);
        return m_score - nScore;
    }
    /// <summary>
    /// Fills the score and returns true, or sets 0 and returns false when the cached row or the
    /// upgrade row for the current level is missing.
    /// </summary>
    private bool CalcBaseScore(ref int nSeore)
    {

        if (_m_tableData == null)
        {
            nSeore = 0;
            return false;
        }
        EquipUpgrade strengthTable = EquipSys.GetEquipUpgradeConfig(m_strengthLv);
        if (strengthTable == null)
        {
            nSeore = 0;
            return false;
        }
        // Row score 200 with upgrade multiplier 1.5 and extrascore 20 gives 300 + 20 = 320; the
        // extra is added after scaling, so enhancement does not multiply it.
        nSeore = (int)(_m_tableData.score * strengthTable.score) + _m_tableData.extrascore;
        float nRefine = EquipSys.Instance.GetRefinePercent(m_refine_level);
        // Refine scales the whole result only when the percent is positive: 320 with 0.1 becomes
        // 352.
        if (nRefine > 0)
        {
            float scoreRefine = nSeore;
            nSeore = (int)(scoreRefine * (1 + nRefine));
        }
        return true;
    }
    /// <summary>
    /// Rewrites each bonus line's committed value from the base score. It changes neither m_score
    /// nor the extra attribute set, so CalcScore and CalcAttr must run afterwards for those to
    /// follow.
    /// </summary>
    public void UpdateSelfWashValue()
    {
        int nScore = 0;
        if (!CalcBaseScore(ref nScore))
        {
            return;
        }
        if (NullUtil.IsNull(m_tableData) || NullUtil.IsNull(m_WashAttr))
        {
            return;
        }
        ResEquipWash washData;
        foreach (var item in m_WashAttr.Values)
        {
            washData = EquipWashSys.Instance.GetEquipWash(m_tableData.pos, item.m_nStart);
            if (NullUtil.IsNull(washData))
            {
                continue;
            }
            // The table ratio is in thousandths: base 1000 with ratio 50 gives 1000 × 0.05 = 50,
            // then times the stat's scale for this line name. A line whose slot and star have no
            // wash row keeps its old value.
            item.m_nValue = (int)(nScore * ((float)washData.ratio / 1000f) * EquipWashSys.Instance.GetZdlScaleByName(item.m_strAttrName));
        }
    }
    /// <summary>
    /// Reads only the cached field, so no lazy lookup happens here.
    /// </summary>
    public void SetTableScore()
    {
        if (_m_tableData == null)
        {
            _m_tableScore = 0;
            return;
        }
        _m_tableScore = _m_tableData.score;
    }
    #endregion CalScore

    #region Refine
    /// <summary>
    /// Copies only the three refine fields; derived values stay stale until CalcAttr and CalcScore
    /// run.
    /// </summary>
    public void SetRefineData(Equip e)
    {
        m_refine_level = e.refine_level;
        m_refine_exp = e.refine_exp;
        m_refine_timeout = e.refine_timeout;
    }

    public void SetRefineData(UEquip e)
    {
        m_refine_level = e.refine_level;
        m_refine_exp = e.refine_exp;
        m_refine_timeout = e.refine_timeout;
    }

    public void SetRefineData(EquipData e)
    {
        m_refine_level = e.m_refine_level;
        m_refine_exp = e.m_refine_exp;
        m_refine_timeout = e.m_refine_timeout;
    }
    #endregion
    /// <summary>
    /// Copying into a new dictionary needs the source keys to be unique, which a Dictionary source
    /// already guarantees; CalcScore then runs against this object's own table row.
    /// </summary>
    public void SetWashData(EquipData e)
    {
        m_wash_Grade = e.m_wash_Grade;
        m_bAdvanced = e.m_bAdvanced;
        m_bWashNeedSave = e.m_bWashNeedSave;
        // This copies the source's entries into a new dictionary, so later changes to bonus
        // entries on either object do not show up on the other.
        Dictionary<string, WashAttribute> washAttr = new Dictionary<string, WashAttribute>();
        foreach (var item in e.m_WashAttr)
        {
            washAttr.Add(item.Key, new WashAttribute(item.Value.m_strAttrName, item.Value.m_bLocked, item.Value.m_nValue, item.Value.m_nStart, item.Value.m_nWashValue, item.Value.m_nWashStar));
        }
        m_WashAttr = washAttr;
        CalcScore();
    }
    /// <summary>
    /// Clears the existing dictionary in place and rebuilds it, so entries from an earlier record
    /// are removed. A name that occurs twice in e.wash_attr makes Dictionary.Add throw.
    /// </summary>
    public void SetWashData(Equip e)
    {
        m_wash_Grade = e.grade;
        m_bAdvanced = e.advanced;
        m_bWashNeedSave = e.need_save;
        m_WashAttr.Clear();
        foreach (WashAttr item in e.wash_attr)
        {
            m_WashAttr.Add(item.name, new WashAttribute(item.name, item.locked, item.value, item.star, item.wash_value, item.wash_star));
        }
        CalcScore();
    }
    public void SetWashData(UEquip e)
    {
        m_wash_Grade = e.grade;
        m_bAdvanced = e.advanced;
        m_bWashNeedSave = e.need_save;
        m_WashAttr.Clear();
        foreach (WashAttr item in e.wash_attr)
        {
            m_WashAttr.Add(item.name, new WashAttribute(item.name, item.locked, item.value, item.star, item.wash_value, item.wash_star));
        }
        CalcScore();
    }
    /// <summary>
    /// Merges by name: matching names get a new WashAttribute object, new names are added, and
    /// names not in the list are kept. References to replaced entries go stale, and CalcAttr is not
    /// rerun.
    /// </summary>
    public void UpdateWashAttr(List<WashAttr> attr_sum)
    {
        foreach (WashAttr attrItem in attr_sum)
        {
            if (m_WashAttr.ContainsKey(attrItem.name))
            {
                m_WashAttr[attrItem.name] = new WashAttribute(attrItem.name, attrItem.locked, attrItem.value, attrItem.star, attrItem.wash_value, attrItem.wash_star);
            }
            else
            {
                m_WashAttr.Add(attrItem.name, new WashAttribute(attrItem.name, attrItem.locked, attrItem.value, attrItem.star, attrItem.wash_value, attrItem.wash_star));
            }
        }
        CalcScore();
    }
    /// <summary>
    /// For existing names this updates only the pending star and value, keeping the committed
    /// value, star and lock; unknown names are added whole. No score is recalculated, since only
    /// committed stars feed CalcScore.
    /// </summary>
    public void UpdateWashValueAndStar(List<WashAttr> attr_sum)
    {
        foreach (WashAttr attrItem in attr_sum)
        {
            if (m_WashAttr.ContainsKey(attrItem.name))
            {
                m_WashAttr[attrItem.name].m_nWashStar = attrItem.wash_star;
                m_WashAttr[attrItem.name].m_nWashValue = attrItem.wash_value;
            }
            else
            {
                m_WashAttr.Add(attrItem.name, new WashAttribute(attrItem.name, attrItem.locked, attrItem.value, attrItem.star, attrItem.wash_value, attrItem.wash_star));
            }
        }
    }
    /// <summary>
    /// Applies the same lock state to every line; there is no per-line choice here.
    /// </summary>
    public void UpdateWashAttrLockState(bool bLock)
    {
        foreach (WashAttribute attr in m_WashAttr.Values)
        {
            attr.m_bLocked = bLock;
        }
    }
    public void UpdateWashAdvance(bool bAdvance)
    {
        m_bAdvanced = bAdvance;
    }

    /// <summary>
    /// A missing name gives a fresh zeroed entry that is not added to the dictionary, so changes to
    /// it are lost.
    /// </summary>
    public WashAttribute GetWashAttr(string strName)
    {
        if (m_WashAttr.ContainsKey(strName))
        {
            return m_WashAttr[strName];
        }
        return new WashAttribute(strName, false, 0, 0, 0, 0);
    }

    /// <summary>
    /// Reads the cached row field directly instead of going through m_tableData, so no lazy lookup
    /// happens.
    /// </summary>
    public bool IsWeapon()
    {
        return _m_tableData.pos == 9;
    }
}
#region AttrClass
/// <summary>
/// Seven stats, each held in an EvalueInit wrapper and reached through its m_value.
/// </summary>
public class EquipAttribute
{
    private EvalueInit _m_hp = new EvalueInit(0);

    public int hp
    {
        get { return _m_hp.m_value; }
        set { _m_hp.m_value = value; }
    }
    private EvalueInit _m_attack = new EvalueInit(0);

    public int attack
    {
        get { return _m_attack.m_value; }
        set { _m_attack.m_value = value; }
    }
    private EvalueInit _m_defense = new EvalueInit(0);

    public int defense
    {
        get { return _m_defense.m_value; }
        set { _m_defense.m_value = value; }
    }
    private EvalueInit _m_magicDefense = new EvalueInit(0);

    public int magicDefense
    {
        get { return _m_magicDefense.m_value; }
        set { _m_magicDefense.m_value = value; }
    }
    private EvalueInit _m_crit = new EvalueInit(0);

    public int crit
    {
        get { return _m_crit.m_value; }
        set { _m_crit.m_value = value; }
    }
    private EvalueInit _m_hit = new EvalueInit(0);

    public int hit
    {
        get { return _m_hit.m_value; }
        set { _m_hit.m_value = value; }
    }
    private EvalueInit _m_dodge = new EvalueInit(0);

    public int dodge
    {
        get { return _m_dodge.m_value; }
        set { _m_dodge.m_value = value; }
    }

    public EquipAttribute()
    {
        Init();
    }

    /// <summary>
    /// Copies values one by one, so the new object does not share wrappers with the source.
    /// </summary>
    public EquipAttribute(EquipAttribute ea)
    {
        hp = ea.hp;
        attack = ea.attack;
        defense = ea.defense;
        magicDefense = ea.magicDefense;
        crit = ea.crit;
        hit = ea.hit;
        dodge = ea.dodge;
    }
    public void Init()
    {
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;
    }
    /// <summary>
    /// Zeroes the same seven fields as Init, in place, so holders of this object see the change.
    /// </summary>
    public void Reset()
    {
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;
    }
}

#endregion
