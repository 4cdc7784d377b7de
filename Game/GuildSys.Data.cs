/*
 * Holds the guild dungeon data model, the guild system's shared state and the treasure tower dice
 * flow. CGuildFuBenLevel copies a ResGongHuiMap table row into fields, and it picks text IDs from
 * GuildTextID by the row's type. When a dice move ends, OnMoveEnd turns m_totalSteps into a grid
 * and a floor and updates m_data.m_diceData. It then refreshes the treasure tower window and shows
 * either a scaled item reward or a tip. canClick becomes true again only when that reward or tip
 * window closes. GuildSysData holds the server responses that this code reads, and Reset clears
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;

public partial class GuildSys : ISystem
{
    /// <summary>
    /// Attack and need text IDs come in pairs, one pair for each level game type that
    /// CGuildFuBenLevel handles.
    /// </summary>
    public enum GuildTextID
    {
        GuildText_Attack_Destroy = 100387,
        GuildText_Need_Destroy = 100388,

        GuildText_Attack_City = 100431,
        GuildText_Need_City = 100432,

        GuildText_Attack_KillBoss = 100433,
        GuildText_Need_KillBoss = 100434
    }
    /// <summary>
    /// The constructor sets only the ID, open level and CP, so the three lists start empty until
    /// they are filled.
    /// </summary>
    public class CGuildFuBenChapter
    {
        public int m_ID;			//章节id
        public List<int> m_cityIndexList = new List<int>();	//关卡id列表
        public List<int> m_levelStatusList = new List<int>();	//关卡状态列表
        public int m_limitLevel;	//开放等级
        public int m_CP;			//CP
        public List<float> m_cityFinishPercent = new List<float>();		//城市通关进度百分比
        public CGuildFuBenChapter(int chapterID, int limitLevel, int CP)
        {
            m_ID = chapterID;
            m_limitLevel = limitLevel;
            m_CP = CP;
        }

        ~CGuildFuBenChapter()
        {
        }
    }
    
    /// <summary>
    /// Static fields are copied from a table row, while m_curFinishPercent and m_isInFightNow start
    /// at their defaults and m_BossRemainHP starts at full HP.
    /// </summary>
    public class CGuildFuBenLevel
    {
        public int m_ID;			//关卡id
        public string m_name;		//关卡名
        public int m_chapterId;		//所属章节id
        public int m_cityIndex;	//所属城市Index
        public int m_openLevel;		//开放等级
        public int m_CP;			//CP消耗
        public int m_stage;			//阶段
        public int m_monsterLevel;	//怪物等级
        public string m_icon;		//图标
        public string m_mapName;	//地图名
        public int m_timeLimit;		//时间限制
        public long m_BossHP;//Boss血量
        public int m_BossID;//BossID
        public int m_attackTextID;	//挑战描述
        public int m_needTextID;	//条件描述
        public int m_gameType;		//游戏类型：1抢旗；2流寇
        public List<zenrelin.GuildReward> m_stageRewardList = new List<zenrelin.GuildReward>();		//阶段性奖励
        public List<zenrelin.GuildReward> m_finishRewardList = new List<zenrelin.GuildReward>();		//通关奖励
        public List<zenrelin.GonghuiMapReward> m_mapRewardList = new List<zenrelin.GonghuiMapReward>();		//地图奖励
        public string m_bossImage; //boss头像
        public float m_curFinishPercent;		//当前通关进度
        public long m_BossRemainHP;//当前Boss剩余血量
        public bool m_isInFightNow;			//关卡是否正在被攻击
        
        /// <summary>
        /// levelId must name a row in ResGongHuiMapList; otherwise the as-cast gives null and the
        /// first field access throws.
        /// </summary>
        public CGuildFuBenLevel(int levelId )
        {
            ResourceSys m_resSys = GameRoot.GetGameSystem<ResourceSys>();
            ResGongHuiMap levelInfo = m_resSys.GetEntry<ResGongHuiMapList>(levelId) as ResGongHuiMap;

            m_ID = levelInfo.ID;
            m_name = levelInfo.name;
            m_chapterId = 0;
            m_cityIndex = levelInfo.city;
            m_openLevel = levelInfo.openlevel;
            m_CP = levelInfo.CP;
            // The stage is the level ID modulo m_pullGuildNum, so with m_pullGuildNum 5 an ID of
            // 1003 gives stage 3, and a zero divisor would throw.
            m_stage = levelInfo.ID % m_pullGuildNum;
            m_monsterLevel = levelInfo.monsterlevel;
            m_icon = levelInfo.icon;
            m_mapName = levelInfo.map;
            m_timeLimit = levelInfo.timelimit;
            // The reward lists are assigned by reference from the row, which replaces the empty
            // initializers, so editing them changes the row's lists.
            m_mapRewardList = levelInfo.mapReward;
            m_BossID = levelInfo.BOSSID;
            m_gameType = levelInfo.type;

            // Both text IDs are chosen by game type even though the helpers take a parameter named
            // stage.
            m_attackTextID = selectAttackTextIDByStage(m_gameType);
            m_needTextID = selectNeedTextIDByStage(m_gameType);

            m_stageRewardList = levelInfo.stageReward;
            m_finishRewardList = levelInfo.finishReward;
            m_BossHP = levelInfo.HP;
            m_BossRemainHP = levelInfo.HP;
            m_bossImage = levelInfo.image;
        }


        /// <summary>
        /// Does the same mapping as the ID constructor but from a row already loaded, so the two
        /// bodies must be kept in step.
        /// </summary>
        public CGuildFuBenLevel(ResGongHuiMap levelInfo)
        {
            
            m_ID = levelInfo.ID;
            m_name = levelInfo.name;
            m_chapterId = 0;
            m_cityIndex = levelInfo.city;
            m_openLevel = levelInfo.openlevel;
            m_CP = levelInfo.CP;
            m_stage = levelInfo.ID % m_pullGuildNum;
            m_monsterLevel = levelInfo.monsterlevel;
            m_icon = levelInfo.icon;
            m_mapName = levelInfo.map;
            m_timeLimit = levelInfo.timelimit;
            m_mapRewardList = levelInfo.mapReward;
            m_BossID = levelInfo.BOSSID;
            m_gameType = levelInfo.type;

            m_attackTextID = selectAttackTextIDByStage(m_gameType);
            m_needTextID = selectNeedTextIDByStage(m_gameType);

            m_stageRewardList = levelInfo.stageReward;
            m_finishRewardList = levelInfo.finishReward;
            m_BossHP = levelInfo.HP;
            m_BossRemainHP = levelInfo.HP;
            m_bossImage = levelInfo.image;

        }

        /// <summary>
        /// Type 1 maps to the Destroy text and type 2 to the City text, and every other value falls
        /// through to KillBoss, so type 2 gives 100431.
        /// </summary>
        int selectAttackTextIDByStage(int stage)
        {
            if (stage == 1)
                return (int)GuildTextID.GuildText_Attack_Destroy;
            else if (stage == 2)
                return (int)GuildTextID.GuildText_Attack_City;
            return (int)GuildTextID.GuildText_Attack_KillBoss;
        }
        /// <summary>
        /// Uses the same branches as the attack lookup, so type 0 or type 3 gives 100434.
        /// </summary>
        int selectNeedTextIDByStage(int stage)
        {
            if (stage == 1)
                return (int)GuildTextID.GuildText_Need_Destroy;
            else if (stage == 2)
                return (int)GuildTextID.GuildText_Need_City;
            return (int)GuildTextID.GuildText_Need_KillBoss;
        }

        ~CGuildFuBenLevel()
        {
        }
    }
    
    public static GuildSys Instance = null;
    int m_curPulledGuildOff = -1;							//当前拉到的位置
    int m_guildNum = -1;										//每次进入拉的数目
    int m_bootyIndex = -1;									//putyID

    //FuBen
	List<CGuildFuBenChapter> _chapterList = new List<CGuildFuBenChapter>();		//章节列表
    Dictionary<int, CGuildFuBenLevel> _levelList = new Dictionary<int, CGuildFuBenLevel>();	//关卡列表
	int keyNum = 100;

    public List<int> m_capturedCityIDList = new List<int>();			//已攻下的城市ID列表
    public List<AttackCity> m_attackCityInfoList = new List<AttackCity>();		//当前正在攻击的城市列表
    public List<GuildPworldRecord> m_guildFuBenRankList = new List<GuildPworldRecord>();		//公会副本排行列表
    public int m_cityIDOfRank = 1;										//即将攻打的城市ID
    public int m_selectStage = 1;									//选择的要攻击的关卡
    public Dictionary<int, int> m_CDTimeDic = new Dictionary<int, int>();		//攻击cd
    public Dictionary<int, ChallengerInfo> m_challengerInfoDic = new Dictionary<int, ChallengerInfo>();	//当前正在攻击的关卡挑战者信息

    public static Dictionary<GuildLogType, EnumText> m_logTextMap = null;
    public static Dictionary<GuildTitleType, EnumText> m_titleTextMap = null;

    int m_curSelectedMember = -1;

    /// <summary>
    /// canClick is set back to true by OnCloseRewardWindow after either the reward window or the
    /// tip window closes.
    /// </summary>
    public bool isRefresh = true;
    public bool canClick = true;

    /// <summary>
    /// Runs when the dice move ends, with m_totalSteps already holding the total steps walked
    /// across floors and m_steps holding the grids per floor.
    /// </summary>
    void OnMoveEnd()
    {
        HandleGuildTreasureTowerWindow treasureTowerWindow = GetGuildTreasureTowerWindow();
        if (NullUtil.IsNull(treasureTowerWindow))
        {
            CDebug.LogError("get guild window error");
            return;
        }

        // With m_steps 10 and m_totalSteps 23, the grid is 3 and the floor is 23/10+1 = 3.
        m_data.m_diceData.currGrid = m_totalSteps % m_steps;
        
        int floor = m_totalSteps / m_steps + 1;

        // Runs only when the computed floor passes the stored layer, so a repeat on the same floor
        // skips it.
        if (floor > m_data.m_diceData.layer)
        {
            m_data.m_diceData.layer = floor;
            // Reaching a floor flags the entry of the floor below, so floor 2 sets index 0 and
            // floor 5 sets index 3, and only a status of 0 or less is raised to 1.
            if (floor <= 5 && m_data.m_diceData.rewardStatus[floor - 2] <= 0)
            {
                m_data.m_diceData.rewardStatus[floor - 2] = 1;
            }

            // A new floor clears every grid reward flag before the landing grid is marked.
            for (int i = 0; i < m_data.m_diceData.diceGridRewardStatus.Count; i++)
            {
                m_data.m_diceData.diceGridRewardStatus[i] = 0;
            }
        }

        // Marks only the landing grid, and marks set earlier on the same floor stay as they are.
        for (int j = 0; j < m_data.m_diceData.diceGridRewardStatus.Count; j++)
        {
            if (j == m_data.m_diceData.currGrid)
            {
                m_data.m_diceData.diceGridRewardStatus[j] = 1;
            }
        }

        treasureTowerWindow.RefreshView(m_data.m_diceData);

        // Grid 0 has no table reward, so it goes to the extra throw branch below.
        if (m_data.m_diceData.currGrid != 0)
        {
            // The grid's value is used as the ResCangbaogeList key, and only the first reward
            // entry of that row is used.
            var type = m_data.m_diceData.diceGridInfos[m_data.m_diceData.currGrid];
            ResCangbaoge info =
                GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCangbaogeList>(type) as
                    ResCangbaoge;

            ResItem item =
                GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(info.reward[0].id) as
                    ResItem;


            float factor = -1;
            int num = -1;

            // Layers 1 to 3 each have their own factor and layer 4 or above uses the Floor4
            // constant. The int cast truncates, so reward 10 with factor 0.35 gives 3.
            switch (m_data.m_diceData.layer)
            {
                case 1:
                    factor = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
                    num = (int)(info.reward[0].num*factor);
                    break;

                case 2:
                    factor = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
                    num = (int)(info.reward[0].num * factor);
                    break;

                case 3:
                    factor = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
                    num = (int)(info.reward[0].num * factor);
                    break;

                default:
                    factor = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
                    num = (int)(info.reward[0].num * factor);
                    break;
            }

            int itemId = item.ID;
            int itemCount = num;
            bool isCardOrFruit = true;

            // After the result window closes, this flushes delayed bag changes, refreshes the
            // counts and allows clicks again.
            HandleTaskResultWindow.CallBack callback = (param1, params2) =>
            {
                DelayDisplayLoad();
                RefreshTimes();
                OnCloseRewardWindow();
            };

            ShowResultWindow(itemId, itemCount, isCardOrFruit, callback);
            treasureTowerWindow.SetCheckIcon(m_data.m_diceData.currGrid, true);
        }
        else
        {
            // The counters are raised locally, then the red point check and the window's count
            // label pick up the new surplus_times.
            m_data.m_diceData.gift_times += 1;
            m_data.m_diceData.surplus_times += 1;
            CheckTreasureRedPoint();
            treasureTowerWindow.isScale = true;
            treasureTowerWindow.SetTimes(m_data.m_diceData.surplus_times);

            bool showYesButton = true;
            string content = TextData.GetText(100471);
            int parentWindow = 1023;
            HandleErrorWindow.CallBack callBack = (param1, param2) => 
            {
                OnCloseRewardWindow();
            };
            // Closing the tip only allows clicks again, and no bag flush or RefreshTimes runs.
            ShowTipsWindow(showYesButton, content, parentWindow, 0, callBack, null, 0);
        }
    }
    
    private void OnCloseRewardWindow()
    {
        canClick = true;
    }

    /// <summary>
    /// Shows the bag changes held back during the animation, then clears the flag that requests a
    /// delayed refresh.
    /// </summary>
    public void DelayDisplayLoad()
    {
        PackSys.CreateInstance().showDelayBagChangeData();
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
    }

    /// <summary>
    /// Logs and returns null when the window is missing or of another type, and OnMoveEnd then
    /// stops before touching the dice data.
    /// </summary>
    HandleGuildTreasureTowerWindow GetGuildTreasureTowerWindow()
    {
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_treasuretower_ui_window, "");
        if (NullUtil.IsNull(window))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        HandleGuildTreasureTowerWindow guildWindow = window as HandleGuildTreasureTowerWindow;
        if (NullUtil.IsNull(guildWindow))
        {
            CDebug.LogError("open guild window error");
            return null;
        }
        return guildWindow;
    }
    
    void CheckTreasureRedPoint()
    {
        // The main city red point event carries the current result of CheckGuildRedPoint, and the
        // second event asks the guild UI to recheck its own red points.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
    }

    /// <summary>
    /// Gives false with no data, checks only the level requirement when there is no dice data yet,
    /// and otherwise also needs surplus_times above 0.
    /// </summary>
    public bool CanTreasureRedPoint()
    {
        if (m_data == null)
        {
            return false;
        }
        
        if (m_data.m_diceData == null)
        {
            return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
        }

        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem)
               && m_data.m_diceData.surplus_times > 0;
    }
}

/// <summary>
/// Holds the latest guild server data for GuildSys, with each field null or 0 until its response
/// arrives.
/// </summary>
public class GuildSysData
{
    public int m_guildID = 0;
    public tortador.GuildMineInfo m_selfInfo = null;
    public SCGuildInfoRsp m_guildInfo;
    public List<GuildApplicant> m_guildApplicants;
    public List<GuildMember> m_guildMembers;
    public List<GuildLog> m_guildLogs;

    public SCGuildDiceDataRsp m_diceData;
    public List<ZlpInfo> m_bootyData;
    public SCGuildMineDataRsp m_mineData;

    public Dictionary<int, AddExpValid> m_addExpValid;

    /// <summary>
    /// Sets every reference to null and the guild ID to 0, so readers must null-check these fields
    /// after a reset.
    /// </summary>
    public void Reset()
    {
        m_guildID = 0;
        m_selfInfo = null;
        m_guildInfo = null;
        m_guildApplicants = null;
        m_guildMembers = null;
        m_guildLogs = null;
        m_diceData = null;
        m_bootyData = null;
        m_mineData = null;

        m_addExpValid = null;
    }
}
