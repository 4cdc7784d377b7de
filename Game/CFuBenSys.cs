/*
 * Loads the chapter, level and VIP tables, then groups levels into a map from a stage key (chapter
 * * 100 + stage) to a difficulty-to-level dictionary. Server progress comes in through
 * sendFuBenInfoReq and saveNetData, which write open flags, stars, remaining attempts and reward
 * badges into those same objects and then work out which levels can be fought. The id map, the
 * stage map and the tower list hold the same level objects, so a write through one shows through
 * the others. ReadStaticData must run right before ArrangeLevelData, and the selected chapter,
 * stage and difficulty drive most per-level queries and post-fight unlocks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using ProtoBuf;

/// <summary>
/// Difficulty numbers mean the same thing throughout: 1 to 3 count as normal difficulties for stars
/// and level gates, 4 marks the tower levels gathered in _sury_levelList, and 5 is grouped only
/// when the FubenHell function switch is on.
/// </summary>
public class CFuBenSys : ISystem
{

    /// <summary>
    /// Base count of tower attempts that saveNetData adds before applying the server's bought and
    /// used counts.
    /// </summary>
    public const int SHRUA_BASE_TIME = 10;
    /// <summary>
    /// 副本解锁提示数据
    /// </summary>
    public class CFuBenLock
    {
        /// <summary>
        /// InitLoginLockChapterList uses type 1 for a normal chapter and type 2 for the tower, and
        /// CheckLoginLockChapterList matches on both fields.
        /// </summary>
        public int m_type; //副本的类型
        public int m_chapter;//副本的章节

        public CFuBenLock(int type, int chapter)
        {
            this.m_type = type;
            this.m_chapter = chapter;
        }
    }
    /// <summary>
    /// 关卡静态表章节数据结构
    /// </summary>
    public class CFuBenChapter
    {
        public int m_ID;//ID
        public string m_name;//关卡章节名字
        public int m_limitLevel;//开放等级限制
        public int m_suraLimitLevel;
        public string m_information;//章节介绍
        public List<zenrelin.Reward> m_reward = new List<zenrelin.Reward>();//章节奖励内容信息
        /// <summary>
        /// Holds one status slot per table reward, in the same order as m_reward. Server badges and
        /// the reward calls address it by badge type or difficulty minus one.
        /// </summary>
        public List<int> m_starCanreward = new List<int>();//每种星级奖励是否可以领取
        public string m_UI;//关卡背景图
        /// <summary>
        /// Only the table-row constructor sets this. The id constructor leaves it 0, so every stage
        /// loop over such a chapter runs zero times.
        /// </summary>
        public int m_mapNum;//关卡个数
        public bool m_isOpen = false;
        /// <summary>
        /// Reads the chapter row by id from the resource system. Unlike the row constructor used by
        /// ReadStaticData, it does not fill m_mapNum.
        /// </summary>
        public CFuBenChapter(int id)
        {
            ResourceSys mZRes = GameRoot.GetGameSystem<ResourceSys>();
            chapter chapterInfo = (chapter)mZRes.GetEntry<ResChapterList>(id);
            m_ID = chapterInfo.ID;
            m_name = chapterInfo.chapterName;
            m_limitLevel = chapterInfo.level;
            m_suraLimitLevel = chapterInfo.level1;
            m_information = chapterInfo.information;
            m_UI = chapterInfo.UI;
            foreach (zenrelin.Reward item in chapterInfo.reward)
            {
                this.m_reward.Add(item);
                this.m_starCanreward.Add(0);
            }
        }
        /// <summary>
        /// This is the constructor ReadStaticData uses, once per row of the chapter table.
        /// </summary>
        public CFuBenChapter(zenrelin.chapter chapterInfo)
        {
            m_ID = chapterInfo.ID;
            m_name = chapterInfo.chapterName;
            m_limitLevel = chapterInfo.level;
            m_suraLimitLevel = chapterInfo.level1;
            m_information = chapterInfo.information;
            m_reward = new List<zenrelin.Reward>();
            m_mapNum = chapterInfo.mapnumber;
            m_UI = chapterInfo.UI;
            foreach (zenrelin.Reward item in chapterInfo.reward)
            {
                this.m_reward.Add(item);
                this.m_starCanreward.Add(0);
            }
        }
        /// <summary>
        /// The finalizer only empties the two lists when the garbage collector finalizes the
        /// object. It releases nothing else.
        /// </summary>
        ~CFuBenChapter()
        {
            m_reward.Clear();
            m_starCanreward.Clear();
        }
        public void SetOpen(bool openFlag)
        {
            m_isOpen = openFlag;
        }
        public bool GetOpen()
        {
            return m_isOpen;
        }
    }
    /// <summary>
    /// 关卡静态表关卡数据结构
    /// </summary>
    public class CFuBenLevel
    {
        public int m_ID;
        public string m_name;//关卡名称
        public int m_chapterId;//关卡所属章节编号（entry ID暂时由章节编号的后两位）
        public int m_stage;//关卡的阶段
        public int m_difficult;//难度等级，对应multi_mapID里的ID
        /// <summary>
        /// Maximum attempts from the table. updateLevelDataFromNet subtracts the server's used
        /// count from it to get m_curRemainTime.
        /// </summary>
        public int m_time;//关卡挑战最大次数
        public int m_monsterLevel;//关卡所有怪统一等级
        public int m_mapLevel;//打开此关卡的最低等级
        public int m_CP;//关卡推荐战斗力
        public int m_consume;//进入关卡体力消耗
        public string m_icon;//关卡头像路径
        public List<zenrelin.Condition> m_levelCondition;//三星成就
        public string m_levelinformation;//关卡描述
        public string m_mapName;//关卡地图名称
        public int m_valueDrop;//固定掉落包ID
        public int m_timeLimit;//规定时间
        public string m_bossIcon;//章节BOSS时装ID

        /// <summary>
        /// Set by updateLevelDataFromNet and UpdateLevelStatus only when every condition flag is
        /// true.
        /// </summary>
        public bool m_getStar;//是否获得三星
        /// <summary>
        /// Despite the name, this flag means the level has been cleared. The unlock rules read a
        /// neighbour's m_isOpen to decide this level's m_isCanFight.
        /// </summary>
        public bool m_isOpen;//关卡是否通过
        public bool m_isCanFight;//关卡是否可以战斗
        /// <summary>
        /// Starts at the table maximum here, but RestStatusData drops it to 0 until server data
        /// fills it in again.
        /// </summary>
        public int m_curRemainTime;//关卡当前剩余次数
        public int m_buySaoTime = 0;//买的次数
        public int m_delayType = 0;
        /// <summary>
        /// One flag per condition, in the same order as m_levelCondition. RestStatusData writes
        /// indexes 0 to 2 directly, so every level needs at least three conditions for a reset to
        /// complete.
        /// </summary>
        public List<bool> m_condition_finish = new List<bool>();
        /// <summary>
        /// Copies one map-table row. The progress fields start at their defaults and are filled
        /// later from server data.
        /// </summary>
        public CFuBenLevel(map levelInfo)
        {
            m_ID = levelInfo.ID;
            m_name = levelInfo.name;
            m_chapterId = levelInfo.chapter;
            m_stage = levelInfo.stage;
            m_difficult = levelInfo.difficult;
            m_monsterLevel = levelInfo.monsterlevel;
            m_CP = levelInfo.CP;
            m_consume = levelInfo.consume;
            m_icon = levelInfo.icon;
            m_levelCondition = new List<zenrelin.Condition>();
            m_time = levelInfo.time;
            m_mapName = levelInfo.mapname;
            m_valueDrop = levelInfo.valueDrop;
            // Until server data arrives, a freshly read level reports its full table attempt count
            // as remaining.
            m_curRemainTime = m_time;
            m_timeLimit = levelInfo.timelimit;
            m_levelinformation = levelInfo.mapinformation;
            m_bossIcon = levelInfo.bossicon;
            m_mapLevel = levelInfo.maplevel;
            foreach (zenrelin.Condition item in levelInfo.condition)
            {
                this.m_levelCondition.Add(item);
            }
            //默认三星都没达成
            for (int i = 0; i < levelInfo.condition.Count; i++)
            {
                // Each condition gets one false flag, so the flag list always has the same length
                // as the condition list built just above.
                this.m_condition_finish.Add(false);
            }
        }

        ~CFuBenLevel()
        {
            m_levelCondition.Clear();
        }
    }

    /// <summary>
    /// 从服务器更新过来的星级数据
    /// </summary>
    public class CLevelStatusData
    {
        /// <summary>
        /// Progress for one level, handed to UpdateLevelStatus after a fight.
        /// </summary>
        public int m_ID;
        public bool m_isOpen;
        public List<bool> m_condition_finish = new List<bool>();
        public CLevelStatusData(int levelId, bool isOpen, List<bool> condition_finish)
        {
            m_ID = levelId;
            m_isOpen = isOpen;
            // Stores the caller's list itself, not a copy. UpdateLevelStatus reads indexes 0 to 2
            // from it.
            this.m_condition_finish = condition_finish;
        }

    }

    /// <summary>
    /// Filled in chapter-table order. Every chapterIndex - 1 lookup in this class relies on that
    /// order.
    /// </summary>
    private List<CFuBenChapter> _chapterList = new List<CFuBenChapter>();
    /// <summary>
    /// Holds map rows only between ReadStaticData and ArrangeLevelData, which empties it after
    /// grouping.
    /// </summary>
    private List<CFuBenLevel> _levelList = new List<CFuBenLevel>();
    private Dictionary<int, Dictionary<int, CFuBenLevel>> _arrange_levelList = new Dictionary<int, Dictionary<int, CFuBenLevel>>();//整理好的关卡列表，是一个二级关系，key为章节*keyNum+stage，value为每一个stage的：{difficult，fightMap}
    /// <summary>
    /// Level id to level object. It keeps difficulty-5 levels even when ArrangeLevelData leaves
    /// them out of the stage map.
    /// </summary>
    private Dictionary<int, CFuBenLevel> _id_levelList = new Dictionary<int, CFuBenLevel>();

    /// <summary>
    /// Every level of difficulty 4, in map-table order. Tower unlocking treats each entry as the
    /// one after the entry before it.
    /// </summary>
    private List<CFuBenLevel> _sury_levelList = new List<CFuBenLevel>();

    /// <summary>
    /// For example, chapter 3 stage 7 becomes key 3 * 100 + 7 = 307. Table chapter ids are first
    /// reduced with % 100.
    /// </summary>
    private int keyNum = 100;//关卡静态表中map表的Id生成规则：01 01 2（前4位为章节编号，后一位为每个章节里的关卡编号，第6位为预留位）

    /// <summary>
    /// Assigned in Init from GameRoot, so it stays null until this system has been initialized.
    /// </summary>
    public static CFuBenSys Instance;
    /// <summary>
    /// Chapter, stage and difficulty of the current selection, all 1-based. Most per-level methods
    /// build their stage key from these without checking that it exists.
    /// </summary>
    public int	m_selectChaperIndex = 1;
    public int	m_selectLevelIndex = 1;
    public int	m_curFuBenType = 1;
    public int	m_selectDiffcult = 1;
    /// <summary>
    /// Stored by setCurSaoDangTimes and read back by getCurSaoDangTimes. ResetFuBenPara does not
    /// reset it.
    /// </summary>
    public int  m_saoDangTimes = 1;//扫荡次数
    /// <summary>
    /// Appended to by saveHideMonsterAppearTime on each server response and cleared only in
    /// ResetFuBenPara.
    /// </summary>
    public List<CSHideMonster> m_hideMonAppearTimeList = new List<CSHideMonster>();    //刷新时间记录数据
    /// <summary>
    /// Holds whatever list setRandomSeed was given, without copying it.
    /// </summary>
    public List<int> m_randSeed;
    /// <summary>
    /// Overwritten field by field in savePowerInfo. The object itself is never replaced, so
    /// references handed out by getPowerInfo stay current.
    /// </summary>
    public Power m_powerInfo = new Power();
    /// <summary>
    /// Replaced by the caller's list in saveSaoDangData.
    /// </summary>
    public List<Sweep> m_saoDangDataList = new List<Sweep>(); 
    /// <summary>
    /// Filled by copying in setMonsterList and returned live by getMonsterList.
    /// </summary>
    public Dictionary<int, int> m_curLevelMonsterList = new Dictionary<int, int>();
    public int m_selectTeam = 1;
    /// <summary>
    /// Defaults to 2, as does setSingleLevelReviveTime. subSingleLevelReviveTime lowers it with no
    /// floor.
    /// </summary>
    public int m_singleLevelReviveTime = 2;

    /// <summary>
    /// Level ids waiting for an unlock animation. Added by addOpenLockAnimalLevelId and removed one
    /// at a time by removeOpenLockAnimalLevelId.
    /// </summary>
    public List<int> m_openLockLevelIdList = new List<int>(); 
    /// <summary>
    /// Pending stage unlock animations, each stored as 1000 * chapter + stage.
    /// </summary>
    public List<int> m_openLockChapterStageList = new List<int>(); 
    /// <summary>
    /// Chapters that were locked when the first server response arrived. Entries are removed as
    /// CheckLoginLockChapterList reports them unlocked.
    /// </summary>
    public List<CFuBenLock> m_loginLoskChapterList = new List<CFuBenLock>();
    /// <summary>
    /// Snapshot taken by savePlayerLevelBeforeFight, so a result screen can compare level and
    /// experience from before and after a fight.
    /// </summary>
    public int m_playerLevelBeforeFight = 1;
    public int m_playerLevelUpExpBefore = 0;
    public int m_playerLevelExpBefore = 0;

    public List<int> m_noShowFrameItemIdList = new List<int>();  //不显示界面直接入包的道具
    public List<CNPCPassDoor> m_NPCPassDoorList = new List<CNPCPassDoor>();
    
    /// <summary>
    /// Lowest VIP rows that allow sweeping, latched by ReadStaticData. After ResetFuBenPara zeroes
    /// them, they stay 0 until ReadStaticData runs again.
    /// </summary>
    public int m_openOneTimeSaoDangVipLevel = 0;
    public int m_openTenTimeSaoDangVipLevel = 0;//开启一键一次扫荡的vip等级
    public int m_openDiamondSweepLockedVipLevel = 0;//开启直接钻石扫荡的VIP等级

    public bool m_NeedShowLevelUp = false; //需要显示升级界面，由于扫荡的原因，会导致经验条先跑满然后再一跳一跳地跑出升级界面来
    public bool m_needSaodangTicketWindow = true;

    public AutoAttackSys.AutoAttackType m_FuBenLastAttackType = AutoAttackSys.AutoAttackType.AAT_None;
    /// <summary>
    /// Makes saveNetData build the login lock list only on the first response. ResetFuBenPara does
    /// not clear it, so later logins in the same session skip that step.
    /// </summary>
    private bool m_isChapterNetTest = false;
    /// <summary>
    /// Set by saveCurrentFightChapterAndDiffcult and cleared by disableIsBackFromFightSceneFlag or
    /// ResetFuBenPara.
    /// </summary>
    private bool m_isBackFromFightScene = false;
    private int m_curFightChapter = 1;
    private int m_curFightDiffcult = 1;
    //--------------------------体力联动系统---------------------------------
    public int m_wantItemID = 0;
    /// <summary>
    /// Paired with m_wantItemID. restWantItemID clears both together.
    /// </summary>
    public int m_wantItemTargetNum = 0;
    //--------------------------修罗塔---------------------------------
    public int m_shuraBuyTimes = 0;
    public int m_shuraUsedTimes = 0;
    public int m_shuraHasTimes = 0;

    //----------------------------防止关卡扫荡卡死-----------------
    private bool m_inSaoDang = false;

    /// <summary>
    /// 系统初始化
    /// </summary>
    public override void Init()
    {
        // Instance is taken from GameRoot rather than this, so it is whatever instance GameRoot
        // has registered for this type.
        Instance = GameRoot.GetGameSystem<CFuBenSys>();
        // Static data must be read and grouped before the base Init runs and before any handler
        // below can fire.
        ReadStaticData();
        ArrangeLevelData();

        base.Init();

        // These ids are appended without clearing, and ResetFuBenPara leaves this list alone, so
        // each Init call adds them again.
        this.m_noShowFrameItemIdList.Add(100000);//铜钱
        this.m_noShowFrameItemIdList.Add(100010);//钻石
        this.m_noShowFrameItemIdList.Add(100030);//精力
        this.m_noShowFrameItemIdList.Add(100040);//兵魂
        this.m_noShowFrameItemIdList.Add(100050);//经验
        this.m_noShowFrameItemIdList.Add(100060);
        this.m_noShowFrameItemIdList.Add(100070);
        this.m_noShowFrameItemIdList.Add(100080);//南瓜
        this.m_noShowFrameItemIdList.Add(100090);
        this.m_noShowFrameItemIdList.Add(100100);//荣誉点
        this.m_noShowFrameItemIdList.Add(100110);//格斗家勋章
        this.m_noShowFrameItemIdList.Add(100120);//结晶
        this.m_noShowFrameItemIdList.Add(100130);//燃料

        // The sweep flow raises this event to delay the level-up window. The flag stays set until
        // ResetFuBenPara clears it.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_DelayShowLevelUpWhenSaoDang, (eventId, p1, p2) =>
                {
                    this.m_NeedShowLevelUp = true;
                });
            // Switching language reloads the tables, so translated names and texts come back as
            // new objects. Progress is then copied over from the old objects.
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Lang_Switch, (eventId, p1, p2) =>
                {
                    // Snapshots are needed because ReadStaticData clears _id_levelList and
                    // _chapterList. The copies keep the old level and chapter objects reachable.
                    Dictionary<int, CFuBenLevel> oldLevels = new Dictionary<int, CFuBenLevel>(_id_levelList);
                    List<CFuBenChapter> oldChapters = new List<CFuBenChapter>(_chapterList);
                    // Rebuilding here means any stage map or level object held elsewhere still
                    // points at the old objects.
                    ReadStaticData();
                    ArrangeLevelData();
                    // Levels are matched by id and chapters by list position, so a reordered
                    // chapter table would copy progress onto the wrong chapters.
                    CopyStatusData(oldLevels, oldChapters);
                });
        //跨天则重新请求一次数据
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SysResetEvt5AM, (eventId, p1, p2) =>
        {
            // Requests the full state again after the daily reset, which runs the whole
            // saveNetData merge once more.
            sendFuBenInfoReq();
        });
    }

    /// <summary>
    /// 复位
    /// </summary>
    public override void Reset()
    {
        // Clears runtime progress first. The static table objects stay, so the system can be used
        // again without rereading tables.
        ResetFuBenPara();
        base.Reset();
    }

    /// <summary>
    /// 发送数据请求
    /// </summary>
    private void sendFuBenInfoReq()
    {
        // Sends the world-data request; its callback hands the response's pworldDataRsp body to
        // saveNetData.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_DATA, null, (msg) =>//发送协议
         {
             saveNetData(msg.body.pworldDataRsp);
         }, null, true, false, new CNetSendOption(-1, true, 8000), true, false, null);
    }

    //--------------------------------------------------------------------------------------------业务相关---------------------------------------------------------------------------------
    /// <summary>
    /// 恢复默认的状态(之所以要这么做而不直接初始化是因为，部分数据是需要消息包更新的，不能初始化，而只是将状态置为默认)
    /// </summary>
    public void ResetFuBenPara()
    {
        // Resets the progress fields on the existing level and chapter objects instead of
        // rebuilding them, so the table data survives.
        RestStatusData();
 
        // These lists hold per-session progress and pending animations, so they are emptied, not
        // rebuilt.
        m_hideMonAppearTimeList.Clear();
        m_saoDangDataList.Clear();
        m_openLockLevelIdList.Clear();
        m_openLockChapterStageList.Clear();
        m_loginLoskChapterList.Clear();
        m_NPCPassDoorList.Clear();
        // The VIP thresholds are zeroed here. ReadStaticData only latches a value while its field
        // is 0, so the next table read can set them afresh.
        this.m_openOneTimeSaoDangVipLevel = 0;
        this.m_openTenTimeSaoDangVipLevel = 0;
        this.m_openDiamondSweepLockedVipLevel = 0;

        // Selection goes back to chapter 1, stage 1, difficulty 1, normal mode. The key 101 must
        // exist for the selection-based lookups to work right after a reset.
        m_selectChaperIndex = 1;
        m_selectLevelIndex = 1;
        m_curFuBenType = 1;
        m_selectDiffcult = 1;
        m_NeedShowLevelUp = false;

        m_curFightChapter = 1;
        m_curFightDiffcult = 1;
        m_isBackFromFightScene = false;
        m_wantItemID = 0;
        m_wantItemTargetNum = 0;
        this.m_needSaodangTicketWindow = true;
        this.m_FuBenLastAttackType = AutoAttackSys.AutoAttackType.AAT_None;
        this.m_shuraBuyTimes = 0;  
        this.m_shuraUsedTimes = 0;  
        this.m_shuraHasTimes = 0;  
        // Clearing the sweep flag keeps a reset from leaving the game marked as mid-sweep.
        this.m_inSaoDang = false;
    }
    /// <summary>
    /// Puts every chapter and every grouped level back to the never-played state: closed, not
    /// fightable, no attempts, no stars.
    /// </summary>
    private void RestStatusData()
    {
        // Chapter reward slots go to 0 for every reward, keeping the slot count the same.
        for (int nCnt = 0; nCnt < _chapterList.Count;nCnt ++ )
        {
            _chapterList[nCnt].m_isOpen = false;
            for (int index = 0;index < _chapterList[nCnt].m_starCanreward.Count; index++)
            {
                _chapterList[nCnt].m_starCanreward[index] = 0;
            }
        }
        // Walks the stage map rather than _id_levelList, so difficulty-5 levels left out of
        // grouping are not reset here.
        foreach (int chapterKey in _arrange_levelList.Keys)
        {
            foreach (int difficultKey in _arrange_levelList[chapterKey].Keys)
            {
                _arrange_levelList[chapterKey][difficultKey].m_isOpen = false;
                _arrange_levelList[chapterKey][difficultKey].m_isCanFight = false;
                // Remaining attempts drop to 0 rather than the table maximum, so a level shows no
                // attempts until the server reports usage.
                _arrange_levelList[chapterKey][difficultKey].m_curRemainTime = 0;
                _arrange_levelList[chapterKey][difficultKey].m_buySaoTime = 0;
                _arrange_levelList[chapterKey][difficultKey].m_delayType = 0;
                // A fixed count of three. It needs every grouped level to have at least three
                // condition flags.
                for (int index = 0; index < 3; index++)
                {
                    _arrange_levelList[chapterKey][difficultKey].m_condition_finish[index] = false;
                }
                _arrange_levelList[chapterKey][difficultKey].m_getStar = false;
            }
        }
    }
    /// <summary>
    /// Copies progress from the objects kept before a reload onto the freshly read ones, so a
    /// language switch does not lose server state.
    /// </summary>
    private void CopyStatusData(Dictionary<int, CFuBenLevel> oldLevels, List<CFuBenChapter> oldChapters)
    {
        // Only levels present in both the old and the new tables get their progress back. New ids
        // keep their defaults.
        foreach (CFuBenLevel level in _id_levelList.Values)
        {
            CFuBenLevel old;
            if (!oldLevels.TryGetValue(level.m_ID, out old))
                continue;
            level.m_getStar = old.m_getStar;
            level.m_isOpen = old.m_isOpen;
            level.m_isCanFight = old.m_isCanFight;
            level.m_curRemainTime = old.m_curRemainTime;
            level.m_buySaoTime = old.m_buySaoTime;
            level.m_delayType = old.m_delayType;
            // Copies up to the shorter of the two flag lists, so a changed condition count neither
            // throws nor reads past the end.
            for (int i = 0; i < level.m_condition_finish.Count && i < old.m_condition_finish.Count; i++)
                level.m_condition_finish[i] = old.m_condition_finish[i];
        }
        // Chapters are paired by position up to the shorter list, and reward slots likewise up to
        // the shorter slot list.
        for (int nCnt = 0; nCnt < _chapterList.Count && nCnt < oldChapters.Count; nCnt++)
        {
            _chapterList[nCnt].m_isOpen = oldChapters[nCnt].m_isOpen;
            for (int i = 0; i < _chapterList[nCnt].m_starCanreward.Count && i < oldChapters[nCnt].m_starCanreward.Count; i++)
                _chapterList[nCnt].m_starCanreward[i] = oldChapters[nCnt].m_starCanreward[i];
        }
    }
    /// <summary>
    /// Records, for every chapter, whether it is still locked for normal play and for the tower, so
    /// later unlock checks can tell what changed since login.
    /// </summary>
    public void InitLoginLockChapterList()
    {
        m_loginLoskChapterList.Clear();
        // Player level comes from the account manager here, while some other checks read
        // CPlayer.GetSelf().m_level.
        int PlayerLevel = GameRoot.GetGameSystem<CAccMgr>().Level;

        // The list index i stands for chapter i + 1, matching the chapter-number-minus-one rule
        // used throughout.
        for (int i = 0; i < _chapterList.Count; i++)
        {
            //-----普通副本----
            Dictionary<int, CFuBenLevel> levelTempData = getLevelDataByStage(i + 1, 1);//直接把整章所有难度的非奖励关卡列表反馈给我,把key设置为章节号
            // Any one of the three conditions marks the chapter locked. For example, a chapter
            // needing level 30 is listed for a level-25 player even if its first level is
            // fightable.
            if (_chapterList[i].m_limitLevel > PlayerLevel || !levelTempData[1].m_isCanFight || !CheckLevelReachOpenLevel(levelTempData[1].m_ID)) //解锁要判断（1）等级（2）剧情是否完成，即是否可以挑战了,(3)关卡是否已解锁
            {
                // Every chapter gets an entry here, so a chapter still locked at login can later
                // be reported as newly opened.
                m_loginLoskChapterList.Add(new CFuBenLock(1, i + 1));
            }
            //------修罗场-----
            if (_chapterList[i].m_suraLimitLevel > PlayerLevel)
            {
                // Tower locking depends only on the chapter's tower level requirement, not on any
                // level state.
                m_loginLoskChapterList.Add(new CFuBenLock(2, i + 1));
            }
        }
    }
    /// <summary>
    /// Returns true once when a chapter that was locked at login has become playable and its first
    /// level is still uncleared. The matching entry is removed, so later calls return false.
    /// </summary>
    public bool CheckLoginLockChapterList(int fubenType, int chapterIndex)
    {
        int PlayerLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        bool needShowLevelUp = false;
        // Only the normal mode can set the flag. For any other type this method always returns
        // false and removes nothing.
        if (fubenType == 1)
        {

            Dictionary<int, CFuBenLevel> levelTempData = getLevelDataByStage(chapterIndex, 1);//直接把整章所有难度的非奖励关卡列表反馈给我,把key设置为章节号
            // The first level must be fightable by both flag and map level and not yet cleared,
            // and the chapter's level requirement must be met.
            if (_chapterList[chapterIndex - 1].m_limitLevel <= PlayerLevel && !levelTempData[1].m_isOpen && CheckLevelCanFightByID(levelTempData[1].m_ID))
            {
                needShowLevelUp = true;
            }
        }
        if (needShowLevelUp)
        {
            // The first matching entry is removed and the method returns at once.
            for (int i = 0; i < m_loginLoskChapterList.Count; i++)
            {
                if (m_loginLoskChapterList[i].m_type == fubenType && m_loginLoskChapterList[i].m_chapter == chapterIndex)
                {
                    m_loginLoskChapterList.RemoveAt(i);
                    return true;
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Rebuilds the chapter list, the id map and the tower list from the resource tables. Grouping
    /// by stage is left to ArrangeLevelData, which must run next.
    /// </summary>
    public void ReadStaticData()
    {
        //读取章节静态表
        ResourceSys mZRes = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, IExtensible> chapterTable = mZRes.GetTable<ResChapterList>();

        //读取关卡静态表
        Dictionary<object, IExtensible> mapTable = mZRes.GetTable<ResMapList>();

        //读取VIP静态表
        Dictionary<object, IExtensible> vipTable = mZRes.GetTable<ResVIPList>();

        // All four collections are cleared before refilling, so calling this twice does not double
        // the entries.
        _chapterList.Clear();
        _levelList.Clear();
        _id_levelList.Clear();
        _sury_levelList.Clear();
        // Chapters are appended in table iteration order, and the code indexes them as chapter
        // number minus one. The table must yield chapters 1..N in order, or every chapterIndex-1
        // lookup points at the wrong chapter.
        foreach (var item in chapterTable)
        {
            // The table value is cast to the chapter row type. Each row becomes one chapter
            // object.
            CFuBenChapter chapterTempData = new CFuBenChapter((zenrelin.chapter)item.Value);
            _chapterList.Add(chapterTempData);
        }
        foreach (var item in mapTable)
        {
            // Each row becomes one level object, shared by the id map, the unsorted list and, for
            // difficulty 4, the tower list.
            CFuBenLevel levelTempData = new CFuBenLevel((zenrelin.map)item.Value); ;
            // Dictionary.Add throws on a repeated id, so every level id in the map table must be
            // unique.
            _id_levelList.Add(levelTempData.m_ID, levelTempData);
            _levelList.Add(levelTempData);
            // _sury_levelList keeps table order. Tower unlocking treats entry k-1 as the level
            // before entry k, so table order sets the tower progression.
            if (levelTempData.m_difficult == 4)  //扫描dirct字段重建修罗场数据
            {
                _sury_levelList.Add(levelTempData);
            }

        }
        // VIP rows are scanned in table iteration order. Each flag takes the id of the first row
        // whose unlock field equals 1.
        foreach (var item in vipTable)
        {
            // Each VIP threshold latches the first matching row, because the field stays nonzero
            // once set. These fields are not cleared here, so on a language-switch reload the
            // first values found are kept.
            if (((zenrelin.VIP)item.Value).onetimeslocked == 1 && this.m_openOneTimeSaoDangVipLevel == 0) //直接获取第一级满足条件的VIP
            {
                this.m_openOneTimeSaoDangVipLevel = ((zenrelin.VIP)item.Value).ID;
            }
            if (((zenrelin.VIP)item.Value).tentimeslocked == 1 && this.m_openTenTimeSaoDangVipLevel == 0) 
            {
                this.m_openTenTimeSaoDangVipLevel = ((zenrelin.VIP)item.Value).ID;
            }
            if (((zenrelin.VIP)item.Value).sweeplocked == 1 && this.m_openDiamondSweepLockedVipLevel == 0) 
            {
                this.m_openDiamondSweepLockedVipLevel = ((zenrelin.VIP)item.Value).ID;
            }
        }
     }
    /// <summary>
    /// 把静态表数据根据层数和难度分层（chapter*100+stage为key，stage给用户的介绍数字标号，difficult为具体的难度，加上关卡难度区分各个stage的战斗强度）
    /// </summary>
    public void ArrangeLevelData()
    {
        // Rebuilds the stage map from _levelList. It needs _levelList freshly filled by
        // ReadStaticData.
        _arrange_levelList.Clear();
        // The loop index is also moved inside the body as rows are merged into the current group,
        // so each row is visited once.
        for (int nCnt = 0; nCnt < _levelList.Count; nCnt++)
        {
            // One difficulty dictionary per stage group. The first row opens the group whatever
            // its difficulty.
            Dictionary<int, CFuBenLevel> difficultLevelTempData = new Dictionary<int, CFuBenLevel>();
            difficultLevelTempData.Add(_levelList[nCnt].m_difficult, _levelList[nCnt]);
            // Grouping only works when the map table lists a stage's rows next to each other. At
            // most four more rows are merged after the first, so a stage can hold at most five
            // difficulties.
            for (int indexDif = 0; indexDif < 4; indexDif++)  //最多也就是三个难度，其中修罗场难度系数为4
            {
                // The inner check reads difficultLevelTempData[1]. It needs the first row of every
                // stage group to be difficulty 1, or it throws KeyNotFoundException.
                if (nCnt + 1 < _levelList.Count && difficultLevelTempData[1].m_stage == _levelList[nCnt + 1].m_stage)
                {
                    // Consumes the next row into the current group. The outer loop then resumes
                    // after the last consumed row.
                    nCnt++;
                    // Rows are merged on stage number alone; their chapters are not compared. A
                    // repeated difficulty in one group is logged and dropped.
                    if (!difficultLevelTempData.ContainsKey(_levelList[nCnt].m_difficult))
                    {
                        //永久无限难度的关卡，当FunctionOpen表中的Hell为false的时候，无限难度模块的数据并不会加入读取的列表中
                        if (_levelList[nCnt].m_difficult != 5 || FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.FubenHell))
                        {
                            // A difficulty-5 row skipped because the switch is off is still
                            // consumed, so it does not start a group of its own.
                            difficultLevelTempData.Add(_levelList[nCnt].m_difficult, _levelList[nCnt]);
                        }
                    }
                    else
                    {
                        CDebug.LogError("the level the same key is try add where in Fuction ArrangeLevelData"); //防止关卡静态表里有问题
                    }
                }
            }
            // The key comes from the last consumed row. Dictionary.Add throws if two separate
            // groups produce the same key, for example when rows of one stage are split apart in
            // the table.
            _arrange_levelList.Add(_levelList[nCnt].m_chapterId % 100 * keyNum + _levelList[nCnt].m_stage, difficultLevelTempData);//第key个章节，第key2个关卡，即 关卡为二级分级，一级为章节，二级为stage
        }
        // _levelList is emptied once it has been grouped. After this, levels can only be reached
        // through _arrange_levelList or _id_levelList, so ReadStaticData must run again before the
        // next ArrangeLevelData.
        _levelList.Clear();//排列好数据，清空非序列表
    }
    /// <summary>
    /// 读取服务发回来的关卡数据
    /// </summary>
    /// <param name="msgData"></param>
    public void saveNetData(SCPworldDataRsp msgData)
    {
        // The tower counters are copied first, because m_shuraHasTimes is derived from them right
        // after.
        m_shuraBuyTimes = msgData.shura_buy_times;
        m_shuraUsedTimes = msgData.shura_used_times;
        // Remaining tower attempts = base 10 + bought - used. For example, 3 bought and 5 used
        // gives 8. The value can go negative if the server reports more used than base plus
        // bought.
        m_shuraHasTimes = SHRUA_BASE_TIME + m_shuraBuyTimes - m_shuraUsedTimes;
        // Each entry carries one chapter's badges and level states. Both are written before any
        // unlock state is worked out.
        foreach (PworldData PworldData in msgData.pworld)
        {
            // Server chapter ids are reduced with % 100, the same reduction used for table chapter
            // ids, so both index the same key space.
            int chapterIndex = PworldData.chapterID % 100;
            // Badge statuses go into the chapter's reward slots, indexed by badge type minus one.
            updateChaterDataFromNet(chapterIndex, PworldData.badge);
            // Level states are matched by map id and written into the grouped level objects.
            updateLevelDataFromNet(chapterIndex, PworldData.maps);
        }
        // Remaining attempts, open flags and stars must be merged from every chapter before unlock
        // state is derived. checkStageIsCanFight reads neighbouring stages' m_isOpen.
        checkStageIsCanFight();

        // Hidden monster times are appended, not replaced. Only ResetFuBenPara clears this list.
        saveHideMonsterAppearTime(msgData.hideMonster);
        // Copies the stamina data and passes it on to the stamina timer.
        savePowerInfo(msgData.power);
        //------------------------------------------------体力联动-----------------------------------------------------
        if (!m_isChapterNetTest)
        {
            // Runs after checkStageIsCanFight, so the locked-at-login list sees fightable flags
            // already worked out from this response.
            InitLoginLockChapterList();
            // Set so that later responses in the same session skip the login lock list.
            m_isChapterNetTest = true;
            
        }
        
        // A new handler is registered on every response, including each daily reset. Each one
        // triggers the guide check again on level end.
        GameRoot.GetGameSystem<EventSys>().AddHander((EEventType)EUIMessageID.MSG_SINGLELEVEL_ENDGAME, (eventId, p1, p2) =>
        {
            //如果中了,并且是下一关没开,就启引导
            if(NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteLevel))
            {
                // Trigger runs only while the guide system still asks for the level-completion
                // condition.
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteLevel);
            } 
        });
    }
    public void savePowerInfo(Power powerInfo)
    {
        // Fields are copied one by one into the existing m_powerInfo object rather than replacing
        // it.
        m_powerInfo.nexttime = powerInfo.nexttime;
        m_powerInfo.num = powerInfo.num;
        m_powerInfo.maxNum = powerInfo.maxNum;
        // times takes maxNum from the server, not a times field.
        m_powerInfo.times = powerInfo.maxNum;
        // fall_times is also handed to CLevelLeftSys as its buy counter just below.
        m_powerInfo.fall_times = powerInfo.fall_times;
        //------------------购买状态------------------
        CLevelLeftSys.Instance.BUY_TIME = powerInfo.fall_times;
        //----------------恢复计时-------------------
        PhysicalPower.CreateInstance().LoadDate(powerInfo);
    }
    /// <summary>
    /// Appends every entry as given. Repeated responses add the same monsters again until
    /// ResetFuBenPara clears the list.
    /// </summary>
    public void saveHideMonsterAppearTime(List<CSHideMonster> monsterTimeInfo)
    {
        foreach (CSHideMonster item in monsterTimeInfo)
        {
            m_hideMonAppearTimeList.Add(item);
        }
    }
    /// <summary>
    /// Returns the stored object itself, so callers see later savePowerInfo updates.
    /// </summary>
    public Power getPowerInfo()
    {
        return m_powerInfo;
    }
    /// <summary>
    /// Returns the live list; callers that modify it change this system's state.
    /// </summary>
    public List<CSHideMonster> getHideMonsterAppearTimeInfo()
    {
        return m_hideMonAppearTimeList;
    }
    /// <summary>
    /// 通过网络协议更新章节的宝箱领取情况
    /// </summary>
    /// <param name="chapterIndex">章节</param>
    /// <param name="badgeList">包含难度对应领取情况的数据</param>
    public void updateChaterDataFromNet(int chapterIndex, List<Badge> badgeList)
    {
        // Both checks guard only the upper end. Entries for chapters or reward slots past the ends
        // are skipped without notice.
        foreach (Badge itemBadge in badgeList)
        {
            // A status from the server replaces the slot, so a server update can move a reward
            // back from 2 to 1 or 0.
            if (chapterIndex-1 < _chapterList.Count && itemBadge.typeID-1 < _chapterList[chapterIndex-1].m_starCanreward.Count)
                _chapterList[chapterIndex - 1].m_starCanreward[itemBadge.typeID - 1] = (int)itemBadge.status;
        }
    }
    /// <summary>
    /// 通过网络协议更新关卡的情况
    /// </summary>
    /// <param name="chapterIndex">章节</param>
    /// <param name="levelList">包含stage的所有关卡的数据</param>
    public void updateLevelDataFromNet(int chapterIndex, List<Map> levelList)
    {
        // Writes only to the debug log, and only while CDebug logging is open. It does not affect
        // the update.
        if (chapterIndex == 1)
        {
            CDebug.Log("dd");
        }
        // Each server map entry is applied to the level with the same id. Ids missing from the
        // tables are logged and skipped.
        foreach (Map itemMap in levelList)
        {
            CFuBenLevel castLevelData = getLevelDataById(itemMap.mapID);
            // The stage key uses the server's chapter number, not the level's table chapter. That
            // key must exist in the stage map or the lookup throws.
            if (castLevelData != null)
            {
                //由服务端数据确定数据更新了没域通给的数据直接改掉的
                int castKey = chapterIndex * keyNum + castLevelData.m_stage;
                // The loop runs once per difficulty in the stage, but every pass matches the same
                // level by id and writes the same values. The loop count does not change the
                // result.
                for (int nCnt = 0; nCnt < _arrange_levelList[castKey].Count; nCnt++)
                {
                    // Writes happen only when the stage holds this difficulty and its level has
                    // the same id, so a map id that lands in the wrong stage changes nothing.
                    if (_arrange_levelList[castKey].ContainsKey(castLevelData.m_difficult) && _arrange_levelList[castKey][castLevelData.m_difficult].m_ID == itemMap.mapID)
                    {
                        // Any non-zero server status counts as cleared.
                        _arrange_levelList[castKey][castLevelData.m_difficult].m_isOpen = IntToBool(itemMap.status);
                        // Remaining attempts = table maximum - server used count. For example, 5 -
                        // 2 gives 3.
                        _arrange_levelList[castKey][castLevelData.m_difficult].m_curRemainTime = _arrange_levelList[castKey][castLevelData.m_difficult].m_time - itemMap.time;
                        // The server's bought-attempt count replaces the local one, including
                        // increments made by updateBuyTimeOfSelectedLevel.
                        _arrange_levelList[castKey][castLevelData.m_difficult].m_buySaoTime = itemMap.buytimes;
                        // Star flags are written by position. The server list must not be longer
                        // than the level's condition list, or the index throws.
                        for (int index = 0; index < itemMap.star.Count; index++)
                            _arrange_levelList[castKey][castLevelData.m_difficult].m_condition_finish[index] = IntToBool(itemMap.star[index].status);
                        // Starts true so that the AND over all conditions decides the result.
                        bool isGetStar = true;
                        // m_getStar is true only when every condition is finished. A level with no
                        // conditions counts as starred.
                        for (int index = 0; index < _arrange_levelList[castKey][castLevelData.m_difficult].m_levelCondition.Count; index++)
                            isGetStar = (isGetStar && _arrange_levelList[castKey][castLevelData.m_difficult].m_condition_finish[index]);
                        // Recomputed from the merged flags on every update, so it reflects the
                        // server's star list.
                        _arrange_levelList[castKey][castLevelData.m_difficult].m_getStar = isGetStar;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Unlock state is derived only for levels that are not yet fightable. Flags already set stay
    /// as they are, because this only ever sets m_isCanFight true or copies a neighbour's open
    /// flag.
    /// </summary>
    public void checkStageIsCanFight()
    {
        // Walks every chapter and every stage up to the chapter's m_mapNum, applying the unlock
        // rules to levels that are not yet fightable.
        for (int chapterIndex = 1; chapterIndex <= _chapterList.Count; chapterIndex++)
        {
            // Stages are numbered from 1 to m_mapNum; a chapter built without a map count adds no
            // stages here.
            for (int stage = 1; stage <= _chapterList[chapterIndex - 1].m_mapNum; stage++)
            {
                // For example, chapter 2 stage 4 gives key 204.
                int castKey = chapterIndex * keyNum + stage;
                if (_arrange_levelList.ContainsKey(castKey))
                {
                    // Only the m_isCanFight field of each level object changes during the walk,
                    // never the dictionary, so iterating its values is allowed.
                    foreach (CFuBenLevel itemLevelData in _arrange_levelList[castKey].Values)
                    {
                        // CheckLevelCanFightByID also requires the player level to reach the map
                        // level. A level held back only by player level is evaluated again here
                        // every time.
                        if (!CheckLevelCanFightByID(itemLevelData.m_ID))//还没通关则有可能可挑战。反之则时间到了再重新给出
                        {
                            // The first stage of the first chapter has no previous stage to look
                            // back to, so it has rules of its own.
                            if (chapterIndex == 1 && stage == 1)//第一章的第一关的特殊情况
                            {
                                // Chapter 1 stage 1 has no previous stage. Difficulty 1 and the
                                // tower level are always fightable there. Higher difficulties
                                // depend on the difficulty just below in the same stage.
                                if (itemLevelData.m_difficult == 1)
                                {
                                    this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = true;
                                }
                                else if (itemLevelData.m_difficult == 4)
                                {
                                    // The key is the current level's own difficulty, which came
                                    // from this same dictionary, so this check always passes.
                                    if (this._arrange_levelList[castKey].ContainsKey(itemLevelData.m_difficult))
                                    {
                                        this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = true;
                                    }
                                }
                                else
                                {
                                    // For difficulty 2 and up (other than 4), the level below in
                                    // the same stage must already be cleared. The stage must hold
                                    // that lower difficulty or the lookup throws.
                                    this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = this._arrange_levelList[castKey][itemLevelData.m_difficult - 1].m_isOpen; //同stage前一个难度是否过了
                                }
                            }
                            else
                            {
                                //上一个是通关的话还要判断这一难度的上一个关卡是否通关了才能说明是可以挑战的
                                if (itemLevelData.m_difficult == 1)
                                {
                                    // Difficulty 1 becomes fightable only when the same difficulty
                                    // of the previous stage, or of the last stage of the previous
                                    // chapter, is cleared.
                                    if (checkLastStageIsOpen(chapterIndex, _arrange_levelList[castKey][itemLevelData.m_difficult]))//上一个stage是否过了，过了的话才有可能可以挑战
                                    {                                                                       //普通难度只与前面的stage有关
                                        this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = true;
                                    }
                                }
                                else if (itemLevelData.m_difficult == 4)
                                {
                                    // The first tower level in table order is always fightable.
                                    // Every other tower level becomes fightable only once the
                                    // tower level before it in _sury_levelList is open.
                                    for (int k = 0; k < _sury_levelList.Count; k++)
                                    {
                                        // Entry 0 of the tower list has no predecessor and is
                                        // handled by the else branch.
                                        if (k != 0)
                                        {
                                            if (itemLevelData.m_ID == _sury_levelList[k].m_ID)
                                            {
                                                // Stage key of the preceding tower level, for
                                                // example chapter 2 stage 5 gives 205.
                                                int index = _sury_levelList[k - 1].m_chapterId % 100 * keyNum + _sury_levelList[k - 1].m_stage;
                                                // Copies the previous tower level's cleared flag.
                                                // That stage must also hold difficulty 4.
                                                this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = this._arrange_levelList[index][itemLevelData.m_difficult].m_isOpen;
                                            }
                                        }
                                        else
                                        {
                                            // This else runs on the first pass of every tower
                                            // level, setting it true before the later pass for its
                                            // own entry decides the final value.
                                            this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = true;
                                        }

                                    }
                                }
                                else//其他难度取决于同stage的前一个难度是否开启了
                                {
                                    // Difficulties 2 and up (other than 4) need difficulty-1 of
                                    // the same stage to be open. Difficulty 5 depends on 4, and 6
                                    // depends on 5.
                                    this._arrange_levelList[castKey][itemLevelData.m_difficult].m_isCanFight = this._arrange_levelList[castKey][itemLevelData.m_difficult - 1].m_isOpen; //同stage前一个难度是否过了
                                }
                            }
                        }
                    } 
                }
                else
                {
                    // A chapter claiming more stages than the map table grouped logs one error per
                    // missing stage and goes on.
                    CDebug.LogError("chapter " + chapterIndex + " stage " + stage + " level keyWord is not present");
                }
            }
        }
    }

    /// <summary>
    /// Returns whether the same difficulty of the previous stage is cleared. It crosses into the
    /// previous chapter when the level is a stage 1.
    /// </summary>
    public bool checkLastStageIsOpen(int chapterIndex,CFuBenLevel levelInfo)
    {
        // Stage 1 looks back to the last stage (m_mapNum) of the previous chapter at the same
        // difficulty. That key must exist, or the lookup throws.
        if (levelInfo.m_stage == 1)//证明是本章节的第一关，则读取上一章节的最后一关，判断是否开启
        {
            // Chapter 1 stage 1 has no previous stage, so it returns false.
            if (chapterIndex <= 1)
                return false;
            CFuBenChapter castChapter = getChapterDataById(chapterIndex - 1);
            // For example, if chapter 2 has 8 stages, stage 1 of chapter 3 looks at key 208.
            int castKey = (chapterIndex - 1) * keyNum + castChapter.m_mapNum;
            return _arrange_levelList[castKey][levelInfo.m_difficult].m_isOpen;
        }
        else
        {
            // For example, chapter 2 stage 4 at difficulty 1 reads key 203 at difficulty 1.
            return _arrange_levelList[chapterIndex * keyNum + levelInfo.m_stage - 1][levelInfo.m_difficult].m_isOpen;
        }
    }
    /// <summary>
    /// Only difficulty 1 and the tower use a previous-stage rule here. Any other difficulty, and
    /// the first tower level, return false.
    /// </summary>
    public bool checkLastStageIsCanFight(int chapterIndex, CFuBenLevel levelInfo)
    {      
        // Same look-back as checkLastStageIsOpen, but it asks whether the previous level can be
        // fought rather than whether it was cleared.
        if (levelInfo.m_difficult == 1)
        {
            if (levelInfo.m_stage == 1)//证明是本章节的第一关，则读取上一章节的最后一关，判断是否开启
            {
                if (chapterIndex <= 1)
                    return false;
                CFuBenChapter castChapter = getChapterDataById(chapterIndex - 1);
                int castKey = (chapterIndex - 1) * keyNum + castChapter.m_mapNum;
                // checkLevelCanFightByLevelId also applies the chapter and map level gates, so a
                // previous level held back by player level makes this false.
                return checkLevelCanFightByLevelId(_arrange_levelList[castKey][levelInfo.m_difficult].m_ID);
            }
            else
            {
                return this.checkLevelCanFightByLevelId(_arrange_levelList[chapterIndex * keyNum + levelInfo.m_stage - 1][levelInfo.m_difficult].m_ID);
            }
        }
        else if(levelInfo.m_difficult == 4)
        {
            // Finds this level's position in the tower list and checks the entry before it.
            for (int k = 0; k < _sury_levelList.Count; k++)
            {
                if (k != 0)
                {
                    if (levelInfo.m_ID == _sury_levelList[k].m_ID)
                    {
                        int index = _sury_levelList[k - 1].m_chapterId % 100 * keyNum + _sury_levelList[k - 1].m_stage;
                        // The preceding tower stage must hold difficulty 4, or the lookup throws.
                        return checkLevelCanFightByLevelId(_arrange_levelList[index][levelInfo.m_difficult].m_ID);
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 将整型数据转换为布尔型数据
    /// </summary>
    /// <param name="iNum"></param>
    /// <returns></returns>
    public bool IntToBool(int iNum)
    {
        // Any non-zero value, negative included, maps to true.
        if (iNum != 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns the live difficulty dictionary for a stage, not a copy. Writes by callers change the
    /// shared level objects.
    /// </summary>
    public Dictionary<int, CFuBenLevel> getLevelDataByStage(int chapterIndex, int stage)
    {
        // For example, chapter 1 stage 3 gives key 103.
        int key = chapterIndex * keyNum + stage;
        if (!_arrange_levelList.ContainsKey(key))
        {
            Debug.LogError("getLevelDataByStage has no key :" + key);
            // Returns null for a missing stage. Many callers index the result directly, so they
            // need the stage to exist.
            return null;
        }

        return _arrange_levelList[key];
    }
    /// <summary>
    /// Unlike the two-argument overload, this returns null without logging when either the stage or
    /// the difficulty is missing.
    /// </summary>
    public CFuBenLevel getLevelDataByStage(int chapterIndex, int stage, int diffcult)
    {
        int key = chapterIndex * keyNum + stage;
        if (_arrange_levelList.ContainsKey(key))
        {
            Dictionary<int, CFuBenLevel> castLevel = _arrange_levelList[key];
            if (castLevel.ContainsKey(diffcult))
            {
                return castLevel[diffcult];
            }
        }
        return null;
    }
    /// <summary>
    /// 在所有过关情况下，拿关卡ID检测要出战的关卡是否可以挑战
    /// </summary>
    /// <param name="levelId">关卡的唯一ID</param>
    /// <returns></returns>
    public bool checkLevelCanFightByLevelId(int levelId)
    {
        // Null chapter or level returns false instead of throwing.
        CFuBenLevel castTempData = getLevelDataById(levelId);
        // The level's chapter is looked up from its table chapter id reduced with % 100.
        var chapterInfo = castTempData == null ? null : getChapterDataById(castTempData.m_chapterId % 100);
        if (chapterInfo == null || castTempData == null) //防止数据不存在时崩溃
        {
            return false;
        }
        // Difficulty-5 levels skipped by ArrangeLevelData are still in _id_levelList, so for them
        // this lookup returns null.
        CFuBenLevel stageTempData = getLevelDataByStage(castTempData.m_chapterId % 100, castTempData.m_stage, castTempData.m_difficult);

        // The chapter level gate reads CPlayer.GetSelf().m_level, while CheckLevelReachOpenLevel
        // reads CAccMgr's level.
        bool isReachLabel = false;
        // Difficulties below 4 are gated by the chapter's normal level. Tower and higher
        // difficulties are gated by the chapter's tower level.
        if (stageTempData.m_difficult < 4)
        {
            isReachLabel = CPlayer.GetSelf().m_level >= chapterInfo.m_limitLevel;
        }
        else
        {
            isReachLabel = CPlayer.GetSelf().m_level >= chapterInfo.m_suraLimitLevel;
        }
        // Three gates must all hold: the derived fightable flag, the chapter's level requirement
        // for this mode, and the level's own map level.
        if (stageTempData.m_isCanFight)
        {
            //根据玩家的等级才能判断关卡是否真的可以挑战
            if (isReachLabel && CheckLevelReachOpenLevel(levelId))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 通过ID访问关卡数据
    /// </summary>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public CFuBenLevel getLevelDataById(int levelId)
    {
        // An unknown id logs an error and returns null, so callers must handle null.
        if (!_id_levelList.ContainsKey(levelId))
        {
            CDebug.LogError("getLevelDataById levelId is error, id = " + levelId);
            return null;
        }

        return _id_levelList[levelId];
    }
    public CFuBenChapter getChapterDataById(int chapterIndex)
    {
        // Only the upper bound is checked. Zero or negative indices throw.
        if (chapterIndex > _chapterList.Count)
        {
            CDebug.LogError("getChapterDataById chapterIndex is error, id = " + chapterIndex);
            return null;
        }

        // Chapter numbers are 1-based; chapter 1 is list entry 0.
        return _chapterList[chapterIndex-1];
    }
    public int getCurFightLevelId()
    {
        // Reads the selected chapter, stage and difficulty directly and throws if that combination
        // was never grouped.
        return this._arrange_levelList[m_selectChaperIndex * keyNum + m_selectLevelIndex][m_selectDiffcult].m_ID;
    }
    /// <summary>
    /// 获取章节星星获取列表，该列表包含了每个章节的每种难度的总星数
    /// </summary>
    /// <param name="chapterIndex">章节数</param>
    /// <returns></returns>
    public List<int> getTotalStarList(int chapterIndex)
    {
        // Five slots, one per difficulty 1-5. A difficulty of 6 would index past the end.
        List<int> totalStarList = new List<int>();
        // Slot n - 1 holds the count for difficulty n.
        totalStarList.Add(0);
        totalStarList.Add(0);
        totalStarList.Add(0);
        totalStarList.Add(0);
        totalStarList.Add(0);
        // Base key for the chapter; each stage number is added in the loop, for example 300 + 2 =
        // 302.
        int castKey = chapterIndex * keyNum;
        // Every stage from 1 to m_mapNum must exist in the stage map, or the indexer throws.
        for (int nCnt = 1; nCnt <= _chapterList[chapterIndex-1].m_mapNum; nCnt++)
        {
            foreach (int key in _arrange_levelList[castKey+nCnt].Keys)
            {
                // This counts levels per difficulty, not stars. Each level adds one.
                totalStarList[_arrange_levelList[castKey + nCnt][key].m_difficult - 1]++;
            }
        }
        // For example, a chapter with 10 stages, each holding difficulties 1 to 3, returns [10,
        // 10, 10, 0, 0].
        return totalStarList;
    }
    /// <summary>
    /// 获取章节星星获取列表，该列表包含了每个章节的每种难度的当前获得的星数
    /// </summary>
    /// <param name="chapterIndex">章节数</param>
    /// <returns></returns>
    public List<int> getCurStarList(int chapterIndex)
    {
        // Same five-slot layout as getTotalStarList, one slot per difficulty 1 to 5.
        List<int> curStarList = new List<int>();
        curStarList.Add(0);
        curStarList.Add(0);
        curStarList.Add(0);
        curStarList.Add(0);
        curStarList.Add(0);
        int castKey = chapterIndex * keyNum;
        for (int nCnt = 1; nCnt <= _chapterList[chapterIndex - 1].m_mapNum; nCnt++)
        {
            foreach (int key in _arrange_levelList[castKey + nCnt].Keys)
            {
                // Counts a level only when every condition is finished, so partly starred levels
                // add nothing.
                if (_arrange_levelList[castKey + nCnt][key].m_getStar)
                {
                    curStarList[_arrange_levelList[castKey + nCnt][key].m_difficult - 1]++;
                }
            }
        }
        return curStarList;
    }
    public int getCurStarNumOfLevel(int chapterIndex, int levelStage, int fubenType)
    {   
        // Counts finished conditions in one stage, filtered by mode.
        int cnt = 0;
        int castKey = chapterIndex * keyNum + levelStage;
        // Keys of the inner dictionary are the difficulties themselves.
        foreach (int key in _arrange_levelList[castKey].Keys)
        {
            if (fubenType == 1)
            {
                // Type 1 counts difficulties 1-3. Any other type counts only difficulty 4, so
                // difficulties 5 and up are never counted here.
                if (key < 4)
                {
                    for (int i = 0; i < _arrange_levelList[castKey][key].m_levelCondition.Count; i++)
                    {
                        // The flag list and the condition list have the same length from
                        // construction, so indexing by condition count stays in range.
                        if (_arrange_levelList[castKey][key].m_condition_finish[i])
                        {
                            cnt++;
                        }
                    }
                }
            }
            else
            {
                if (key == 4)
                {
                    for (int i = 0; i < _arrange_levelList[castKey][key].m_levelCondition.Count; i++)
                    {
                        if (_arrange_levelList[castKey][key].m_condition_finish[i])
                        {
                            cnt++;
                        }
                    }
                }
            }
        }

        return cnt;
    }
    public int getTotalStarNumOfLevel(int chapterIndex, int levelStage, int fubenType)
    {
        // Gives the maximum star count for the stage in the chosen mode.
        int cnt = 0;
        int castKey = chapterIndex * keyNum + levelStage;
        foreach (int key in _arrange_levelList[castKey].Keys)
        {
            if (fubenType == 1)
            {
                // For example, a stage with difficulties 1, 2, 3 and 4 gives 9 in mode 1 and 3 in
                // any other mode.
                if (key < 4)
                {
                    // Every level is assumed to be worth exactly three stars, whatever its
                    // condition count.
                    cnt += 3;
                }
            }
            else
            {
                if (key == 4)
                {
                    cnt += 3;
                }
            }
        }
        return cnt;
    }
    public int getCurStarNum(int chapterIndex, int fubenType)
    {
        int cnt = 0;
        // Adds the finished-condition counts of every stage in the 1-based chapter for the chosen
        // mode.
        for (int nCnt = 1; nCnt <= _chapterList[chapterIndex - 1].m_mapNum; nCnt++)
        {
            cnt += getCurStarNumOfLevel(chapterIndex, nCnt, fubenType);
        }
        return cnt;
    }
    public int getTotalStarNum(int chapterIndex, int fubenType)
    {
        int cnt = 0;
        // Adds each stage's maximum; with getCurStarNum this gives a chapter progress pair such as
        // 14 of 27.
        for (int nCnt = 1; nCnt <= _chapterList[chapterIndex - 1].m_mapNum; nCnt++)
        {
            cnt += getTotalStarNumOfLevel(chapterIndex, nCnt, fubenType);
        }
        return cnt;
    }
    /// <summary>
    /// 更新关卡状态
    /// </summary>
    /// <param name="statusData"></param>
    public void UpdateLevelStatus(CLevelStatusData statusData)//更新关卡是否通关
    {
        // This only updates the currently selected level. statusData must refer to the selection,
        // or only the error is logged.
        int castKey = m_selectChaperIndex * keyNum + m_selectLevelIndex;
        // Becomes the three-star result: true only when all three merged flags are finished.
        bool levelIsWin = true;
        // Tells whether this result finishes at least one condition that was not finished before.
        bool levelFinishEvent = false;//完成
        // Only the selected level is updated. A result for any other id is logged and ignored.
        if (this._arrange_levelList[castKey][this.m_selectDiffcult].m_ID == statusData.m_ID)
        {
            // Star flags only ever turn on. A finished condition stays finished even if this
            // result reports it unfinished. The three-element loop assumes three conditions on
            // both sides.
            for (int nCnt = 0; nCnt < 3; nCnt++)
            {
                // This flag is evaluated before the merge, so it marks conditions newly finished
                // by this result.
                if (statusData.m_condition_finish[nCnt] && statusData.m_condition_finish[nCnt] != this._arrange_levelList[castKey][this.m_selectDiffcult].m_condition_finish[nCnt])
                {
                    // Set only for a condition that is finished now but was not finished before
                    // the merge.
                    levelFinishEvent = true;
                }
                if (!this._arrange_levelList[castKey][this.m_selectDiffcult].m_condition_finish[nCnt])
                {
                    this._arrange_levelList[castKey][this.m_selectDiffcult].m_condition_finish[nCnt] = statusData.m_condition_finish[nCnt];
                }
                // Uses the merged flag, so a condition finished in an earlier run still counts
                // toward the three stars.
                levelIsWin = levelIsWin && this._arrange_levelList[castKey][this.m_selectDiffcult].m_condition_finish[nCnt];
            }
            //引导-------------------------------------------------------
            if (levelFinishEvent && NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainStar) )
            {
                // The return value is discarded.
                getCurStarNum(this.m_selectChaperIndex, this.m_selectDiffcult < 4?1:2);
                // Trigger is reached only while the guide system still wants the star condition.
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainStar);
            }
            //-------------------------------------------------------

            this._arrange_levelList[castKey][this.m_selectDiffcult].m_getStar = levelIsWin;
            // Unlike the stars, the cleared flag is overwritten, so a result reporting not cleared
            // turns a cleared level back to not cleared.
            this._arrange_levelList[castKey][this.m_selectDiffcult].m_isOpen = statusData.m_isOpen;
            // Unlocking of later levels happens only on a cleared result.
            if (statusData.m_isOpen)
            {
                if (this.m_selectDiffcult == 4)
                {
                    // Clearing a tower level makes the next tower level in table order fightable.
                    // The last one unlocks nothing further.
                    for (int k = 0; k < _sury_levelList.Count; k++)
                    {
                        // The last tower entry is skipped because it has no successor.
                        if (_arrange_levelList[castKey][this.m_selectDiffcult].m_ID == _sury_levelList[k].m_ID && k != _sury_levelList.Count - 1)
                        {
                            int index = _sury_levelList[k + 1].m_chapterId % 100 * keyNum + _sury_levelList[k + 1].m_stage;
                            // The next tower stage must hold difficulty 4, or the lookup throws.
                            _arrange_levelList[index][this.m_selectDiffcult].m_isCanFight = true;
                        }
                    }
                    // Inside this branch the difficulty is 4, so this unlocks difficulty 5 of the
                    // same stage when the stage has it.
                    if (this.m_selectDiffcult < 6) //当前最大6个难度
                    {
                        if (this._arrange_levelList[castKey].ContainsKey(this.m_selectDiffcult + 1))
                        {
                            this._arrange_levelList[castKey][this.m_selectDiffcult + 1].m_isCanFight = true;
                        }
                    }
                }
                else
                {
                    if (this.m_selectDiffcult == 1)
                    {
                        // Difficulty 1 unlocks the next stage, or stage 1 of the next chapter
                        // after the last stage. Clearing difficulty 1 or 2 also unlocks the next
                        // difficulty of the same stage.
                        if (this._arrange_levelList[castKey][this.m_selectDiffcult].m_stage < this._chapterList[this.m_selectChaperIndex - 1].m_mapNum)
                        {
                            // castKey + 1 is the next stage in the same chapter, for example 204
                            // after 203.
                            this._arrange_levelList[castKey+1][m_selectDiffcult].m_isCanFight = true;
                        }
                        else
                        {
                            // After the last stage of the last chapter, nothing further is
                            // unlocked.
                            if (this.m_selectChaperIndex + 1 <= this._chapterList.Count)
                            {
                                // For example, after chapter 2 the next chapter's first stage is
                                // key 301.
                                int index = (this.m_selectChaperIndex + 1) * keyNum + 1;
                                this._arrange_levelList[index][this.m_selectDiffcult].m_isCanFight = true;
                            } 
                        }
                    }
                    // Difficulty 3 and the difficulties above 4 unlock nothing on this path.
                    if (this.m_selectDiffcult < 3)
                    {
                        if (this._arrange_levelList[castKey].ContainsKey(this.m_selectDiffcult + 1))
                        {
                            this._arrange_levelList[castKey][this.m_selectDiffcult + 1].m_isCanFight = true;
                        }
                    }
                }
            }
        }
        else
        {
            // Written to the Unity log directly, not through CDebug.
            UnityEngine.Debug.LogError("UpdateLevelStatus error");
        }
    }
    /// <summary>
    /// 释放
    /// </summary>
    public new void Release()
    {
        // Declared with new, this hides the base Release, so a call through a base-type reference
        // does not reach these clears.
        base.Release();
        _chapterList.Clear();
        _levelList.Clear();
        _arrange_levelList.Clear();
        _id_levelList.Clear();
    }
    public void setSelectedLevel(int chapterIndex, int levelIndex)
    {
        // Stored without checks. Later lookups build chapter * 100 + stage from these and throw if
        // that stage was never grouped.
        m_selectChaperIndex = chapterIndex;
        m_selectLevelIndex = levelIndex;
    }
    public int getSelectedLevel()
    {
        return m_selectLevelIndex;
    }
    public int getSelectedChapter()
    {
        return m_selectChaperIndex;
    }
    public int getSelectedFBType()
    {
        // 1 is the normal mode. addOpenLockAnimaChapterStageByLevelUp treats any other value as
        // the tower.
        return m_curFuBenType;
    }
    public void setSelectedFBType(int type)
    {
        m_curFuBenType = type;
    }
    public int getChapterNum()
    {
        return _chapterList.Count;
    }
    public int getSelectDiffcult()
    {
        return m_selectDiffcult;
    }
    public void setSelectDiffcult(int diff)
    {
        this.m_selectDiffcult = diff;
    }
    public void setRandomSeed(List<int> seed)
    {
        // Keeps the caller's list, not a copy.
        this.m_randSeed = seed;
    }
    public List<int> getRandomSeed()
    {
        return this.m_randSeed;
    }
    /// <summary>
    /// 更新章节奖励情况
    /// </summary>
    /// <param name="chapterIndex"></param>
    /// <param name="diffcult"></param>
    public void updateChapterRewardStatus(int chapterIndex, int diffcult)
    {
        // Reward status 2 marks a collected reward, 1 one that can be collected, 0 neither.
        _chapterList[chapterIndex - 1].m_starCanreward[diffcult - 1] = 2;
    }
    public bool getChapterRewardStatus(int chapterIndex, int index)
    {
        // True only for status 1; a collected reward (2) or an unearned one (0) gives false.
        return _chapterList[chapterIndex - 1].m_starCanreward[index-1] == 1;
    }
    public bool getAllChapterIsHaveReward()
    {
        // Stops at the first slot with status 1 in any chapter.
        for (int nCnt = 0; nCnt < _chapterList.Count;nCnt++)
        {
            foreach(int castData in _chapterList[nCnt].m_starCanreward)
            {
                if (castData == 1)
                    return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Keeps has = base + bought - used. For example, 3 bought and 5 used gives 8; using 2 more
    /// gives used 7 and has 6.
    /// </summary>
    public void subSDRemainTime(int times)
    {
        this.m_shuraUsedTimes += times;
        this.m_shuraHasTimes -= times;
    }
    /// <summary>
    /// 增加修罗塔剩余次数
    /// </summary>
    /// <param name="times"></param>
    public void addSDRemainTime(int times)
    {
        // Buying raises the bought count and the remaining count by the same amount, keeping the
        // relation from saveNetData.
        this.m_shuraBuyTimes += times;
        this.m_shuraHasTimes += times;
    }
    public CFuBenLevel getSDLevelData()
    {
        // Returns the selected level object itself, so writes to it change the shared state.
        return this._arrange_levelList[m_selectChaperIndex * keyNum + m_selectLevelIndex][this.m_selectDiffcult];
    }
    /// <summary>
    /// 通关后，向解锁动物表中添加本可解锁的动物的关卡ID
    /// </summary>
    public void addOpenLockAnimalLevelId()
    {
        // Uses the selected stage. A stage missing from the map returns null here and the next
        // lookup throws.
        Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(this.m_selectChaperIndex, this.m_selectLevelIndex);
        // A pending unlock animation for the next difficulty is queued only while that difficulty
        // is not yet fightable. The check must run before the server unlock shows up.
        if (this.m_selectDiffcult < 3 && levelStageData.ContainsKey(this.m_selectDiffcult + 1) && !CheckLevelCanFightByID(levelStageData[this.m_selectDiffcult + 1].m_ID))
        {
            // Ids are added without a duplicate check, so two wins before the unlock arrives queue
            // the same id twice.
            this.m_openLockLevelIdList.Add(levelStageData[this.m_selectDiffcult + 1].m_ID);
        }
    }
    /// <summary>
    /// List.Remove drops only the first matching entry.
    /// </summary>
    public void removeOpenLockAnimalLevelId(int levelId)
    {
        this.m_openLockLevelIdList.Remove(levelId);
    }
    public List<int> getOpenLockAnimalLevelIdList()
    {
        return this.m_openLockLevelIdList;
    }

    /// <summary>
    /// After a win, queues a stage unlock animation for the stage the win opens, unless that stage
    /// is already fightable.
    /// </summary>
    public void addOpenLockAnimaChapterStage(bool isWin)
    {
        // A lost fight unlocks nothing.
        if (!isWin)
            return;
        CFuBenChapter castChapterData = getChapterDataById(this.m_selectChaperIndex);
        int chapter = 0;
        int stage = 0;
        // Difficulty 1 unlocks the next stage in order, difficulty 4 the next tower entry, and
        // other difficulties queue nothing.
        if (this.m_selectDiffcult == 1)
        {
            // Not the last chapter: the next stage, or stage 1 of the next chapter after the
            // chapter's last stage.
            if (this.m_selectChaperIndex < this._chapterList.Count)
            {
                if (this.m_selectLevelIndex < castChapterData.m_mapNum)//刷新下一个解锁标识
                {
                    chapter = this.m_selectChaperIndex;
                    stage = this.m_selectLevelIndex + 1;
                }
                else
                {
                    chapter = this.m_selectChaperIndex + 1;
                    stage = 1;
                }
            }
            else
            {
                // In the last chapter, winning its last stage leaves chapter and stage at 0, so
                // nothing is queued.
                if (this.m_selectLevelIndex < castChapterData.m_mapNum)
                {
                    chapter = this.m_selectChaperIndex;
                    stage = this.m_selectLevelIndex + 1;
                }
            }
        }
        else if (this.m_selectDiffcult == 4)
        {
            int castKey = m_selectChaperIndex * keyNum + m_selectLevelIndex;
            for (int k = 0; k < _sury_levelList.Count; k++)
            {
                // The last tower entry has no successor and is skipped.
                if (this._arrange_levelList[castKey][this.m_selectDiffcult].m_ID == _sury_levelList[k].m_ID && k != _sury_levelList.Count - 1)
                {
                    int index = _sury_levelList[k + 1].m_chapterId % 100 * keyNum + _sury_levelList[k + 1].m_stage;
                    // Targets only a next tower level that cannot be fought yet.
                    if (!CheckLevelCanFightByID(_arrange_levelList[index][this.m_selectDiffcult].m_ID))
                    {
                        chapter = _sury_levelList[k + 1].m_chapterId % 100;
                        stage = _sury_levelList[k + 1].m_stage;
                    }
                }
            }
        }

        // A chapter or stage of 0 means no target was found.
        if (chapter != 0 && stage != 0)
        {
            Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(chapter, stage);
            // Checks the target at the selected difficulty, so the target stage must hold that
            // difficulty.
            if (!CheckLevelCanFightByID(levelStageData[this.m_selectDiffcult].m_ID))//因为在Debug模式下或防止服务器停滞解锁显示不及时，而若根据List重复添加则默认了该countkey已经画成勾的问题
            {
                // Pending stage animations are encoded as chapter * 1000 + stage. For example,
                // chapter 3 stage 7 is 3007.
                this.m_openLockChapterStageList.Add(1000 * chapter + stage);
            }
        }
    }
    public void addOpenLockAnimaChapterStageByLevelUp()
    {
        CFuBenChapter castChapterData = getChapterDataById(this.m_selectChaperIndex);
        int chapter = 0;
        int stage = 0;
        // Mode 1 scans difficulty 1 of every chapter whose normal level requirement is met; other
        // modes scan difficulty 4 of chapters whose tower requirement is met.
        if (this.m_curFuBenType == 1)
        {
                // The scan goes from the last chapter down and keeps overwriting, so the lowest
                // fightable, uncleared stage of the earliest reachable chapter wins.
                for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--)
                {
                    if (this._chapterList[nCnt].m_limitLevel <= CPlayer.GetSelf().m_level)
                    {
                        for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++)
                        {
                            Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(nCnt + 1, stageIndex);
                            // Picks a difficulty-1 level that is fightable by flag and map level
                            // but not yet cleared.
                            if (levelStageData[1].m_isCanFight && !levelStageData[1].m_isOpen && CheckLevelReachOpenLevel(levelStageData[1].m_ID))
                            {
                                chapter = nCnt + 1;
                                stage = levelStageData[1].m_stage;
                            }
                        }
                    }
                } 
        }
        else
        {
                for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--)
                {
                    if (this._chapterList[nCnt].m_suraLimitLevel <= CPlayer.GetSelf().m_level)
                    {
                        for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++)
                        {
                            // Every stage from 1 to m_mapNum must be grouped, or indexing the null
                            // result throws.
                            Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(nCnt + 1, stageIndex);
                            foreach (var levelData in levelStageData)
                            {
                                // In tower mode the scan keeps the last fightable difficulty-4
                                // stage it visits.
                                if (levelData.Value.m_difficult == 4 && CheckLevelCanFightByID(levelData.Value.m_ID))
                                {
                                    chapter = nCnt + 1;
                                    stage = levelData.Value.m_stage;
                                }
                            }
                        }
                    }
                } 
        }

        // Both 0 means the scan found nothing.
        if (chapter != 0 && stage != 0)
        {
            Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(chapter, stage);
            // The final check uses the difficulty the scan matched: 1 in the normal mode, 4 otherwise.
            if (!CheckLevelCanFightByID(levelStageData[this.m_curFuBenType == 1 ? 1 : 4].m_ID))//因为在Debug模式下或防止服务器停滞解锁显示不及时，而若根据List重复添加则默认了该countkey已经画成勾的问题
            {
                this.m_openLockChapterStageList.Add(1000 * chapter + stage);
            }
        }
    }
    public void removeOpenLockChapterStage(int key)
    {
        // The key must use the same 1000 * chapter + stage form used when queuing.
        this.m_openLockChapterStageList.Remove(key);
    }
    public List<int> getOpenLockAnimalChapterStageList()
    {
        // Returns the live list; the UI reads and removes entries through it.
        return m_openLockChapterStageList;
    }
    /// <summary>
    /// 获取当前挑战的关卡数据
    /// </summary>
    /// <returns></returns>
    public CFuBenLevel getCurrentFightLevelData()
    {
        // Reads the selected stage and difficulty; either one missing makes the lookup throw.
        Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex);
        return levelStageData[m_selectDiffcult];
    }
    /// <summary>
    /// 判断当前选择的关卡是否可以挂机
    /// </summary>
    /// <returns></returns>
    public bool CheckCurrentLevelIsCanAutoFight()
    {
        // The selected level plays no part; only the account level against the semi-automatic
        // combat unlock level is compared.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SemiAutomaticComba)) //玩家等级达到半自动战斗开放等级
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断当前关卡第一次进入是否开启
    /// </summary>
    /// <returns></returns>
    public bool CheckCurrentLevelIsOpen()
    {
        // True once the selected level has been cleared.
        Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex);
        return levelStageData[m_selectDiffcult].m_isOpen;
    }
    /// <summary>
    /// 保存扫荡的数据
    /// </summary>
    /// <param name="sweepData"></param>
    public void saveSaoDangData(List<Sweep> sweepData)
    {
        // Empties the previously stored list object, which anyone still holding it from
        // getSaoDangData also sees.
        this.m_saoDangDataList.Clear();
        // The list reference is replaced with the caller's list, so later changes to sweepData are
        // visible here. Items are added to the pack immediately.
        this.m_saoDangDataList = sweepData;
        //直接入背包
        for (int i = 0; i < sweepData.Count; i++)
        {
            // Each sweep run adds its normal drops to the pack by item id and count.
            for (int j = 0; j < sweepData[i].dropItems.Count; j++) //一般扫荡的奖励
            {
                PackSys.CreateInstance().AddItemById(sweepData[i].dropItems[j].id, sweepData[i].dropItems[j].num);
            }
            // Hidden monster rewards of each run are added the same way.
            for (int k = 0; k < sweepData[i].hideMonsterItem.Count; k++)//扫荡HiddenRewards
            {
                // Items with id 0 are skipped, so rewards that have no item id do not reach the
                // pack.
                for (int l = 0; l < sweepData[i].hideMonsterItem[k].items.Count; l++)
                {
                    //根据是否有物品ID，若有ID则加它
                    if (sweepData[i].hideMonsterItem[k].items[l].id != 0)
                        PackSys.CreateInstance().AddItemById(sweepData[i].hideMonsterItem[k].items[l].id, sweepData[i].hideMonsterItem[k].items[l].num);
                    //比如荣誉点、碎片、无敌五角星
                }
            }
        }
    }

    public List<Sweep> getSaoDangData()
    {
        // Returns the list last given to saveSaoDangData.
        return this.m_saoDangDataList;
    }
    /// <summary>
    /// 设置玩家当前扫荡的次数
    /// </summary>
    /// <param name="times"></param>
    public void setCurSaoDangTimes(int times)
    {
        // Stored as given; no range is checked.
        m_saoDangTimes = times;
    }
    /// <summary>
    /// 获取玩家当前扫荡的次数
    /// </summary>
    /// <returns></returns>
    public int getCurSaoDangTimes()
    {
        return this.m_saoDangTimes;
    }
    /// <summary>
    /// 设置玩家选择的队伍ID
    /// </summary>
    /// <param name="selecTeam"></param>
    public void setSelectTeam(int selecTeam)
    {
        // Stored as given; the team id is not checked.
        this.m_selectTeam = selecTeam;
    }
    /// <summary>
    /// 获取玩家选择的队伍ID
    /// </summary>
    /// <returns></returns>
    public int getSelectTeam()
    {
        return m_selectTeam;
    }
    /// <summary>
    /// 设置玩家当前挑战关卡时的怪物
    /// </summary>
    /// <param name="monsterList"></param>
    public void setMonsterList(Dictionary<int, int> monsterList)
    {
        // Entries are copied, so later changes to the caller's dictionary do not show here.
        m_curLevelMonsterList.Clear();
        foreach (KeyValuePair<int, int> pair in monsterList)
        {
            m_curLevelMonsterList.Add(pair.Key, pair.Value);
        }
    }
    /// <summary>
    /// 获取玩家当前挑战关卡时的怪物
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> getMonsterList()
    {
        // Returns the live dictionary; changes by callers persist until the next setMonsterList.
        return m_curLevelMonsterList;
    }
    /// <summary>
    /// 设置关卡正常情况下可以复活的次数
    /// </summary>
    /// <param name="time"></param>
    public void setSingleLevelReviveTime(int time = 2)
    {
        // Resets the per-level revive allowance, 2 by default.
        this.m_singleLevelReviveTime = time;
    }
    public int getSingleLevelReviveTime()
    {
        return this.m_singleLevelReviveTime;
    }
    /// <summary>
    /// 当复活次数超出限制时，需要消耗剩余复活时间多少次来复活
    /// </summary>
    /// <param name="time"></param>
    public void subSingleLevelReviveTime(int time)
    {
        // No lower bound; the count can go negative.
        this.m_singleLevelReviveTime -= time;
    }

    public void setNeedSaoDangTicketWindow(bool index)
    {
        // Only stored here; whatever reads it decides when the sweep ticket window shows.
        m_needSaodangTicketWindow = index;
    }
    public bool getNeedSaoDangTicketWindow()
    {
        return m_needSaodangTicketWindow;
    }
    /// <summary>
    /// 当使用扫荡券购买扫荡次数时，也要相应为当前挑战的关卡数据增加挑战次数（购买过的挑战次数在退出该关卡后会被归零）
    /// </summary>
    public void updateBuyTimeOfSelectedLevel()
    {
        // Adds one bought attempt to the selected level. The next server update replaces
        // m_buySaoTime with the server's value.
        Dictionary<int, CFuBenLevel> levelStageData = getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex);
        levelStageData[this.m_selectDiffcult].m_buySaoTime++;
        
    }
    public string getBossModelOfChapter(int chapterIndex)
    {
        CFuBenChapter castTempData = getChapterDataById(chapterIndex);
        // Uses the chapter's last stage, m_mapNum.
        Dictionary<int, CFuBenLevel> castTempLevel = getLevelDataByStage(chapterIndex, castTempData.m_mapNum);
        // The boss icon comes from the difficulty-1 level of that last stage.
        return castTempLevel[1].m_bossIcon;
    }
    /// <summary>
    /// 检测章节是否全关通过了
    /// </summary>
    /// <param name="chapterIndex"></param>
    /// <param name="difficultyLv"></param>
    /// <returns></returns>
    public bool CheckChapterLvHasThrough(int chapterIndex, int difficultyLv)
    {
        CFuBenChapter castTempData = getChapterDataById(chapterIndex);
        // Stages lacking this difficulty are skipped, so a chapter with no level of that
        // difficulty counts as fully cleared.
        for (int nCnt = 1; nCnt <= castTempData.m_mapNum; nCnt++)
        {
            Dictionary<int, CFuBenLevel> castTempLevel = getLevelDataByStage(chapterIndex, nCnt);
            if (castTempLevel.ContainsKey(difficultyLv))
            {
                if (!castTempLevel[difficultyLv].m_isOpen)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 寻找自定义的最大的章节
    /// </summary>
    /// <returns></returns>
    public int findMaxChapterIndexOfCustom()
    {
        // Returns the highest chapter whose normal level requirement is met and which has a
        // fightable level of difficulty below 4.
        for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--) //倒序寻找最大的章节索引，找到等级小于等于玩家等级的章节
        {
            if (this._chapterList[nCnt].m_limitLevel <= CPlayer.GetSelf().m_level)
            {
                for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++) //在等级小于玩家等级的章节的关卡中，寻找能挑战的关卡
                {
                    Dictionary<int, CFuBenLevel> levelData = getLevelDataByStage(nCnt + 1, stageIndex);
                    foreach (var item in levelData)
                    {
                        if (item.Value.m_difficult < 4 && CheckLevelCanFightByID(item.Value.m_ID))//关卡可以挑战
                        {
                            return nCnt + 1;
                        }
                    }
                }
            }
        }

        // Chapter 1 is the fallback when nothing qualifies.
        return 1;
    }
    /// <summary>
    /// 寻找一个可挑战但未通关且推荐战力最低的关卡
    /// </summary>
    /// <returns></returns>
    public int findNewOpenAndLowLevelIndexOfCustom()
    {
        // 0 is returned when no level qualifies.
        int levelId = 0;
        // The starting value is a ceiling. A level whose CP is above it is never chosen. Because
        // the test is <=, a tie goes to the level visited later.
        int lowCpInChapter = 100000000;
        // All reachable chapters are scanned; the lowest recommended power wins.
        for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--) //倒序寻找最大的章节索引
        {
            if (this._chapterList[nCnt].m_limitLevel <= CPlayer.GetSelf().m_level)
            {
                for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++) //从该章节的最小关卡寻找第一个不通关的关卡
                {
                    Dictionary<int, CFuBenLevel> levelData = getLevelDataByStage(nCnt + 1, stageIndex);
                    foreach (var item in levelData)
                    {
                        // Candidates must be difficulty below 4, fightable by flag and map level,
                        // and not yet cleared.
                        if (item.Value.m_difficult < 4 && item.Value.m_isCanFight && !item.Value.m_isOpen && CheckLevelReachOpenLevel(item.Value.m_ID) && item.Value.m_CP <= lowCpInChapter)//普通难度的挑战完的，且关卡等级也达到数值的，且CP更小的关卡
                        {
                            lowCpInChapter = item.Value.m_CP;
                            levelId = item.Value.m_ID;
                        }
                    }
                }
            }
        }

        // The id of the uncleared, fightable level with the lowest recommended power across all
        // reachable chapters.
        return levelId;
    }
    public int findMaxChapterIndexOfSura()
    {
        // Same search as findMaxChapterIndexOfCustom, but it uses the chapter's tower level and
        // difficulty 4.
        for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--) //倒序寻找最大的章节索引，找到等级小于等于玩家等级的章节
        {
            if (this._chapterList[nCnt].m_suraLimitLevel <= CPlayer.GetSelf().m_level)
            {
                for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++) //在等级小于玩家等级的章节的关卡中，寻找能挑战的关卡
                {
                    Dictionary<int, CFuBenLevel> levelData = getLevelDataByStage(nCnt + 1, stageIndex);
                    foreach (var item in levelData)
                    {
                        if (item.Value.m_difficult == 4 && CheckLevelCanFightByID(item.Value.m_ID))//关卡可以挑战
                        {
                            return nCnt + 1;
                        }
                    }
                }
            }
        }

        // 0 means no tower chapter is reachable, unlike the normal search, which falls back to
        // chapter 1.
        return 0;
    }
    public void saveCurrentFightChapterAndDiffcult(int chapterIndex, int diffcult)
    {
        // Records where the player fought, so the chapter screen can return there after the fight.
        m_curFightChapter = chapterIndex;
        m_curFightDiffcult = diffcult;
        // Stays true until disableIsBackFromFightSceneFlag or ResetFuBenPara clears it.
        m_isBackFromFightScene = true;
    }
    public int getCurrentFightChapter()
    {
        return m_curFightChapter;
    }
    public int getCurrentFightdiffcult()
    {
        return m_curFightDiffcult;
    }
    public void disableIsBackFromFightSceneFlag()
    {
        m_isBackFromFightScene = false;
    }
    public bool getIsBackFromFightSceneFlag()
    {
        return m_isBackFromFightScene;
    }
    public void savePlayerLevelBeforeFight()
    {
        // Level and upgrade experience come from CPlayer, current experience from CAccMgr.
        m_playerLevelBeforeFight = CPlayer.GetSelf().m_level;
        m_playerLevelUpExpBefore = CPlayer.GetSelf().m_upgradeExp;
        m_playerLevelExpBefore = GameRoot.GetGameSystem<CAccMgr>().Exp;
    }
    public int  getPlayerLevelBeforeFight()
    {
        return m_playerLevelBeforeFight;
    }
    public int getPlayerUpdateExpBeforeFight()
    {
        return m_playerLevelUpExpBefore;
    }
    public int getPlayerExpBeforeFight()
    {
        return m_playerLevelExpBefore;
    }
    /// <summary>
    /// 添加过关斩将的通关记录，关卡通关时使用
    /// </summary>
    /// <param name="door"></param>
    public void addNPCPassDoor(CNPCPassDoor door)
    {
        // Records are appended without a duplicate check; clearNPCPassDoorList empties them.
        m_NPCPassDoorList.Add(door);
    }
    public List<CNPCPassDoor> getNPCPassDoor()
    {
        return m_NPCPassDoorList;
    }
    public void clearNPCPassDoorList()
    {
        m_NPCPassDoorList.Clear();
    }
    /// <summary>
    /// 判断是否有新章节时选中的自定义章节可以挑战打
    /// </summary>
    /// <returns></returns>
    public bool GetHasNewLevel()
    {
        // Chapters are chosen by the normal level requirement, but every difficulty in them is
        // tested, tower levels included.
        for (int nCnt = this._chapterList.Count - 1; nCnt >= 0; nCnt--) //倒序寻找最大的章节索引，找到等级小于等于玩家等级的章节
        {
            if (this._chapterList[nCnt].m_limitLevel <= CPlayer.GetSelf().m_level)
            {
                for (int stageIndex = 1; stageIndex <= this._chapterList[nCnt].m_mapNum; stageIndex++) //在等级小于玩家等级的章节的关卡中，寻找能挑战的关卡
                {
                    Dictionary<int, CFuBenLevel> levelData = getLevelDataByStage(nCnt + 1, stageIndex);
                    foreach (var item in levelData)
                    {
                        // A level counts as new when it can be fought but has not been cleared.
                        if (!item.Value.m_isOpen && CheckLevelCanFightByID(item.Value.m_ID))//关卡可以挑战，但玩家还没挑战过
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    public int GetShuraBuyTime()
    {
        return this.m_shuraBuyTimes;
    }
    public void SetShuraBuyTime(int times)
    {
        // Sets the bought count only; m_shuraHasTimes is not recomputed.
        this.m_shuraBuyTimes = times;
    }

    public int GetShuraUsedTime()
    {
        return this.m_shuraUsedTimes;
    }
    public void SetShuraUsedTime(int times)
    {
        // Sets the used count only; m_shuraHasTimes is not recomputed.
        this.m_shuraUsedTimes = times;
    }

    public int GetShuraHasTime()
    {
        // The value derived in saveNetData or adjusted by the add and sub calls.
        return this.m_shuraHasTimes;
    }

    //----------------------------------让体力产生联动-------------------------------
    /**@brief 保存引导到的物品的ID和目标数量(暂时为10000)以实现体力的联动*/
    public void saveWantItemID(int itemID)
    {
        // Stored as given; restWantItemID sets it back to 0.
        this.m_wantItemID = itemID;
    }
    /**@brief 获取引导的物品ID*/
    public int getWantItemID()
    {
        return this.m_wantItemID;
    }
    /**@brief 消耗后，重置物品ID*/
    public void restWantItemID()
    {
        // Clears the item id and its target count together.
        this.m_wantItemID = 0;
        this.m_wantItemTargetNum = 0;
    }
    /**@brief 获取引导到的物品目标数量*/
    public int getWantItemNum()
    {
        return this.m_wantItemTargetNum;
    }

    /**@brief 保存引导到的物品目标数量 (暂时为10000)*/
    public void saveWantItemNum(int itemNum)
    {
        // Stored as given; restWantItemID sets it back to 0.
        this.m_wantItemTargetNum = itemNum;
    }
    //-------------------------------选择的战斗方式-------------------------
    /**@brief 保存玩家在副本选择的战斗方式*/
    public void saveFuBenFightMethod(AutoAttackSys.AutoAttackType type)
    {
        // Remembered across fights until ResetFuBenPara puts it back to AAT_None.
        m_FuBenLastAttackType = type;
    }
    /**@break 读取保存的战斗方式*/
    public AutoAttackSys.AutoAttackType getSaveFuBenFightMethod()
    {
        return m_FuBenLastAttackType;
    }
    //-------------------------获取等级----------------------
    public bool CheckLevelReachOpenLevel(int levelID)
    {
        CFuBenLevel castLevelData = getLevelDataById(levelID);
        // The level is looked up again through the stage table, so the level must exist in both
        // maps. A null from getLevelDataById throws here.
        Dictionary<int, CFuBenLevel> castStageData = getLevelDataByStage(castLevelData.m_chapterId % 100, castLevelData.m_stage);
        // Reads the map level from the grouped entry at this level's difficulty; with consistent
        // tables it is the same object as castLevelData.
        int castNeedLevel = castStageData[castLevelData.m_difficult].m_mapLevel;
        // For example, a map level of 20 passes for an account at level 20 or higher.
        if (GameRoot.GetGameSystem<CAccMgr>().Level >= castNeedLevel)
        {
            return true;
        }
        return false;
    }
    public bool CheckLevelCanFightByID(int levelID)
    {
        // Unlike checkLevelCanFightByLevelId, this skips the chapter level gate and does not guard
        // against an unknown id.
        CFuBenLevel castLevelData = this.getLevelDataById(levelID);
        // Difficulty-5 levels left out of grouping give null here, like in
        // checkLevelCanFightByLevelId.
        CFuBenLevel stageTempData = getLevelDataByStage(castLevelData.m_chapterId % 100, castLevelData.m_stage, castLevelData.m_difficult);
        // Requires both the derived fightable flag and the level's map level.
        if (stageTempData.m_isCanFight && CheckLevelReachOpenLevel(levelID))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /**@brief 设置是否在扫荡中*/
    public void SetSaoDangFlag(bool bSaoDang)
    {
        // ResetFuBenPara also puts this back to false.
        this.m_inSaoDang = bSaoDang;
    }
    /**@brief 检测是否正在扫荡*/
    public bool CheckInSaoDang()
    {
        // Returns the flag last set by SetSaoDangFlag, or false after ResetFuBenPara.
        return this.m_inSaoDang;
    }
}
