/*
 * Keeps the player's constellation progress and the summed stats it grants. InitConstellationSys
 * builds the list from the server package, marking earlier constellations complete at level 100
 * and adding the current one at its reported level. ConstellationLvUp raises a level from a server
 * response. After either, CheckAddNext may append the next constellation at level 0, and
 * RefreshTotalAttr recomputes the totals from the whole list. Several methods take the last list
 * entry as the current constellation and expect the list to be sorted by ID and non-empty.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

//星座系统
public class ConstellationSys : ISystem
{
    //单例
    public static ConstellationSys Instance;

    //用于升级系统判定
    private bool m_lvupble = false;

    #region Properties
    public tortador.SCArtifactInfoRsp data { get; set; }
    public override void Init()
    {
        Instance = this;
        base.Init();
    }
    public override void Reset()
    {
        base.Reset();
        // Clearing the list before RefreshTotalAttr brings every total back to zero.
        data = null;
        m_constellationList.Clear();
        RefreshTotalAttr();
        m_lvupble = false;
    }
    ////当前星座状态
    public Constellation currentConstellation { get; set; }
    //当前星座英雄属性
    //生命
    EvalueInit _m_hp = new EvalueInit(0);
    /// <summary>
    /// Totals are kept in EvalueInit holders and can only be written inside this class, by
    /// RefreshTotalAttr.
    /// </summary>
    public int hp
    {
        get
        {
            return _m_hp.m_value;
        }
        private set
        {
            _m_hp.m_value = value;
        }
    }
    //攻击力
    EvalueInit _m_attack = new EvalueInit(0);
    public int attack
    {
        get
        {
            return _m_attack.m_value;
        }
        private set
        {
            _m_attack.m_value = value;
        }
    }
    //物理防御
    EvalueInit _m_defense = new EvalueInit(0);
    public int defense
    {
        get
        {
            return _m_defense.m_value;
        }
        private set
        {
            _m_defense.m_value = value;
        }
    }
    //魔法防御
    EvalueInit _m_magicDefense = new EvalueInit(0);
    public int magicDefense
    {
        get
        {
            return _m_magicDefense.m_value;
        }
        private set
        {
            _m_magicDefense.m_value = value;
        }
    }
    //暴击
    EvalueInit _m_crit = new EvalueInit(0);
    public int crit
    {
        get
        {
            return _m_crit.m_value;
        }
        private set
        {
            _m_crit.m_value = value;
        }
    }
    //命中
    EvalueInit _m_hit = new EvalueInit(0);
    public int hit
    {
        get
        {
            return _m_hit.m_value;
        }
        private set
        {
            _m_hit.m_value = value;
        }
    }
    //闪避
    EvalueInit _m_dodge = new EvalueInit(0);
    public int dodge
    {
        get
        {
            return _m_dodge.m_value;
        }
        private set
        {
            _m_dodge.m_value = value;
        }
    }
    //评分
    EvalueInit _m_score = new EvalueInit(0);
    public int score
    {
        get
        {
            return _m_score.m_value;
        }
        private set
        {
            _m_score.m_value = value;
        }
    }
    //保存星座数据
    public List<Constellation> m_constellationList = new List<Constellation>();
    #endregion
    #region Methods

    /// <summary>
    /// Rebuilds every total from zero rather than adjusting it, so it must run after any change to
    /// the list or to a level; the current, partly upgraded constellation counts at its present
    /// level.
    /// </summary>
    private void RefreshTotalAttr()
    {
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;
        score = 0;
        foreach (Constellation c in m_constellationList)
        {
            hp += c.maxHP;
            attack += c.attack;
            defense += c.defense;
            magicDefense += c.magicDefense;
            crit += c.crit;
            hit += c.hit;
            dodge += c.dodge;
            score += c.score;
        }
    }
    /// <summary>
    /// 初始化星座
    /// </summary>
    /// <param name="msg"></param>
    public void InitConstellationSys(tortador.SCPackage msg)
    {
        //监听计算已解锁星座红点方法
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, (eventId, p1, p2) => 
        {  
                // The handler is registered before the message check, so tip refresh requests are
                // answered even when the package carries no constellation info.
                CheckIfRefreshTips();
        });
        if (msg == null || msg.body == null || msg.body.artifactInfoRsp == null)
            return;

        data = msg.body.artifactInfoRsp;
        Constellation tmp = null;
        foreach (int id in data.id_list)
        {
            // Constellations in the server ID list are treated as finished and built at level 100.
            tmp = Constellation.CreateInstance(id, 100);
            if (tmp != null)
            {
                m_constellationList.Add(tmp);
            }
        }
        //兼容测试服的旧数据
        if (this.m_constellationList.Count != data.id - 1)
        {
            // When the list does not hold exactly data.id - 1 entries, it is rebuilt as IDs 1
            // through data.id - 1; with data.id 4 that gives IDs 1, 2 and 3.
            this.m_constellationList.Clear();
            for (int i = 1; i < data.id; i++)
            {
                tmp = Constellation.CreateInstance(i, 100);
                if (tmp != null)
                {
                    m_constellationList.Add(tmp);
                }
            }
        }
        // The current constellation is added last at the server level, and the list is then sorted
        // so that ascending ID order matches progression order.
        tmp = Constellation.CreateInstance(data.id, data.lev);
        if (tmp != null)
        {
            m_constellationList.Add(tmp);
        }
        //按策划需求按星座编号升序排列
        m_constellationList.Sort((x, y) => { return x.ID - y.ID; });
        CheckAddNext();
        RefreshTotalAttr();
    }

    //获取所有表里的等级总数
    public int GetConstellationTotalLevel()
    {
        // Assumes every entry but the last is at level 100; three entries with the last at level
        // 42 give 2 * 100 + 42 = 242.
        return (m_constellationList.Count - 1) * 100 + m_constellationList[m_constellationList.Count - 1].level;
    }

    /// <summary>
    /// 根据ID获得星座名字
    /// </summary>
    /// <param name="id"></param>
    public string GetConstellationName(int id)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResConstellation resData = (ResConstellation)resSys.GetEntry<ResConstellationList>(id);
        if (resData!=null)
        return resData.name;
        return "";
    }

    /// <summary>
    /// 返回星座数量
    /// </summary>
    /// <returns></returns>
    public int GetConstellationNum()
    {
        return ResourceSys.Instance.GetTable<ResConstellationList>().Count;
    }

    /// <summary>
    /// Every entry whose ID matches the response is raised to the response level, and the server's
    /// current experience is stored; the totals are then rebuilt.
    /// </summary>
    public void ConstellationLvUp(tortador.SCArtifactRefiningRsp body)
    {
        Constellation tmp = null;
        for (int i = 0; i < m_constellationList.Count; i++)
        {
            tmp = m_constellationList[i];
            if (tmp.ID == body.id)
            {
                tmp.LvUp(body.lev);
                data.cur_exp = body.cur_exp;
            }
        }
        CheckAddNext();
        RefreshTotalAttr();
    }
    /// <summary>
    /// 检查星座追加
    /// </summary>
    public void CheckAddNext()
    {
        Constellation tmp = m_constellationList[m_constellationList.Count - 1];
        // Only a constellation at level 100 unlocks the next, and only while its ID is below the
        // table's row count, so IDs are taken to run from 1 without gaps.
        if(tmp.level==100)
        {
            if (tmp.ID < ResourceSys.Instance.GetTable<ResConstellationList>().Count)
            m_constellationList.Add(Constellation.CreateInstance(tmp.ID + 1, 0));
        }
    }

    /// <summary>
    /// 获得主城神兽模型的名字
    /// </summary>
    public string GetZhuchengShenshouModel()
    {
        // A last entry still at level 0 has just been appended, so the model comes from the
        // previous, completed constellation; the first constellation is used even at level 0.
        if (m_constellationList[m_constellationList.Count - 1].ID == 1 ||
            m_constellationList[m_constellationList.Count - 1].level > 0)
        {
            return m_constellationList[m_constellationList.Count - 1].model + "_zhucheng";
        }
        return m_constellationList[m_constellationList.Count - 2].model + "_zhucheng";
    }

    /// <summary>
    /// 获得主城神兽动作名字
    /// </summary>
    public string GetZhuchengShenshouAnim()
    {
        int ID = 1;
        if (m_constellationList[m_constellationList.Count - 1].level > 0)
        {
            // Levels 1 to 10 map to pose1, 11 to 20 to pose2, and level 100 to pose10; level 0
            // keeps pose1.
            ID = (m_constellationList[m_constellationList.Count - 1].level - 1) / 10 + 1;
        }
        return "pose" + ID;
    }

    /// <summary>
    /// 判定是否预升级中
    /// </summary>
    /// <returns></returns>
    public bool IsLvupble()
    {
        // Below the unlock level of the function, nothing can be upgraded.
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ShenShou) > CAccMgr.Instance.Level)
        {
            m_lvupble = false;
            return false;
        }

        if (m_constellationList.Count == 0)
        {
            return false;
        }
        Constellation tmp = m_constellationList[m_constellationList.Count - 1];
        //计算升级需要的次数
        int lvUpNum = Mathf.CeilToInt((tmp.expupgrade - data.cur_exp) / tmp.expper);
        // lvUpNum is the ceiling of (expupgrade - cur_exp) / expper, raised to at least 1; for
        // example, (500 - 120) / 100 = 3.8 gives 4.
        if (lvUpNum <= 0)
            lvUpNum = 1;
        foreach (ResCostItem cost in tmp.cost)
        {
            // Every cost item must be held in its per-upgrade amount times lvUpNum; a single short
            // item makes the result false.
            if (PackSys.CreateInstance().GetItemByID(cost.id).num < cost.num * lvUpNum)
            {
                m_lvupble = false;
                return false;
            }
        }
        // When the list is as long as the table and the last entry is at level 100, nothing
        // remains to upgrade.
        if (GetConstellationNum() == m_constellationList.Count && tmp.level == 100)
        {
            m_lvupble = false;
            return false;
        }
        m_lvupble = true;
        return true;
    }
    /// <summary>
    /// Sends the ShenShou function's main city red point state, as computed by IsLvupble.
    /// </summary>
    private void CheckIfRefreshTips()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ShenShou, IsLvupble());
    }
    /// <summary>
    /// 根据等级差计算经验
    /// </summary>
    /// <returns></returns>
    public float GetEXP(int id, int aLv, int bLv)
    {
        if (aLv >= bLv)
            return 0;

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResConstellation base_info = (ResConstellation)resSys.GetEntry<ResConstellationList>(id);
        ResConstellationModel upGrade;
        float ret = 0f;
        // The upper level is exclusive: from level 2 to 4, rows 2 and 3 are summed, each scaled by
        // the constellation's base experience coefficient.
        for(int i = aLv; i < bLv;i++)
        {
            upGrade = (ResConstellationModel)resSys.GetEntry<ResConstellationModelList>(i);
            ret += upGrade.expupgrade * base_info.expc;
        }
        return ret;
    }

    //将当前的属性写成字符串
    public string getConstellationStr()
    {
        // Formats the summed totals rather than one constellation, one stat per block followed by
        // a blank line, in the same order as Constellation.getConstellationStr.
        string ret = "";

        if (hp > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4104), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", hp)) + "\n\n";
        }
        if (attack > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4105), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", attack)) + "\n\n";
        }
        if (defense > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4106), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", defense)) + "\n\n";
        }
        if (magicDefense > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4107), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", magicDefense)) + "\n\n";
        }
        if (hit > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4108), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", hit)) + "\n\n";
        }
        if (dodge > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4109), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", dodge)) + "\n\n";
        }
        if (crit > 0)
        {
            ret += TortaDorTools.AssembleStr("[370f03]" + TextData.GetText(4110), "  ", "[0b7200]" + TortaDorTools.AssembleStr("+", crit)) + "\n\n";
        }

        return ret;
    }

    /// <summary>
    /// 检测是否拥有指定星座，
    /// 注意，这里判定大于0级就代表拥有（-1说的，特殊声明）
    /// </summary>
    /// <param name="id">对应表里的ID</param>
    /// <returns></returns>
    public bool CheckHasConstellation(int id)
    {
        if (m_constellationList != null)
        {
            for (int i = 0; i < m_constellationList.Count; i++)
            {
                // A level-0 entry, such as one just appended by CheckAddNext, does not count as
                // owned.
                if (m_constellationList[i].ID == id && m_constellationList[i].level > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
}
