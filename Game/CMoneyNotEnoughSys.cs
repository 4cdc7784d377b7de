/*
 * Builds lookup tables from the Currencyguide and GoStronger resource tables and answers UI
 * queries about them. Currencyguide rows are split by ID.type (1 or 2) into two dictionaries, and
 * rows in each are grouped by lackitemid. GoStronger rows are grouped by ID.id. Init builds the
 * tables and rebuilds them on every language switch. The query methods then filter the rows by
 * player level, function unlocks and guild state. The class also stores a window-state integer
 * that callers set and read.
 */
using System.Collections.Generic;
using ProtoBuf;
using zenrelin;

public class CMoneyNotEnoughSys : ISystem
{
    public static CMoneyNotEnoughSys Instance;

    /// <summary>
    /// Starts at 1, the value of WindowType.MoneyActivityNotEnoughWindow, and SetStrongWindowState
    /// can change it.
    /// </summary>
    public int STRONG_WINDOW_STATE = (int)WindowType.MoneyActivityNotEnoughWindow;

    /// <summary>
    /// Rows with ID.type 1, grouped by lackitemid. GetShowList reads it.
    /// </summary>
    private Dictionary<int, List<Currencyguide>> dic_1 = new Dictionary<int,List<Currencyguide>>();

    /// <summary>
    /// Rows with ID.type 2, grouped by lackitemid. GetResourceDic reads it.
    /// </summary>
    private Dictionary<int, List<Currencyguide>> dic_2 = new Dictionary<int, List<Currencyguide>>();

    /// <summary>
    /// GoStronger rows grouped by ID.id, with rows kept in table enumeration order.
    /// </summary>
    private Dictionary<int, List<GoStronger>> dic_3 = new Dictionary<int,List<GoStronger>>();



    public enum LackItemIds
    { 
        gold = 100000,
        diamond = 100030,
        physical_power = 100010,
        refiningStone = 100120,
        sixtaobook = 100180,
    }
    public enum SystemType
    { 
        EquipSys = 1, 
        SkillSys = 2,
        CardSys = 3,
        ClothesSys = 4,
        WingSys = 5,
        HolyMonster = 6,
        PhalanxSys = 7,
        OrnamentSys = 8,
        GemSys = 9,
        PetSys = 10,
        FuWenSys = 11,
        MountSys = 12,
        MagicWeaponSys = 13,
        WeaponAvatarSys = 14,
        Max = 15  
    }

    private enum WindowType
    { 
        MoneyActivityNotEnoughWindow = 1,
        woyaobianqiang = 2

    }

    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<CMoneyNotEnoughSys>();

