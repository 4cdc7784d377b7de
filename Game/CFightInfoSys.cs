/*
 * Gathers one level's combat statistics into a CFinishLevelData record and reports them to the
 * server when the fight ends. Record methods such as addKillMonsterID, addHeroHurtedTime or
 * addCardUseNum are called during play; in a Fuben fight most of them also call CheckById, which
 * judges the level's star conditions and raises FuBenRefreshCondition events. At the end, the
 * level-end event or HandleTimeForVictoryNow calls sendFinishFightReq, which picks a request
 * builder by m_gameType and dispatches at most once per fight. Reply callbacks fill
 * m_curFightAccountInfo and m_curFightAccountSuccess, which the showLevelEndWindow coroutine polls
 * before choosing a result window. The class also computes power-suppression ratios and
 * accumulates guild boss damage, and Reset clears the per-fight state between fights.
 */
using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CFightInfoSys : ISystem
{
    /// <summary>
    /// Set by Init from GameRoot's registry, so it is null until Init has run.
    /// </summary>
    public static CFightInfoSys Instance;

    /// <summary>
    /// Name-plate data for enemies on screen; Reset does not touch it, so only RetEnemeyHeadData
    /// empties it.
    /// </summary>
    private List<CEnemyMonsterData> m_enemyHeadDataList = new List<CEnemyMonsterData>();

    /// <summary>
    /// Public and replaced wholesale by resetFinishLevelData, so a reference taken before a reset
    /// keeps pointing at the previous fight's data.
    /// </summary>
    public CFinishLevelData m_finishLevelData = new CFinishLevelData();
    /// <summary>
    /// Holds whatever list setRandomSeed was given, not a copy of it.
    /// </summary>
    private List<int> m_randSeed=new List<int>();
    public List<HideMonster> m_hideMonsterList = new List<HideMonster>();

    /// <summary>
    /// Drives which finish request is sent, whether CheckById runs condition checks and whether
    /// addKillMonsterID skips its legality test.
    /// </summary>
    private FightType m_gameType;
    public string m_tipsMsg;
    /// <summary>
    /// Guards sendFinishFightReq so a fight's result goes out once even if both the level-end event
    /// and HandleTimeForVictoryNow fire.
    /// </summary>
    private bool m_isSendNetReqCurFight;
    /// <summary>
    /// Server reply to the finish request; null means no reply yet, and the result coroutine waits
    /// on it.
    /// </summary>
    private SCPackage m_curFightAccountInfo;
    private bool m_isCanUsePowerSuppress;

    /// <summary>
    /// Starts true and turns false when a request fails or cannot be built; the coroutine stops
    /// waiting as soon as this is false.
    /// </summary>
    private bool m_curFightAccountSuccess = true;

    /// <summary>
    /// Init and resetPowerSupressList cast every integer from 1 up to this value to FightType, so
    /// these are the only keys in m_powerSuppress.
    /// </summary>
    private const int FightTypeNUm = 13;//战斗数量
    /// <summary>
    /// Per fight type, whether setPowerSupressByFightType has been applied in the current fight.
    /// </summary>
    private Dictionary<FightType, bool> m_powerSuppress = new Dictionary<FightType,bool>();
    /// <summary>
    /// Scaling factor from the last suppression calculation; 1 means no scaling.
    /// </summary>
    private float m_powerAddRatio = 1f;
    private float m_powerAttAddRation = 1f;
    /// <summary>
    /// These defaults stay in force only until Init reads the configured bounds.
    /// </summary>
    private float m_powerRatioLow = 0.3f;
    private float m_powerRatioHigh = 3f;

    /// <summary>
    /// Maps a condition type id to the 1-based position of that condition in the current level's
    /// m_levelCondition list; an entry is removed once its outcome is final.
    /// </summary>
    private Dictionary<int, int> conditionId = new Dictionary<int, int>();
    /// <summary>
    /// Maps a trap id to how many activations count as the full set for that trap.
    /// </summary>
    private Dictionary<int, int> trapNumDic = new Dictionary<int, int>();

    /// <summary>
    /// HP condition state last reported by an event, so the HP check only raises events when the
    /// state flips.
    /// </summary>
    public bool player_HPState = true;

    /// <summary>
    /// Per-level statistics that the finish-request builders copy into the outgoing packet.
    /// </summary>
    public class CFinishLevelData
    {
        /// <summary>
        /// Key is the insertion index (0, 1, 2, ...) and value is the monster id, so repeated kills
        /// of one id each get their own entry and order is kept.
        /// </summary>
        public Dictionary<int, int> m_singleLevelKillMonsterIDs = new Dictionary<int, int>();
        public int m_costTime;
        public int m_conStrikeNum;
        public int m_heroHurtedTime;
        public int m_cardUseNum;
        public bool m_usedPeerless;
        public bool m_helpByFriend;
        public bool m_bossIsCollapse;
        /// <summary>
        /// A negative value means no HP has been recorded yet.
        /// </summary>
        public int _m_HpRatioValue = -1;
        public int m_HpRatioValue
        {
            get
            {
                // Before savePlayerHpRatio is first called the report therefore carries 100.
                if (_m_HpRatioValue < 0)
                {
                    return 100;
                }
                return _m_HpRatioValue;
            }
            set
            {
                _m_HpRatioValue = value;
            }
        }
        /// <summary>
        /// Duplicates are kept; CheckIDIsReach only asks whether an id is present.
        /// </summary>
        public List<int> m_hurtTrapIDList = new List<int>();
        public List<NPCInfo> m_npcIDList = new List<NPCInfo>();
        /// <summary>
        /// Kept unique by addUsedWeaponID.
        /// </summary>
        public List<int> m_useWeaponIDList = new List<int>();
        /// <summary>
        /// Duplicates are kept on purpose: the trap conditions count how many times an id appears.
        /// </summary>
        public List<int> m_activedTrapIDList = new List<int>();
    }

    /// <summary>
    /// Display data for an enemy's overhead name plate: the transform to follow, the creature, and
    /// name, guild, VIP and title values.
    /// </summary>
    public class CEnemyMonsterData
    {
        public CEnemyMonsterData()
        {

        }
        public CEnemyMonsterData(Transform nameTrans, Creature cr, string name, string guildName, int vipLevel, int titleID, bool hideTitle)
        {            
            m_nameTrans = nameTrans;
            m_creature = cr;
            m_VIPLevel = vipLevel;
            m_name = name;
            m_guildName = guildName;
            m_titleID = titleID;
            m_hideTitle = hideTitle;
        }
        public Transform m_nameTrans;
        public Creature m_creature;
        public string m_name="";
        public string m_guildName = "";
        public int m_VIPLevel;
        public string m_ownerName = "";
        public int m_petOwnerType; //默认0，1是苏沫
        public int m_titleID;  
        public bool m_hideTitle;    
    }

    public void AddEnemyHeadData(CEnemyMonsterData enemyData)
    {
        m_enemyHeadDataList.Add(enemyData);
    }

    public void RetEnemeyHeadData()
    {
        m_enemyHeadDataList.Clear();
    }

    public List<CEnemyMonsterData> GetEnemeyHeadDataList()
    {
        return m_enemyHeadDataList;
    }

    /// <summary>
    /// Init must run before the other members are used: it publishes Instance, subscribes to the
    /// level-end event and seeds the suppression dictionary.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CFightInfoSys>();
        // Each UI_Msg_LevelEndNetMsgSend event tries to submit the result; the send-once flag
        // makes repeat events harmless.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LevelEndNetMsgSend, (eventId, p1, _2) =>
        {
            //发送战斗结束之后操作
            sendFinishFightReq();
        });

        base.Init();

        // Every key must exist up front because resetPowerSupressList and
        // getPowerSupressByFightType index the dictionary directly.
        for (int i = 1; i <= FightTypeNUm; i++)
        {
            m_powerSuppress.Add((FightType)i, false);
        }

        // These configured bounds clamp both suppression ratios.
        m_powerRatioLow = ConstantsData.GetValue(EnumConstants.EC_PowerSupressLow);
        m_powerRatioHigh = ConstantsData.GetValue(EnumConstants.EC_PowerSupressHigh);
    }

    /// <summary>
    /// Returns all per-fight state to its starting point; account flags go back to "waiting, not
    /// yet sent", so the next fight can submit again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        // The list is the same object passed to setRandomSeed, so this also empties the caller's
        // list.
        m_randSeed.Clear();

        m_gameType = FightType.TYPE_None;
        m_hideMonsterList.Clear();

        m_curFightAccountSuccess = true;
        m_isSendNetReqCurFight = false;
        m_curFightAccountInfo = null;

        resetPowerSupressList();
        m_isCanUsePowerSuppress = false;
        m_powerAddRatio = 1f;
        m_powerAttAddRation = 1f;

        resetFinishLevelData();

    }
    //保证给结果的时候服务器可以根据方式随机到正确的怪
    public void setRandomSeed(List<int> seed)
    {
        // Stores the reference as given; later edits by either side are visible to both.
        m_randSeed = seed;
    }

    public List<int> getRandomSeed()
    {
        return m_randSeed;
    }

    public void resetFinishLevelData()
    {
        // Replacing the whole object clears every counter and list in one step.
        m_finishLevelData = null;
        m_finishLevelData = new CFinishLevelData();
        // The spawn counter belongs to the level as well, so it resets here too.
        m_monsterBornNumInCurLevel = 0;
    }

    public bool addKillMonsterID(int monsterID, bool isForceAdd = false)
    {
        // Kills are accepted when the level allows this monster, when forced, or in Expedition and
        // Tower fights, which skip the check entirely; the legality check is still evaluated
        // first.
        if (checkMonsterLegal(monsterID) || isForceAdd || m_gameType == FightType.TYPE_Activity_Expedition || m_gameType == FightType.TYPE_Tower)
        {
            // Using the current Count as key gives consecutive indices starting at 0, e.g. kills
            // 101, 205, 101 become {0:101, 1:205, 2:101}.
            m_finishLevelData.m_singleLevelKillMonsterIDs.Add(m_finishLevelData.m_singleLevelKillMonsterIDs.Count, monsterID);
            return true;
        }
        else
        {
            return false;
        }
        
    }

    /// <summary>
    /// Stores the latest HP for an escort NPC, updating an existing entry or appending one, so ids
    /// stay unique in the list.
    /// </summary>
    public void addNPCID(int id, int hp)
    {
        if (m_finishLevelData.m_npcIDList.Count == 0)
        {
            NPCInfo info = new NPCInfo();
            info.ID = id;
            info.hp = hp;
            m_finishLevelData.m_npcIDList.Add(info);
        }
        else
        {
            bool found = false;
            // The loop does not stop at a match; because new entries are only added when no match
            // exists, at most one entry is updated.
            for (int i = 0; i < m_finishLevelData.m_npcIDList.Count; i++)
            { 
                if(m_finishLevelData.m_npcIDList[i].ID == id)
                {
                    m_finishLevelData.m_npcIDList[i].hp = hp;
                    found = true;
                }
            }
            if (!found)
            {
                NPCInfo info = new NPCInfo();
                info.ID = id;
                info.hp = hp;
                m_finishLevelData.m_npcIDList.Add(info); 
            }
        }
        // Each HP update re-checks the NPC-HP star condition.
        CheckById(Constants.ACTIVE_CONHP,0);
    }

    public void ResetNPCID()
    { 
        m_finishLevelData.m_npcIDList.Clear();
    }

    public bool IsKilledMonster(int monsterID)
    {
        // Linear scan over kill values; true if this id was killed at least once.
        foreach (int id in m_finishLevelData.m_singleLevelKillMonsterIDs.Values)
        {
            if (id == monsterID)
                return true;
        }
        return false;
    }

    public void savePlayerHpRatio(float hpRatio)
    {
        // The cast truncates, e.g. 57.9 is stored as 57.
        m_finishLevelData.m_HpRatioValue = (int)hpRatio;
        CheckById(Constants.ACTIVE_HP, 0);
    }

    public void updateStrikeNum(int newStrikeNum)
    {
        // Keeps the best combo of the level, e.g. updates of 5, 12, 3 leave 12.
        if (newStrikeNum > m_finishLevelData.m_conStrikeNum)
        {
            m_finishLevelData.m_conStrikeNum = newStrikeNum;
        }
    }

    public void addHeroHurtedTime()
    {
        m_finishLevelData.m_heroHurtedTime += 1;
        // Re-checks the hit-count condition after every hit taken.
        CheckById(Constants.ACTIVE_HIT, 0);
    }

    public void saveCostTime(int costTime)
    {
        m_finishLevelData.m_costTime = costTime;
    }

    public void AddHurtTrapID(int trapId)
    {
        m_finishLevelData.m_hurtTrapIDList.Add(trapId);
        // The trap id is passed so the trap condition can test this specific trap.
        CheckById(Constants.ACTIVE_HURTTRAP, trapId);
    }

    public void addCardUseNum()
    {
        m_finishLevelData.m_cardUseNum+=1;
        CheckById(Constants.ACTIVE_CARD, 0);
    }

    public void setUsePeerless()
    {
        m_finishLevelData.m_usedPeerless = true;
        CheckById(Constants.ACTIVE_PEER, 0);
    }

    public void setHelpByFriend()
    {
        m_finishLevelData.m_helpByFriend = true;
    }

    public bool getHelpByFriend()
    {
        return m_finishLevelData.m_helpByFriend;
    }

    public void setBossIsCollapse()
    {
        m_finishLevelData.m_bossIsCollapse = true;
        CheckById(Constants.ACTIVE_COLLAPSE, 0);
    }

    public void addUsedWeaponID(int weaponID)
    {
        // A weapon is reported once however often it is used.
        if (!m_finishLevelData.m_useWeaponIDList.Contains(weaponID))
        {
            m_finishLevelData.m_useWeaponIDList.Add(weaponID);
        }
    }

    public void addActivedTrapID(int trapID)
    {
        m_finishLevelData.m_activedTrapIDList.Add(trapID);
        // Only these two trap ids run a condition check on activation; every activation is still
        // recorded for the finish request.
        if(trapID == 1002)
        {
            CheckById(Constants.ACTIVE_HURTTRAP, trapID);  
        }
        else if(trapID == 1009)
        {
            CheckById(Constants.ACTIVE_ONEHITKILL, trapID);
        }

    }
    public void setTipsMsg(string msg) 
    {
        m_tipsMsg = msg;
    }

    public void setFightType(FightType type)
    {
        m_gameType = type;
    }

    public void resetFightType()
    {
        m_gameType = FightType.TYPE_None;
        resetPowerSupressList();
    }

    public FightType getFightType()
    {
        return m_gameType;
    }

    /// <summary>
    /// Counts how many kills of this id are already recorded and compares that with the number
    /// CFuBenSys lists for the level; ids missing from that list are rejected.
    /// </summary>
    public bool checkMonsterLegal(int monsterID)
    {

        Dictionary<int, int> reqMonsterList = GameRoot.GetGameSystem<CFuBenSys>().getMonsterList();
        int killMonsterNum = 0;
        Dictionary<int, int> killMonsterList = new Dictionary<int, int>();

        foreach (var entry in m_finishLevelData.m_singleLevelKillMonsterIDs)
        {
            if (entry.Value == monsterID)
            {
                killMonsterNum += 1;                
            }
        }

        if (reqMonsterList.ContainsKey(monsterID))
        {
            if (killMonsterNum <= reqMonsterList[monsterID])
                return true;
            else
                return false;
        }
        else
        {
            return false;
        }
    }

    public void setHideMonsterList(List<HideMonster> hideMonsterList)
    {
        // Copies the elements, so later changes to the argument list are not seen here.
        m_hideMonsterList.Clear();
        for (int i = 0; i < hideMonsterList.Count; i++)
        {
            m_hideMonsterList.Add(hideMonsterList[i]);
        }
    }

    public void HandleTimeForVictoryNow()
    {
        // Both branches compute cost time the same way; only non-guild fights also record escort
        // NPC health.
        if (m_gameType != FightType.TYPE_Guild_FuBen)//副本之外的所有战斗都测用时进行处理
        {
            // Cost time is the level limit minus the remaining time, e.g. a 180 limit with 65 left
            // gives 115.
            saveCostTime(CBaseGameType.m_levelLimitTime - (int)HandlePlayWindow.m_logTime);
            if (GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                int id =((MonsterData)GameTargetManager.CreateInstance().GetNPC().m_creatureData).m_ID;
                // HP is reported as an integer percentage, e.g. 450 of 600 gives 75.
                int hp = (int)(GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_currentHP / GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_maxHP.m_totalValue * 100);
                addNPCID(id, hp);
            }

        }
        else//每次取硬值
        {
            saveCostTime(CBaseGameType.m_levelLimitTime - (int)HandlePlayWindow.m_logTime);          
        }
        
        // Submits right away; the send-once flag stops the later level-end event from sending
        // again.
        sendFinishFightReq();
    }

    public List<HideMonster> getHideMonsterList()
    {
        return m_hideMonsterList;
    }

    public bool isCurFightAccountSuccess()
    {
        return m_curFightAccountSuccess;
    }

    public SCPackage getCurFightAccountInfo()
    {
        return m_curFightAccountInfo;
    }

    public void resetCurFightAccount()
    {
        m_curFightAccountSuccess = true;
        m_curFightAccountInfo = null;
        m_isSendNetReqCurFight = false;
    }

    /// <summary>
    /// Dispatches the finish request for the current fight type; types with no branch send nothing.
    /// </summary>
    private void sendFinishFightReq()
    {
        // A result already sent for this fight is never resent until Reset or resetCurFightAccount
        // clears the flag.
        if (m_isSendNetReqCurFight)
        {
            return;
        }

        if (m_gameType == FightType.TYPE_Fuben)
        {
            sendFuBenFinishFightReq();
        }
        else if (m_gameType == FightType.TYPE_Activity_Protect_Girl)
        {
            sendActivityFinishFightReq();
            //新手引导系统－取消当前正在引导模块   保护少女
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module62,false);
        }
        else if(m_gameType == FightType.TYPE_Activity_Exp || m_gameType == FightType.TYPE_Activity_Money  || m_gameType==FightType.TYPE_Activity_Equip)
        {
            sendActivityFinishFightReq();
        }
        else if(m_gameType ==  FightType.TYPE_Guild_FuBen)
        {
            sendGuildFuBenFinishFightReq();
        }
        else if (m_gameType == FightType.TYPE_Snatch)
        {
            sendSnatchFinishReq();
        }
        else if (m_gameType == FightType.TYPE_YunBiao)
        {
            sendYunBiaoFinishReq();
        }
        // Set even when a builder returned false or no branch matched, so a failed build is not
        // retried.
        m_isSendNetReqCurFight = true;
    }

    private void sendFuBenFinishFightReq()
    {
        CSPackageBody package = null;
        // When building fails the builder has already marked the account as failed, so the
        // coroutine stops waiting.
        if (!setFubenFightFinishData(ref package))
        {
            return;
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, package, onReqFubenFinishSuc,
            () =>
            {
                // A network failure ends the result coroutine's wait by clearing the success flag.
                m_curFightAccountSuccess = false;
            });
    }

    //提交抢夺战斗结果
    private void sendSnatchFinishReq()
    {
        CDebug.Log("抢夺++++++  胜利处理");
        // Complete reports 1; player death, time-out or any other state reports 2.
        int result = 2;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
          GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
            result = 2;
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            result = 1;
        SnatchSys.Instance.SendBattleResult(result, delegate(bool result1, int reason, List<CSItem> list)
        {
            // Only a time-out opens the snatch victory window from this callback.
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_victory_ui_window, RessType.RT_FightWindow, true, 2);
            }

        }, null);
    }

    //提交押镖战斗结果
    private void sendYunBiaoFinishReq()
    {
        CDebug.Log("抢夺++++++  胜利处理");
        // Death or time-out reports 0, complete reports 1, and any other state keeps 2.
        int result = 2;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
          GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
            result = 0;
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            result = 1;
        YunBiaoSys.Instance.SendBattleResult(result, delegate(SCPackage msg)
        {
            m_curFightAccountSuccess = true;//在战场给的时候已保证结果的正确性
            m_curFightAccountInfo = msg;
        }, null);
    }

    /// <summary>
    /// Stores the reply first so the waiting coroutine can proceed, then applies unlock progress,
    /// star results, revive options and the guide trigger.
    /// </summary>
    private void onReqFubenFinishSuc(SCPackage msg)
    {
        m_curFightAccountSuccess = true;//在战场给的时候已保证结果的正确性
        m_curFightAccountInfo = msg;

        GameRoot.GetGameSystem<CFuBenSys>().addOpenLockAnimalLevelId();
        // The argument tells CFuBenSys whether the level was completed.
        GameRoot.GetGameSystem<CFuBenSys>().addOpenLockAnimaChapterStage(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete);

        if (m_gameType == FightType.TYPE_Fuben)//系统副本是服务器一次返回所有数据 替换掉之前自己取的部分数据
        {
            CFuBenSys.CFuBenLevel curFightFuBenLevel = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();

            List<bool> startCondition = new List<bool>();
            // Server star conditions map one-to-one to booleans: status 1 or 2 counts as met,
            // anything else as not met.
            for (int i = 0; i < msg.body.pworldFinishRsp.starCond.Count;i++)
            {
                if (msg.body.pworldFinishRsp.starCond[i].status == 1)
                {
                    startCondition.Add(true);
                }
                else if (msg.body.pworldFinishRsp.starCond[i].status == 2)
                {
                    startCondition.Add(true);
                }
                else
                {
                    startCondition.Add(false);
                }
            }
            // Level progress is only written back when the client finished the level and the
            // server answered with status 0.
            if ((GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) && (msg.body.pworldFinishRsp.status == 0))
            {
                int levelID = msg.body.pworldFinishRsp.mapID;
                bool isOpen = true;
                CFuBenSys.CLevelStatusData levelStatus = new CFuBenSys.CLevelStatusData(levelID, isOpen, startCondition);
                GameRoot.GetGameSystem<CFuBenSys>().UpdateLevelStatus(levelStatus);

                //已完成的副本才计入受保护体力
                if (GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult() == 4 || GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult() == 5 ||GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult() == 6)
                {
                    // Difficulty values 4, 5 and 6 use up one of the remaining attempts for each
                    // such clear.
                    GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(1);
                }
            }
        }

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            // Drops are cleared before the revive or lose window opens.
            GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();//副本内重生之后清除掉落物

            //失败后判断是否可以发起副本复活
            int fuBenRevive= GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
            // A revive count of 1 or 2 opens the level-end window with 0; anything else opens the
            // lose window with -1.
            if (fuBenRevive == 1 || fuBenRevive== 2)//可以复活
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow,true,0);
            }
            else
            {           
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow,true,-1);
            }
 
        }
        //触发新手指引事件(完成副本)
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteLevel))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteLevel, "1", msg.body.pworldFinishRsp.mapID.ToString());
        }
    }

    /// <summary>
    /// Builds the Fuben finish packet from m_finishLevelData; returns false and sends nothing when
    /// the level state is neither a loss nor a completion.
    /// </summary>
    private bool setFubenFightFinishData(ref CSPackageBody package)
    {
        var player = CPlayer.GetSelf();
        CSPackageBody fightFinishReqPack = new CSPackageBody();
         CSPworldFinishReq fightFinishReq = new CSPworldFinishReq();
        //当前关卡ID
         fightFinishReq.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
          fightFinishReq.hp = m_finishLevelData.m_HpRatioValue;
          fightFinishReq.hit = m_finishLevelData.m_heroHurtedTime;
          fightFinishReq.conStrike = m_finishLevelData.m_conStrikeNum;
          fightFinishReq.cardNum = m_finishLevelData.m_cardUseNum;
          // Booleans go out as 2 for true and 1 for false, never 0.
          fightFinishReq.boss = m_finishLevelData.m_bossIsCollapse == true ? 2 : 1;
          fightFinishReq.unique = m_finishLevelData.m_usedPeerless == true ? 2 : 1;
          fightFinishReq.used_time = m_finishLevelData.m_costTime;
        //计算 m_activedTrapIDList runTrap 开启的机关ID列表  开启了的机关

        foreach (var trapID in m_finishLevelData.m_hurtTrapIDList)
        {
            fightFinishReq.trapIDs.Add(trapID);
        }
        foreach (var weaponID in m_finishLevelData.m_useWeaponIDList)
        {
            fightFinishReq.weaponsets.Add(weaponID);
        }
        foreach (var triggeredTrapID in m_finishLevelData.m_activedTrapIDList)//开启了的机关
        {
            fightFinishReq.triggeredTrapIDs.Add(triggeredTrapID);
        }

        CFuBenSys.CFuBenLevel fuBenLevel = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(fightFinishReq.mapID);
        string mapName = fuBenLevel.m_mapName;
        // With IsSmallTw set, the hash is taken over the prefixed file name instead.
        if (Constants.IsSmallTw)
        {
            mapName = "pre_" + mapName;
        }
        fightFinishReq.md5 = TortaDorTools.getFileHash(mapName);

        // NPC HP entries are sent only for Defend and Convoy games.
        if (GameState.GetGameType() == GameType.TYPE_Defend ||GameState.GetGameType()==GameType.TYPE_Convoy)
        {
            foreach (var item in m_finishLevelData.m_npcIDList)
            {
                fightFinishReq.NPCs.Add(item);
            }
        }

        //击杀怪物需要按照怪物字典的顺序进行上报
        List<int> MonsterIDList = GetKillMonsterIDSortedList();
        // Walking the sorted insertion indices sends kills in the order they happened.
        for (int index = 0; index < MonsterIDList.Count; index++)
        {
            fightFinishReq.killMonsterIDs.Add(m_finishLevelData.m_singleLevelKillMonsterIDs[MonsterIDList[index]]);
        }

        // Player death and NPC death both report 0, completion reports 1.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            fightFinishReq.status = 0;
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            fightFinishReq.status = 1;
        }
        else
        {
            //异常情况没有任何战斗状态的设定
            m_curFightAccountSuccess = false;
            // Any other state counts as an error: the success flag drops so the coroutine stops
            // waiting.
            return false;
        }
        fightFinishReqPack.pworldFinishReq = fightFinishReq;
        // The packet is passed by ref, so HandleBattleOver may change or replace it before it is
        // sent.
        CAttCheckSys.Instance.HandleBattleOver(ref fightFinishReqPack);
        package = fightFinishReqPack;
        return true;
    }

    private void sendActivityFinishFightReq()
    {
        CSPackageBody package = null;
        if (!setActivityFightFinishData(ref package))
        {
            return;
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_FINISH, package, onReqActivityFinishSuc,
            () => 
            {
                m_curFightAccountSuccess = false;//在战场给的时候已保证结果的正确性
            });
    }

    private void onReqActivityFinishSuc(SCPackage msg)
    {
        m_curFightAccountSuccess = true;//在战场给的时候已保证结果的正确性
        m_curFightAccountInfo = msg;

        //新手指引－取消当前引导项
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module55,false);
        GameRoot.GetGameSystem<CMoneyActivitySys>().AddCurActivityCD();
        GameRoot.GetGameSystem<CMoneyActivitySys>().updateCurActivityFightTime(-1); 
    }


    /// <summary>
    /// Same shape as the Fuben builder but takes map id and map name from the current money
    /// activity, adds no file-name prefix, and puts a different packet field.
    /// </summary>
    private bool setActivityFightFinishData(ref CSPackageBody package)
    {
        var player = CPlayer.GetSelf();
        CSPackageBody fightFinishReqPack = new CSPackageBody();
        CSActivityFinishReq fightFinishReq = new CSActivityFinishReq();
        //当前关卡ID
        fightFinishReq.mapID = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_ID;
        fightFinishReq.hp = m_finishLevelData.m_HpRatioValue;
        fightFinishReq.hit = m_finishLevelData.m_heroHurtedTime;
        fightFinishReq.conStrike = m_finishLevelData.m_conStrikeNum;
        fightFinishReq.cardNum = m_finishLevelData.m_cardUseNum;
        fightFinishReq.boss = m_finishLevelData.m_bossIsCollapse == true ? 2 : 1;
        fightFinishReq.unique = m_finishLevelData.m_usedPeerless == true ? 2 : 1;
        fightFinishReq.used_time = m_finishLevelData.m_costTime;
        //计算 m_activedTrapIDList runTrap 开启的机关ID列表  开启了的机关
        foreach (var trapID in m_finishLevelData.m_hurtTrapIDList)
        {
            fightFinishReq.trapIDs.Add(trapID);
        }
        foreach (var weaponID in m_finishLevelData.m_useWeaponIDList)
        {
            fightFinishReq.weaponsets.Add(weaponID);
        }
        foreach (var triggeredTrapID in m_finishLevelData.m_activedTrapIDList)//开启了的机关
        {
            fightFinishReq.triggeredTrapIDs.Add(triggeredTrapID);
        }
        if (GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            foreach (var item in m_finishLevelData.m_npcIDList)
            {
                fightFinishReq.NPCs.Add(item);
            }
        }
        fightFinishReq.md5 = TortaDorTools.getFileHash(GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_mapName);

        //击杀怪物需要按照怪物字典的顺序进行上报
        List<int> MonsterIDList = GetKillMonsterIDSortedList();
        for (int index = 0; index < MonsterIDList.Count; index++)
        {
            fightFinishReq.killMonsterIDs.Add(m_finishLevelData.m_singleLevelKillMonsterIDs[MonsterIDList[index]]);
        }

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            fightFinishReq.status = 0;//失败
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            fightFinishReq.status = 1;//胜利
        }
        else
        {
            m_curFightAccountSuccess = false;
            return false; 
        }
        // Added after the status check for every NPC person in the scene, with raw current HP
        // rather than a percentage; in Defend and Convoy games these follow the entries added
        // above.
        foreach (CNpcPeople item in CBaseGameType.m_NpcPeopleList)
        {
            NPCInfo info = new NPCInfo();
            info.ID = (item.m_creatureData as MonsterData).m_ID;
            info.hp = (int)item.m_creatureData.m_currentHP;
            fightFinishReq.NPCs.Add(info);
        }
        fightFinishReqPack.activityFinishReq = fightFinishReq;
        CAttCheckSys.Instance.HandleBattleOver(ref fightFinishReqPack);
        package = fightFinishReqPack;
        return true;
    }

    /// <summary>
    /// Returns the kill dictionary's insertion indices in ascending order, which the builders use
    /// to read monster ids in kill order.
    /// </summary>
    public List<int> GetKillMonsterIDSortedList()
    {
        Dictionary<int, int> MonsterIDSortedDictionary = m_finishLevelData.m_singleLevelKillMonsterIDs;

        List<int> MonsterIDList = new List<int>();
        foreach (int key in MonsterIDSortedDictionary.Keys)
        {
            MonsterIDList.Add(key);
        }

        // Subtraction cannot overflow here because keys are small non-negative indices.
        MonsterIDList.Sort(delegate(int x, int y)
        {
            return x - y;
        });

        return MonsterIDList;
    }

    //提示语和终结动画之后显示战斗结算界面协程
    public void showLevelEndWindow()
    {
        // Starts the coroutine that waits for the server's result and then opens the matching
        // end-of-level window.
        StartCoroutine(ShowLevelEndWinCouroutine());
    }

    IEnumerator ShowLevelEndWinCouroutine()
    {
        // Polls until a reply arrives or a failure clears the success flag.
        while (m_curFightAccountInfo == null && m_curFightAccountSuccess)
        {
            yield return new WaitForSeconds(Time.deltaTime);//等待接收到服务器返回的战斗结算信息
        }
        // Guild Fuben fights always get the guild result window, whatever the level state.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        { 
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_result_ui_window, RessType.RT_FightWindow, true, 0);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow,true,0);
        }
        else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (m_curFightAccountInfo != null)
            {
                if (m_curFightAccountInfo.body != null)
                {
                    // A server status of 0 on either the Fuben or the activity reply opens the
                    // level-end window.
                    if ((m_curFightAccountInfo.body.pworldFinishRsp != null && m_curFightAccountInfo.body.pworldFinishRsp.status == 0) || (m_curFightAccountInfo.body.activityFinishRsp != null && m_curFightAccountInfo.body.activityFinishRsp.status == 0))
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 0);
                    }
                    else if (m_curFightAccountInfo.body.guildEscortGrabFinishRsp != null)
                    {
                        // Escort-grab replies open the same window with their own argument, passed
                        // through unchanged.
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 10086);
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, -1);
                    }
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, -1);
                }
            }
            else
            {
                // Completed level with no reply, meaning the request failed: shows error text and
                // returns to the main city.
                HandleErrorWindow.m_contentStr = TextData.GetText(61211);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
                GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            }
        }
    }

    /// <summary>
    /// Marks suppression as active for this fight type and derives the two ratios from enemy power
    /// CP against own power.
    /// </summary>
    public void setPowerSupressByFightType(FightType type,int CP,int ownPower)
    {
        m_powerSuppress[type] = true;
        ResScoreSuppress scoreData = (ResScoreSuppress)ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level);

        // Within the table's band for the account level, both ratios stay at 1 and no scaling
        // applies.
        float ratio = (float)CP / (float)ownPower;

        if (ratio <= scoreData.firstunpress && ratio >= scoreData.firstpress)
        {
            m_powerAddRatio = 1f;
            m_powerAttAddRation = 1f;
            return;
        }

        // Outside the band the ratio grows with the relative gap, e.g. with a constant of 0.5, CP
        // 1200 and own 1000 give 1 + 0.5 × 200 / 1000 = 1.1, then it is clamped to the configured
        // bounds.
        float temp = 1 + ConstantsData.GetValue(EnumConstants.EC_PowerSupressNum) * (CP - ownPower) / (float)ownPower;
        if (temp < m_powerRatioLow)
        {
            temp= m_powerRatioLow;
        }
        if (temp >m_powerRatioHigh)
        {
            temp= m_powerRatioHigh;
        }

        m_powerAddRatio = temp;
        // Same formula with a separate constant, clamped to the same bounds by the next two lines.
        m_powerAttAddRation = 1 + ((float)ConstantsData.GetValue(EnumConstants.EC_PowerAttRatio) * (CP - ownPower) / (float)ownPower);
        m_powerAttAddRation = Mathf.Min(m_powerAttAddRation, m_powerRatioHigh);
        m_powerAttAddRation = Mathf.Max(m_powerAttAddRation, m_powerRatioLow);
    }

    /// <summary>
    /// Prefixes the power value with one of three tags, chosen by comparing CP with the player's
    /// own total attack power against the level table's thresholds.
    /// </summary>
    public string GetCPStr(int CP)
    {
        ResScoreSuppress scoreData = (ResScoreSuppress)ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level);
        float ratio = (float)CP / (float)CombatValue.GetCurrentTotalAttackCombat();
        if (ratio > scoreData.red)
        {
            return "[ff0e03]" + CP;
        }
        else if (ratio < scoreData.green)
        {
            return "[05d300]" + CP;
        }
        else
        {
            return "[ffe1ad]" + CP;
        }

    }

    public float getPowerAddRatio()
    {
        return m_powerAddRatio;
    }

    public float getPowerAttAddRation()
    {
        return m_powerAttAddRation;
    }

    public bool getPowerSupressByFightType()
    {
        // TYPE_None returns false without a lookup; any other type must be one of the seeded keys
        // or the indexer throws.
        return m_gameType != FightType.TYPE_None? m_powerSuppress[m_gameType] : false;
    }

    /// <summary>
    /// Clears the flags and ratios in place; the keys themselves stay.
    /// </summary>
    public void resetPowerSupressList()
    { 
        m_powerAddRatio = 1f;
        m_powerAttAddRation = 1f;
        for (int i = 1; i <= FightTypeNUm; i++)
        {
            m_powerSuppress[(FightType)i] = false;
        }
    }

    /// <summary>
    /// Spawn counter for the current level, cleared by resetFinishLevelData; each call to
    /// addMonsterBornNum adds one.
    /// </summary>
    private int m_monsterBornNumInCurLevel = 0;
    public void addMonsterBornNum(int num)
    {
        m_monsterBornNumInCurLevel += 1;
    }

    public int getMonsterBornNum()
    {
        return m_monsterBornNumInCurLevel;
    }

    public bool isTheLastMonster()
    {
        // True once spawns reach or pass the level's total monster count.
        return m_monsterBornNumInCurLevel >= GameState.m_curMonsterTotalNum;
    }

    //long类型公会副本累加伤害值  int*3相加可能会导致int越界 引发错误
    private long m_bossHPSubValueByDamage;
    /// <summary>
    /// Accumulated damage is what the guild finish request reports as boss_hp.
    /// </summary>
    public void AddDamageToBossHP(long subHP)
    {
        m_bossHPSubValueByDamage += subHP;
    }

    public void SetDamageToBossHP(long subHP)
    {
        m_bossHPSubValueByDamage = subHP;
    }

    /// <summary>
    /// Must be called between guild fights; Reset leaves the damage total alone.
    /// </summary>
    public void ReSetGuildFuBenFinishPara()
    {
        m_bossHPSubValueByDamage = 0;
    }

    /// <summary>
    /// Sends the guild Fuben result; a network failure clears the success flag so the coroutine
    /// stops waiting.
    /// </summary>
    private void sendGuildFuBenFinishFightReq()
    {
        CSPackageBody package = null;
        if (!setGuildFubenFightFinishData(ref package))
        {
            return;
        }
        
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_FINISH, package, onReqGuildFubenFinishSuc,
            ()=>
            {
                m_curFightAccountSuccess = false;//保证结果的正确性
            }
        );
    }

    /// <summary>
    /// Stores the reply, then pushes stage and city progress and one used fight into GuildSys.
    /// </summary>
    private void onReqGuildFubenFinishSuc(SCPackage msg)
    {
        m_curFightAccountSuccess = true;//在战场给的时候已保证结果的正确性
        m_curFightAccountInfo = msg;

        if (m_gameType == FightType.TYPE_Guild_FuBen)
        {
            GuildSys.CGuildFuBenLevel level = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
            SCGuildPworldFinishRsp finishRsp = msg.body.guildPworldFinishRsp;
            long BossHP = finishRsp.curr_boss_hp64;
            // Progress values arrive scaled by 100, e.g. 4550 becomes 45.5.
            GameRoot.GetGameSystem<GuildSys>().updateGuildFuBenLevel(level.m_cityIndex, level.m_stage, finishRsp.curr_map_schedule / 100f, BossHP);
            //阶段的主城进度++        
            GameRoot.GetGameSystem<GuildSys>().UpdateCityStatus(level.m_cityIndex, 1, finishRsp.curr_city_schedule / 100f);

            GameRoot.GetGameSystem<GuildSys>().SubTodayFightTime(1);
            // A death opens the guild result window here; other outcomes are shown by the result
            // coroutine.
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_result_ui_window, RessType.RT_FightWindow, true, 0);
            }
        }
        else
        {
            // A reply that arrives when the fight type is no longer guild Fuben shows an error and
            // returns to the main city.
            HandleErrorWindow.m_contentStr = TextData.GetText(61211);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
            GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
            return;
        }
    }

    //战场快捷设置结算数据
    private bool setGuildFubenFightFinishData(ref CSPackageBody package)
    {
        // Builds the guild packet from map id, accumulated boss damage, map hash, cost time and
        // ordered kills; unlike the other builders it never fails.
        CSPackageBody fightFinishReqPack = new CSPackageBody();
        CSGuildPworldFinishReq ReqBody = new CSGuildPworldFinishReq();

        GuildSys.CGuildFuBenLevel level = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();//不需要setByid
        if (m_bossHPSubValueByDamage < 0)//boss死亡时可能过度扣除血量
        {
            m_bossHPSubValueByDamage = 0;
        }
        ReqBody.mapID = level.m_ID;
        // The damage total is sent, never negative after the clamp above.
        ReqBody.boss_hp = m_bossHPSubValueByDamage;
        ReqBody.type = 1;
        ReqBody.md5 = TortaDorTools.getFileHash(level.m_mapName);        
        ReqBody.used_time = m_finishLevelData.m_costTime;

        //击杀怪物需要按照怪物字典的顺序进行上报
        List<int> MonsterIDList = GetKillMonsterIDSortedList();
        for (int index = 0; index < MonsterIDList.Count; index++)
        {
            ReqBody.killMonsterIDs.Add(m_finishLevelData.m_singleLevelKillMonsterIDs[MonsterIDList[index]]);
        }

        fightFinishReqPack.guildPworldFinishReq = ReqBody;
        CAttCheckSys.Instance.HandleBattleOver(ref fightFinishReqPack);
        package = fightFinishReqPack;
        return true;
    }
    
    /// <summary>
    /// Clears fight type, suppression and level statistics, but leaves account flags, seeds and
    /// condition maps as they are.
    /// </summary>
    public void ResetWhenLeaveGameState()
    {
        resetFightType();
        resetFinishLevelData();
    }

    /// <summary>
    /// Dictionary.Add throws if this condition id is already registered, so clear the map between
    /// levels.
    /// </summary>
    public void AddConditionID(int id, int index)
    {
        conditionId.Add(id, index);
    }

    public void ClearConditionList()
    {
        conditionId.Clear();
    }

    /// <summary>
    /// Condition checks only run in Fuben fights and only for conditions still registered, so a
    /// condition whose outcome is final is skipped.
    /// </summary>
    public void CheckById(int id, int param1 = 0)//每次触发的时候调用
    {
        if (m_gameType == FightType.TYPE_Fuben)
        {
            if (conditionId.ContainsKey(id))
            {
                CheckIDIsReach(id, param1);
            }
        } 
    }

    /// <summary>
    /// Keeps the caller's dictionary itself rather than a copy.
    /// </summary>
    public void SetTrapNumDic(Dictionary<int, int> dic)
    {
        trapNumDic = dic;
    }

    /// <summary>
    /// Compares the level statistics against the threshold stored at the condition's 1-based index,
    /// raises FuBenRefreshCondition with that index and a pass flag, and removes the condition once
    /// its outcome cannot change.
    /// </summary>
    private void CheckIDIsReach(int id, int param1 = 0)//每次预检查
    {
        CFuBenSys.CFuBenLevel curFightFuBenLevel = CFuBenSys.Instance.getCurrentFightLevelData();
        switch (id)
        {
            case Constants.ACTIVE_HP:
                // The HP condition is never removed; with a threshold of 50, HP 40 raises a fail,
                // then 60 raises a pass, and a further 70 raises nothing.
                if (m_finishLevelData.m_HpRatioValue < int.Parse(curFightFuBenLevel.m_levelCondition[conditionId[id] - 1].value))
                {
                    if (player_HPState)
                    {
                        player_HPState = false;
                        EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    }
                }
                else if(!player_HPState)
                {
                    player_HPState = true;
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
                }
                break;
            case Constants.ACTIVE_HIT:
                // Exceeding the allowed hits fails for good, e.g. with a threshold of 3 the fourth
                // hit fails it.
                if (m_finishLevelData.m_heroHurtedTime > int.Parse(curFightFuBenLevel.m_levelCondition[conditionId[id] - 1].value))
                {                  
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_TIME:
                // Play time over the threshold fails the condition and removes it.
                if ((int)HandlePlayWindow.m_playTime > int.Parse(curFightFuBenLevel.m_levelCondition[conditionId[id] - 1].value))
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_HURTTRAP:
                // Getting hurt by the trap fails the condition at once.
                if (m_finishLevelData.m_hurtTrapIDList.Contains(param1) && conditionId.ContainsKey(id))//受伤
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);  
                }
                    // The ContainsKey test is repeated because the branch above may have just
                    // removed the condition.
                    if (m_finishLevelData.m_activedTrapIDList.Contains(param1) && m_finishLevelData.m_hurtTrapIDList.Contains(param1) == false && conditionId.ContainsKey(id))
                    {
                    int trapNum = 0;
                    for(int i=0;i<m_finishLevelData.m_activedTrapIDList.Count;i++)
                    {
                        if (m_finishLevelData.m_activedTrapIDList[i] == param1)
                            trapNum++;
                    }

                    // Passes when this trap's activations reach the expected count in trapNumDic;
                    // a trap id missing from that map makes the indexer throw.
                    if (trapNum == trapNumDic[param1])
                    {
                        EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
                        conditionId.Remove(id);  
                    }                     
                    }
                break;
            case Constants.ACTIVE_CARD:
                // Reaching the card threshold fails, e.g. a threshold of 2 fails on the second
                // card.
                if (m_finishLevelData.m_cardUseNum >= int.Parse(curFightFuBenLevel.m_levelCondition[conditionId[id] - 1].value))
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_PEER:
                // Any use of the special attack fails this condition.
                if (m_finishLevelData.m_usedPeerless)
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_FRIEND:
                if (m_finishLevelData.m_helpByFriend)
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_COLLAPSE:
                if (m_finishLevelData.m_bossIsCollapse)
                {
                    // Unlike the flag checks above, a boss collapse passes its condition.
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
                    conditionId.Remove(id);
                }
                break;
            case Constants.ACTIVE_CONHP:
                // One NPC below the HP threshold is enough to fail the condition.
                for (int i = 0; i < m_finishLevelData.m_npcIDList.Count; i++)
                {
                    if (m_finishLevelData.m_npcIDList[i].hp < int.Parse(curFightFuBenLevel.m_levelCondition[conditionId[id] - 1].value))
                    {
                        EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                        conditionId.Remove(id);
                        // Leaves the loop right after the removal so the removed entry is not
                        // looked up again.
                        break;
                    }
                }
                break;
            case Constants.ACTIVE_ONEHITKILL:
                int activeTrapNum=0;
                for (int i = 0; i < m_finishLevelData.m_activedTrapIDList.Count; i++)
                {
                    if (m_finishLevelData.m_activedTrapIDList[i] == param1)
                        activeTrapNum++;
                }

                // Passes once activations of this trap equal the expected count; the trap id must
                // be present in trapNumDic.
                if (activeTrapNum == trapNumDic[param1])
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
                    conditionId.Remove(id);
                }     
                break;
            default:
                break;
        }
    }
}
