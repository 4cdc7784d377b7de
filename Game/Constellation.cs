/*
 * Models one constellation as a base table row plus a growth model accumulated over its levels.
 * The stat properties multiply the base coefficient by the summed growth values and truncate the
 * result to int. CreateInstance builds the growth model by summing the level-keyed rows from 0 up
 * to the requested level, and LvUp extends an existing model by adding the rows above its current
 * level. The row for the final level also supplies the level number, the experience figures and
 * the upgrade cost, so those reflect only the latest level's row.
 */
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class Constellation
{
    #region Fields/Properties
    //加载数据，从表数据里读取
    private ResConstellation _base_info;
    //升级数据，从服务器升级包里读取
    private ResConstellationModel _upGrade;

    public int ID { get { return _base_info.ID; } }
    /// <summary>
    /// The level is stored in the growth model's ID, which is set only when the row for the target
    /// level is found.
    /// </summary>
    public int level { get { return _upGrade.ID; } }
    public string name { get { return _base_info.name; } }
    public int quality { get { return _base_info.quality; } }
    public string model { get { return _base_info.model; } }
    public string icon { get { return _base_info.icon; } }
    public List<ResCostItem> cost { get { return _upGrade.cost; } }


    #region 属性
    /*由基础属性与成长系数 和 等级数 计算而成*/
    //生命
    public int maxHP
    {
        get
        {
            // For example, a base coefficient of 1.5 and summed HP growth of 101 give 151.5, which
            // the cast cuts to 151; the other stats follow the same rule.
            return (int)(_base_info.spiritc * _upGrade.maxHP);
        }
    }
    //攻击力
    public int attack
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.attack);
        }
    }
    //物理防御
    public int defense
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.defense);
        }
    }
    //魔法防御
    public int magicDefense
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.magicDefense);
        }
    }
    //暴击
    public int crit
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.crit);
        }
    }
    //命中
    public int hit
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.hit);
        }
    }
    //闪避
    public int dodge
    {
        get
        {
            return (int)(_base_info.spiritc * _upGrade.dodge);
        }
    }
    //升级需要的贡献度
    public float expupgrade
    {
        // Unlike the stats, the base experience coefficient scales only the current level's row
        // value, not a sum, and the result stays a float.
        get
        {
            //实际贡献度
            return _base_info.expc * _upGrade.expupgrade;
        }
    }
    //贡献度换算系数
    public float expper { get { return _upGrade.expper; } }
    //评分
    public int score { get { return (int)(_upGrade.score * _base_info.spiritc); } }
    #endregion
    #endregion

    #region Ctor/Constructors
    public Constellation(ResConstellation base_info,ResConstellationModel upGrade)
    {
        _base_info = base_info;
        _upGrade = upGrade;
    }

    /// <summary>
    /// 创建一个新的实例
    /// </summary>
    /// <param name="id">ID</param>
    /// <param name="level">等级</param>
    /// <returns></returns>
    public static Constellation CreateInstance(int id, int level)
    {
        // Growth rows are looked up by level alone, so all constellations share one growth curve
        // and differ only through their base coefficients.
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        ResConstellation base_info = (ResConstellation)resSys.GetEntry<ResConstellationList>(id);
        // An unknown ID logs an error and yields null instead of a constellation.
        if (base_info == null)
        {
            CDebug.LogError("Check Constellation.xls with ID(" + id + ")!!!");
            return null;
        }
        ResConstellationModel upGrade = new ResConstellationModel();
        ResConstellationModel tmp = null;
        // The bound is inclusive: level 3 sums rows 0, 1, 2 and 3, and missing rows are skipped
        // without adding anything.
        for (int i = 0; i <= level; i++)
        {
            tmp = (ResConstellationModel)resSys.GetEntry<ResConstellationModelList>(i);
            if (tmp != null)
            {
                upGrade.maxHP += tmp.maxHP;
                upGrade.attack += tmp.attack;
                upGrade.defense += tmp.defense;
                upGrade.magicDefense += tmp.magicDefense;
                upGrade.crit += tmp.crit;
                upGrade.hit += tmp.hit;
                upGrade.dodge += tmp.dodge;
                upGrade.score += tmp.score;
                if (i == level)
                {
                    upGrade.ID = i;
                    upGrade.expupgrade = tmp.expupgrade;
                    upGrade.expper = tmp.expper;
                    upGrade.cost.Clear();
                    // Cost entries are copied item by item into the model's list rather than
                    // assigning the row's list.
                    foreach (ResCostItem cost in tmp.cost)
                    {
                        upGrade.cost.Add(cost);
                    }
                }
            }
        }
        return new Constellation(base_info, upGrade);
    }
    #endregion
    #region Methods
    public void LvUp(int lv)
    {
        // Requests at or below the current level are ignored, so levels never go down here.
        if(level>=lv)
        {
            return;
        }

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResConstellationModel tmp = null;
        // Starting at level + 1 avoids adding rows already counted; for example, going from 40 to
        // 42 adds rows 41 and 42 only.
        for (int i = level + 1; i <= lv; i++)
        {
            tmp = (ResConstellationModel)resSys.GetEntry<ResConstellationModelList>(i);
            if (tmp != null)
            {
                _upGrade.maxHP += tmp.maxHP;
                _upGrade.attack += tmp.attack;
                _upGrade.defense += tmp.defense;
                _upGrade.magicDefense += tmp.magicDefense;
                _upGrade.crit += tmp.crit;
                _upGrade.hit += tmp.hit;
                _upGrade.dodge += tmp.dodge;
                _upGrade.score += tmp.score;
                if (i == lv)
                {
                    _upGrade.ID = i;
                    _upGrade.expupgrade = tmp.expupgrade;
                    _upGrade.expper = tmp.expper;
                    _upGrade.cost.Clear();
                    foreach (ResCostItem cost in tmp.cost)
                    {
                        _upGrade.cost.Add(cost);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lists only positive stats, one per line with a trailing newline, in the order HP, attack,
    /// defense, magic defense, hit, dodge, crit.
    /// </summary>
    public string getConstellationStr()
    {
        string ret = "";

        if (maxHP > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4104), "+", maxHP) + "\n";
        }
        if (attack > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4105), "+", attack) + "\n";
        }
        if (defense > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4106), "+", defense) + "\n";
        }
        if (magicDefense > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4107), "+", magicDefense) + "\n";
        }
        if (hit > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4108), "+", hit) + "\n";
        }
        if (dodge > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4109), "+", dodge) + "\n";
        }
        if (crit > 0)
        {
            ret += TortaDorTools.AssembleStr(TextData.GetText(4110), "+", crit) + "\n";
        }

        return ret;
    }
    #endregion
}