        InitDic();

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Lang_Switch, (eventId, p1, p2) =>
        {
            InitDic();
        });
    }

    /// <summary>
    /// Rows whose ID.type is neither 1 nor 2 are ignored.
    /// </summary>
    public void InitDic()
    {
        dic_1.Clear();
        dic_2.Clear();
        dic_3.Clear();
        Dictionary<object, ProtoBuf.IExtensible> got = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCurrencyguideList>();
        foreach (KeyValuePair<object, IExtensible> kvp in got)
        {
            Currencyguide value = (Currencyguide)kvp.Value;
            if (value.ID.type == 1)
            {
                DicAddData(dic_1, value);
            }
            else if (value.ID.type == 2)
            {
                DicAddData(dic_2, value);
            }
        }

        {//功能未直接存于Currencyguide shu中
            Dictionary<object, ProtoBuf.IExtensible> gotSys = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGoStrongerList>();
            foreach (KeyValuePair<object, IExtensible> kvp in gotSys)
            {
                GoStronger value = (GoStronger)kvp.Value;
                if (dic_3.ContainsKey(value.ID.id))
                {
                    dic_3[value.ID.id].Add(value);
                }
                else 
                {
                    List<GoStronger> valuelist = new List<GoStronger>();
                    valuelist.Add(value);
                    dic_3.Add(value.ID.id, valuelist);
                }
            }        
        }
    }

    /// <summary>
    /// Appends the row to the list for its lackitemid, creating the list on first use.
    /// </summary>
    private void DicAddData(Dictionary<int, List<Currencyguide>> dic, Currencyguide data)
    {
        if (dic.ContainsKey(data.lackitemid))
        {
            dic[data.lackitemid].Add(data);
        }
        else
        {
            List<Currencyguide> list = new List<Currencyguide>();
            list.Add(data);
            dic.Add(data.lackitemid, list);
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException when no type-1 row exists for index. A row passes when
    /// openLevelID is 0 or the player reaches that ID's unlock level, and then the guild and team
    /// rules below apply.
    /// </summary>
    public List<Currencyguide> GetShowList(int index)
    { 
        int level = CAccMgr.Instance.Level;//获取当前等级

        List<Currencyguide> typeList = dic_1[index];

        List<Currencyguide> showList = new List<Currencyguide>();

        // 工会限制
        for (int i = 0; i < typeList.Count; i++)
        {
            Currencyguide cItem = typeList[i];
            if (cItem.openLevelID == 0 || level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(cItem.openLevelID))
            {
                // Rows with openLevelID 31 need guild info. completeType 26 needs only membership,
                // completeType 28 also needs guild level 2 or more, and any other completeType is
                // dropped.
                if (cItem.openLevelID == 31)
                {
                    tortador.SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();

                    if (cItem.completeType == 26 && guildInfo != null)
                    {
                        showList.Add(cItem);
                    }

                    if (cItem.completeType == 28 && guildInfo != null && guildInfo.level >= 2)
                    {
                        showList.Add(cItem);
                    }
                }
                else if (PveTeamSys.Instance != null && PveTeamSys.Instance.CheckISPveTeam() && cItem.ID.id == 20200)
                {
                }
                else
                {
                    // The branch above drops row 20200 while PveTeamSys reports a team. Every
                    // other unlocked row is kept here.
                    showList.Add(cItem);
                }
            }
        }
        return showList;
    }

    public void SetStrongWindowState(int state)
    {
        STRONG_WINDOW_STATE = state;
    }

    public int GetStrongWindowState()
    {
        return STRONG_WINDOW_STATE;
    }

    /// <summary>
    /// Re-keys the qualifying groups as 0, 1, 2 and so on, in the order dic_2 enumerates them. A
    /// group qualifies by its first row's apperencelevel, where 0 means always shown. For example,
    /// three groups where the middle one fails give keys 0 and 1.
    /// </summary>
    public Dictionary<int,List<Currencyguide>> GetResourceDic()
    { 
        Dictionary<int, List<Currencyguide>> dic = new Dictionary<int,List<Currencyguide>>();

        int index = 0;

        int level = CAccMgr.Instance.Level;//获取当前等级

        foreach (var item in dic_2)
        {
            if (item.Value[0].apperencelevel == 0 ||  level >= item.Value[0].apperencelevel)
            {
                dic.Add(index++, item.Value);
            }
        }
       
        return dic;
    }

    /// <summary>
    /// Counts groups, but group keys are ID.id values and need not run from 0 to count-1. Look rows
    /// up with GetSysList rather than by position.
    /// </summary>
    public int GetSysNum()
    {
        return dic_3.Count; 
    }

    /// <summary>
    /// An unknown index returns a new empty list rather than null.
    /// </summary>
    public List<GoStronger> GetSysList(int index)
    {
        if (dic_3.ContainsKey(index))
        {
            return dic_3[index];
        }
        else
        {
            return new List<GoStronger>();
        }
    }

    /// <summary>
    /// Returns the first row's systitle, or an empty string when the index is unknown.
    /// </summary>
    public string GetSysName(int index)
    {
        if (dic_3.ContainsKey(index))
        {
            return dic_3[index][0].systitle;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Returns the first row's openLevelID, or -1 when the index is unknown.
    /// </summary>
    public int GetSysOpenLevelID(int index)
    {
        if (dic_3.ContainsKey(index))
        {
            return dic_3[index][0].openLevelID;
        }
        else
        {
            return -1;
        }
    }
}
