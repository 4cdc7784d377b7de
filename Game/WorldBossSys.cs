/*
 * Runs the client side of a timed world boss activity. It tracks the activity schedule, whether
 * the player is alive or waiting to revive, the rankings, the boss HP and the boss's current
 * defence phase, and it drives scene, portal and window changes by raising events. Server data
 * comes in through InitData (full info), through the push handlers that InitRegistNet registers
 * (rank, HP, start and end), and through death and revive replies. The player's own damage is
 * batched in AddSelfDamamge and sent by SendDamage. Timers in TimerSys fire the revive and
 * activity-end transitions, and SysUpdate polls HandleReqSvr so info is requested again once a
 * deadline has passed. InitBossData, InitHeroGB and InitPortal must supply the boss, hero and
 * portal before the fight methods that dereference them run, and ClearThisWarData drops those
 * references again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class WorldBossSys : ISystem
{
    /// <summary>
    /// One ranking row. m_damage is the player's share of boss HP as a fraction, and m_damageStr
    /// shows it as a percentage with two decimals.
    /// </summary>
    public class CWbRank
    {
        public int m_rank;
        public float m_damage;
        public string m_name;
        public string m_damageStr;
        public long m_rid;
        public CWbRank()
        {
        }
        /// <summary>
        /// Example: a damage of 0.12345 gives (int)(1234.5 + 0.5) = 1235, and 1235 / 100f = 12.35,
        /// so m_damageStr is "12.35%". This constructor leaves m_rid unset.
        /// </summary>
        public CWbRank(world_rank rank)
        {
            m_rank = rank.rank;
            m_damage = rank.damage;
            m_name = rank.name;
            m_damageStr = (int)((rank.damage * 10000) + 0.5f) / 100f + "%";
        }

        /// <summary>
        /// The fraction is harm / bossTotalHp with no zero check, so callers must pass a nonzero
        /// total to get a finite value. m_rid is not set here.
        /// </summary>
        public CWbRank(GWarSiegeGRankItem data, int rank, double bossTotalHp)
        {
            m_rank = rank;
            m_damage = (float)(data.harm * 1f / bossTotalHp);
            m_name = data.name;
            m_damageStr = (int)((m_damage * 10000) + 0.5f) / 100f + "%";
        }

        /// <summary>
        /// Same as the siege variant, except that a bossTotalHp of 0 yields a 0 share instead of a
        /// division result. It also keeps the player's rid.
        /// </summary>
        public CWbRank(GuildBossHarmRankItem data, int rank, double bossTotalHp)
        {
            m_rank = rank;
            if (bossTotalHp == 0)
            {
                m_damage = 0f;
            }
            else
            {
                m_damage = (float)(data.harm * 1f / bossTotalHp);
            }
            m_name = data.name;
            m_damageStr = (int)((m_damage * 10000) + 0.5f) / 100f + "%";  
            m_rid = data.rid;
        }
    }

    /// <summary>
    /// Display data for one player, built from a statue_info record. Here it holds the top player
    /// of the last activity that InitData or HandldWorldBossEnd received.
    /// </summary>
    public class CACPlayer
    {
        public long m_id;
        public string m_name;
        public int m_avatarID;
        public int m_weaponID;
        public int m_level;
        public EquipData m_weapon;
        public int m_sex;
        public string m_avatar;
        public int m_vipLevel;
        public string m_guildName;
        public int m_wingAdv;
        public int m_wingLev;
        public bool m_wingHide;
		public int m_clothesHoleLevel = -1;

        // 称号数据
        public int m_titleID = -1;
        public int m_hideTitle;
        
        public int m_useWeaponAvatarID = 0;

		/// <summary>
		/// The weapon is wrapped in a fresh EquipData with the record's weapon avatar applied.
		/// m_sex stays 0 when the avatar ID has no ResAvatarList entry.
		/// </summary>
		public CACPlayer(statue_info data)
		{
			this.m_name = data.name;
			this.m_avatarID = data.avatar;
            this.m_weaponID = data.weapon;
			this.m_level = data.lev;
			this.m_id = data.rid;
            this.m_wingAdv = data.wing_adv;
            this.m_wingLev = data.wing_lev;
            this.m_wingHide = data.wing_hide;
			this.m_clothesHoleLevel = data.avatar_pos;
            this.m_avatar = CClothesSys.getClothesModelName(this.m_avatarID);
			EquipData equipData = new EquipData(this.m_weaponID);
            equipData.m_UseWeaponAvatarID = data.weapon_avatar;
            this.m_weapon = equipData;
			this.m_vipLevel = data.vip;
			this.m_guildName = data.guildname;
            m_titleID = data.title;
            m_hideTitle = data.title_hide;

			if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(this.m_avatarID) != null)
			{
				this.m_sex = ((ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(this.m_avatarID)).sex;
			}
		}
	}

    /// <summary>
    /// ES_Normal means the activity is running and the player can fight. ES_Dead means it is
    /// running and the player is waiting to revive. ES_NotBegin is used both before the start and
    /// after the end.
    /// </summary>
    public enum EnumState
    {
        ES_NotBegin,
        ES_Dead,
        ES_Normal,
        ES_Over,
    }

    /// <summary>
    /// Values are cast directly from the server's hp_skill integers, so 0, 1 and 2 map to these
    /// members in declaration order. Any other integer falls through HandleBossDefBuff without
    /// change.
    /// </summary>
    public enum EnumBossDefState
    {
        ES_None,
        ES_PysicalDef,
        ES_MagicDef,
    }

    /// <summary>
    /// Set in Init so other code can reach the registered system.
    /// </summary>
    public static WorldBossSys Instance;
	private CPortal m_portal;
	private GameObject m_heroGB;
	/// <summary>
	/// Where the hero is returned on revive. Taken from the hero's position in InitHeroGB.
	/// </summary>
	private Vector3 m_resurrectionPos = Vector3.zero;
	/// <summary>
	/// The time at which reviving becomes due, on the same clock as TimerSys.GetCurrentDateTime.
	/// int.MaxValue until known.
	/// </summary>
	private int m_resurrectionTime = int.MaxValue;
    private EnumState m_currentState;
    /// <summary>
    /// Begin and end of the activity on the GetCurrentDateTime clock. The Get*Left methods subtract
    /// the current time from them.
    /// </summary>
    private int m_activityBeginTime;
    private int m_activityEndTime;
    private List<CWbRank> m_rankLs = new List<CWbRank>();

    private CWbRank m_selfRank;
    
    /// <summary>
    /// Server phase table. Entry i is the defence phase after the boss has lost roughly (i + 1) ×
    /// 15% of its HP.
    /// </summary>
    private List<int> m_bossDefStateLs = new List<int>();
    private EnumBossDefState m_currentBossDefState;

    /// <summary>
    /// HP ratio at the last phase change. HandleChangeBossDefState only re-evaluates the phase once
    /// the ratio has dropped at least M_NEED_CHANGE_RATE below this value.
    /// </summary>
    private float m_lastChangeStateHPRate = 1;
    /// <summary>
    /// Damage dealt since the last SendDamage. SendDamage resets it to 0.
    /// </summary>
    private long m_totalDamage;

    private const float M_NEED_CHANGE_RATE = 0.15f;
    
    /// <summary>
    /// Share of the boss's table max HP that the unsent damage must reach before AddSelfDamamge
    /// sends it.
    /// </summary>
    private const float m_syncDamageRate = 0.001f;

    private CMonster m_bossCmonster;

    private SCWorldBossEndRsp m_resultData;

    private CACPlayer m_lastFirstPlyaer;

    private SelectiveGlow m_worldBossNPCEffect;

    private int m_worldBossLv = 50;

    /// <summary>
    /// The long.MaxValue defaults on these three fields keep AddSelfDamamge from sending until
    /// ResetBossData or the server sets real values.
    /// </summary>
    private long m_needSyncDamageValue = long.MaxValue;

    private long m_bossCurrentHp = long.MaxValue;

    private long m_bossMaxHp = long.MaxValue;

    private string m_worldBossHpStr = "";

    /// <summary>
    /// Makes sure the push handlers are registered once. Reset does not clear it, so the handlers
    /// survive a reset.
    /// </summary>
    private bool m_hasRegisNet;

    private float m_lastCheckTime;

    private tools.MapData.ReqMapItem m_worldbossReqMapItem;
    /// <summary>
    /// Set by HandldWorldBossEnd so the next ResetBossData first restores the boss through
    /// HandleBossDeath.
    /// </summary>
    private bool m_worldBossEnd = false;

    /// <summary>
    /// Distinct prize table IDs in ascending order. GetPrizeByRank treats each one as the lowest
    /// rank of its band.
    /// </summary>
    private List<int> m_rankIDLs = new List<int>();

    /// <summary>
    /// True while the player is in the waiting area rather than the fight scene. HandleGameOver
    /// picks its return path from this.
    /// </summary>
    private bool m_isInWaitArea = true;

    /// <summary>
    /// Builds the prize band list and subscribes to the hero death, death animation end, level-up
    /// and activity-end events.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
        InitRankIDLs();

        EventSys.Instance.AddHander(EEventType.WorldBossHeroDie, (eventID, p1, p2) =>
        {
            HandleHeroDie();
        });

        EventSys.Instance.AddHander(EEventType.WorldBossHeroDieAnimEnd, (eventID, p1, p2) =>
        {
            HandleBackResurrectionPos();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, (eventId, p1, p2) =>
        {
            HandlePlayerLvUpToCanJoin((int)p1, (int)p2);
        });

        EventSys.Instance.AddHander(EEventType.WorldBossEnd, (eventId, p1, p2) =>
        {
            this.HandleGameOver();
        });
    }

    /// <summary>
    /// Returns schedule, ranking, HP and phase data to their defaults. m_hasRegisNet,
    /// m_worldBossEnd, m_worldbossReqMapItem and m_rankIDLs keep their values.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        ClearThisWarData();
        m_resurrectionPos = Vector3.zero;
        m_currentState = EnumState.ES_NotBegin;
        m_activityBeginTime = 0;
        m_activityEndTime = 0;
        m_resurrectionTime = int.MaxValue;
        m_rankLs.Clear();
        m_selfRank = null;
        m_bossDefStateLs.Clear();

        m_lastChangeStateHPRate = 1;

        m_resultData = null;

        // 关卡等级设置默认50
        this.m_worldBossLv = 50;

        m_lastFirstPlyaer = null;

        m_needSyncDamageValue = long.MaxValue;

        m_bossCurrentHp = long.MaxValue;

        m_bossMaxHp = long.MaxValue;

        m_worldBossHpStr = "";
        
        m_worldBossNPCEffect = null;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // Runs only inside the world boss game state, and at most once per 10 units of m_gameTime,
        // because HandleReqSvr stamps m_lastCheckTime whether or not it sends a request.
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss && GameRoot.m_gameTime - m_lastCheckTime >= 10)
        {
            // 每10秒检测一次有没有逻辑未做
            HandleReqSvr();   
        }
    }

    /// <summary>
    /// Applies a full info reply. Network handlers are registered first, even when data is null.
    /// The method then fixes the schedule and state, schedules revive, end or invite timers, and
    /// replaces ranks, phase table, boss level, HP and the last top player.
    /// </summary>
    public void InitData(SCWorldBossInfoRsp data)
    {
        InitRegistNet();
        if (null == data)
        {
            return;
        }
        
        // start_time is an offset added to the value GetUtcTime returns for hour 0, and end_time
        // is a duration added to the begin time.
        int beginTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0);
        m_activityEndTime = beginTime + data.end_time;

        m_resurrectionTime = data.left_fuhuo;
        // The activity counts as running only when the boss level is nonzero and now is strictly
        // after the begin time and no later than the end time.
        if (data.boss_lv != 0 && TimerSys.Instance.GetCurrentDateTime() > beginTime && TimerSys.Instance.GetCurrentDateTime() <= m_activityEndTime)
        {
            m_activityBeginTime = beginTime;
            // A revive time still in the future means the player died earlier in this activity.
            // The timer at that time revives the player for free only if it is still dead and the
            // time has really passed.
            if (data != null && data.left_fuhuo > TimerSys.Instance.GetCurrentDateTime())
            {
                m_currentState = EnumState.ES_Dead;
                TimerSys.Instance.AddTimerEventByDestTime(() =>
                {
                    if (m_currentState == EnumState.ES_Dead)
                    {
                        // 死亡后第二次进来的复活有效时间
                        if (GetResurrectionLeftTime() <= 0)
                        {
                            SendRevive(false, null);
                            HandleRerussection();
                        }
                    }
                }, m_resurrectionTime);
            }
            else
            {
                m_currentState = EnumState.ES_Normal;
                // At the end time the state drops back to ES_NotBegin, the death effect is hidden,
                // and the begin event is raised with false.
                TimerSys.Instance.AddTimerEventByDestTime(() =>
                {
                    m_currentState = EnumState.ES_NotBegin;
                    
                    EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
                    EventSys.Instance.AddEventNow(EEventType.WorldBossActivityBegin, false, null);
                }, m_activityEndTime);
            }
        }
        else
        {
            m_currentState = EnumState.ES_NotBegin;
            // When not running, a begin time still ahead is kept as is. One already passed moves
            // forward 24 × 3600 seconds to the next day's start.
            if (beginTime >= TimerSys.Instance.GetCurrentDateTime())
            {
                m_activityBeginTime = beginTime;
            }
            else
            {
                // 隔天
                m_activityBeginTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0) + 24 * 3600;
            }
        }

        if (data.my_rank != null && data.my_rank.rank != 0)
        {
            m_selfRank = new CWbRank(data.my_rank);
        }
        else
        {
            m_selfRank = null;
        }

        m_rankLs.Clear();
        for (int i = 0; data.ranks != null && i < data.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(data.ranks[i]));
        }

        // The server list is kept by reference, not copied.
        this.m_bossDefStateLs = data.hp_skill;

        // A boss level of 0 is stored as 1.
        this.m_worldBossLv = data.boss_lv == 0 ? 1 : data.boss_lv;

        m_bossCurrentHp = data.cur_boss_hp;
        // A max HP of 0 is stored as long.MaxValue, so later HP ratios divide by a nonzero value
        // and come out near 0.
        m_bossMaxHp = data.max_hp == 0 ? long.MaxValue : data.max_hp;

        if (data.infos != null && data.infos.rid != 0)
        {
            m_lastFirstPlyaer = new CACPlayer(data.infos);
        }
        else
        {
            m_lastFirstPlyaer = null;
        }
        // If the start is still ahead, the invite prompt is scheduled 60 seconds before it.
        if (TimerSys.Instance.GetCurrentDateTime() < m_activityBeginTime)
        {
            TimerSys.Instance.AddTimerEventByDestTime(() =>
            {
                // 邀请玩家
                ShowWorldBossInviteTip();
            }, m_activityBeginTime - 60);
        }
    }

    /// <summary>
    /// Collects the ID of every ResWorldBossPrize entry once and sorts them ascending so
    /// GetPrizeByRank can scan the bands in order.
    /// </summary>
    private void InitRankIDLs()
    {
        m_rankIDLs.Clear();
        var resDic = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResWorldBossPrizeList>();
        foreach (var kv in resDic)
        {
            var res = (ResWorldBossPrize)kv.Value;

            if (!m_rankIDLs.Contains(res.ID))
            {
                m_rankIDLs.Add(res.ID);
            }
        }

        m_rankIDLs.Sort((x, y) => { return x - y; });
    }

    /// <summary>
    /// Picks the largest band ID not above rank. With IDs [1, 2, 4, 11], rank 7 selects 4. A rank
    /// below every ID keeps the default 1. Returns null when the chosen entry is missing.
    /// </summary>
    public List<ResWorldBossPrizeItem> GetPrizeByRank(int rank)
    {
        int useID = 1;
        for (int i = 0; i < m_rankIDLs.Count; i++)
        {
            if (m_rankIDLs[i] > rank)
            {
                break;
            }

            useID = m_rankIDLs[i];
        }

        ResWorldBossPrize res = (ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(useID);

        if (res != null)
        {
            return res.prize;
        }

        return null;
    }

    public CWbRank GetSelfRank()
    {
        return m_selfRank;
    }

    public List<CWbRank> GetRankLs()
    {
        return m_rankLs;
    }

    public int GetWorldBossLv()
    {
        return this.m_worldBossLv;
    }

    public CMonster GetWorldBossMonster()
    {
        return this.m_bossCmonster;
    }

    /// <summary>
    /// The boss must be stored before ResetBossData dereferences it. The leave event clears
    /// waiting-area data before the fight data is rebuilt.
    /// </summary>
    public void InitBossData(CMonster monster, tools.MapData.ReqMapItem reqMapItem)
    {
        m_bossCmonster = monster;

        // 进入战斗前也先清除等待区数据
        EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);
        ResetBossData();
        HandleReqSvr();
        m_worldbossReqMapItem = reqMapItem;
        m_worldBossEnd = false;
    }

    /// <summary>
    /// Stamps the poll time, then requests fresh info only when CheckNeedReqSvr finds a passed
    /// deadline.
    /// </summary>
    private void HandleReqSvr()
    {
        m_lastCheckTime = GameRoot.m_gameTime;
        if (CheckNeedReqSvr())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, null, (msg) =>
            {
                // After the reply is applied, the portal opens if the player may now fight and
                // closes otherwise.
                InitData(msg.body.worldbossInfoRsp);

                if (m_portal != null)
                {
                    if (m_currentState == EnumState.ES_Normal)
                    {
                        OpenPortal();
                    }
                    else
                    {
                        m_portal.Close();
                    }
                }
            }, null, true, false, new CNetSendOption(timeOut: 8000));
        }
    }

    /// <summary>
    /// 1800 seconds before the begin time, announces the opening level and begin time through
    /// AddEventOpenTime.
    /// </summary>
    public void SendBeginTimeLeft()
    {
        TimerSys.Instance.AddTimerEventByDestTime(() =>
        {
            EventSys.Instance.AddEventNow(EEventType.AddEventOpenTime, OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss), m_activityBeginTime);
        }, m_activityBeginTime - 1800);
    }

    /// <summary>
    /// Seconds until the start during the last 1800 seconds before it, 0 while the activity runs,
    /// and 1000000 otherwise or when the level is below the condition for ID 32. Example: begin
    /// 72000 and now 71000 give 1000.
    /// </summary>
    public int LeftBeginDoubleTime()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(32))
        {
            return 1000000;
        }

        int now = TimerSys.Instance.GetCurrentDateTime();

        if (now >= m_activityBeginTime - 1800 && now <= m_activityBeginTime)
        {
            return m_activityBeginTime - now;
        }
        else if (now > m_activityBeginTime && now <= m_activityEndTime)
        {
            return 0;
            // 活动时间开始到结束
        }
        else
        {
            return 1000000;
        }
    }

    /// <summary>
    /// Puts the boss back at the map item's position and rotation when one is known, reactivates
    /// it, and clears the phase and end flag.
    /// </summary>
    private void HandleBossDeath()
    {
        Transform trform = m_bossCmonster.transform;

        if (m_worldbossReqMapItem != null)
        {
           trform.position = new Vector3(m_worldbossReqMapItem.m_position.x, m_worldbossReqMapItem.m_position.y, m_worldbossReqMapItem.m_position.z);
           trform.localEulerAngles = new Vector3(m_worldbossReqMapItem.m_rotation.x, m_worldbossReqMapItem.m_rotation.y, m_worldbossReqMapItem.m_rotation.z);
        }

        TortaDorUITools.SetActive(trform, true);
        m_currentBossDefState = EnumBossDefState.ES_None;
        m_worldBossEnd = false;
    }

    /// <summary>
    /// Rebuilds the boss's MonsterData for m_worldBossLv, then overlays the server HP and picks the
    /// phase that matches the current HP ratio.
    /// </summary>
    private void ResetBossData()
    {
        if (m_worldBossEnd)
        {
            HandleBossDeath();
        }
        int oldID = m_bossCmonster.m_monsterData.m_ID;
        // 会有不同血量的级别
        m_bossCmonster.m_monsterData = new MonsterData(oldID, m_worldBossLv);
        m_bossCmonster.m_creatureData = m_bossCmonster.m_monsterData;

        // The sync threshold comes from the level table's max HP and is computed before
        // m_bossMaxHp overwrites it. Example: a table max HP of 10,000,000 gives 10,000.
        m_needSyncDamageValue = (long)((double)m_bossCmonster.m_creatureData.m_maxHP.m_totalValue * m_syncDamageRate);
        m_bossCmonster.m_creatureData.m_currentHP = m_bossCurrentHp;
        m_bossCmonster.m_creatureData.m_maxHP.m_totalValue = m_bossMaxHp;

        float hpRate = (float)((double)m_bossCmonster.m_creatureData.m_currentHP * 1 / m_bossCmonster.m_creatureData.m_maxHP.m_totalValue);
        // Below 15% HP the phase is left as it was. Example: a ratio of 0.95 gives (int)(0.333 +
        // 0.5) - 1 = -1, which falls back to ES_None.
        if (hpRate >= M_NEED_CHANGE_RATE)
        {
            int needUseJiechengValue = (int)((1 - hpRate) / M_NEED_CHANGE_RATE + 0.5f) - 1;

            if (needUseJiechengValue >= 0 && needUseJiechengValue < m_bossDefStateLs.Count)
            {
                m_currentBossDefState = (EnumBossDefState)m_bossDefStateLs[needUseJiechengValue];
            }
            else
            {
                m_currentBossDefState = EnumBossDefState.ES_None;
            }
        }
        // The ignore type is applied even when the phase did not change, because the boss object
        // may be new.
        HandleBossDefBuff();
    }

    /// <summary>
    /// Drops the per-fight scene references and unsent damage, and marks the player as back in the
    /// waiting area.
    /// </summary>
    public void ClearThisWarData()
    {
        m_heroGB = null;
        m_portal = null;
        m_totalDamage = 0;
        m_bossCmonster = null;
        m_currentBossDefState = EnumBossDefState.ES_None;
        m_isInWaitArea = true;
    }

    /// <summary>
    /// Stores the portal and opens it at once, switching to battle music, if the activity is
    /// already running.
    /// </summary>
    public void InitPortal(CPortal portal)
    {
        m_portal = portal;
        if (m_currentState == EnumState.ES_Normal)
        {
            OpenPortal();
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
    }

    /// <summary>
    /// The hero's current position becomes the fixed revive point.
    /// </summary>
    public void InitHeroGB(GameObject heroGB)
    {
        m_heroGB = heroGB;
        m_resurrectionPos = heroGB.transform.position;
    }

    public EnumState GetState()
    {
        return m_currentState;
    }

    /// <summary>
    /// Always returns true.
    /// </summary>
    public bool CheckHasReborn()
    {
        return true;
    }

    /// <summary>
    /// Rankings are shown only between activities and only when there is at least one row.
    /// </summary>
    public bool CheckNeedShowRank()
    {
        return m_rankLs.Count > 0 && m_currentState == EnumState.ES_NotBegin;
    }

    public void OpenPortal()
    {
        if (m_portal != null)
        {
            m_portal.Open(EnterGame);
        }
    }
    
    /// <summary>
    /// Portal callback that moves the player from the waiting area into the fight. It closes the
    /// portal, sets up the fight card and pet, hides the waiting and main windows, announces the
    /// scene change and the current phase, and rebuilds the player's buffs.
    /// </summary>
    private void EnterGame()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);

        m_portal.Close();
        
        if (LocalSys.Instance.IsSMT())
        {
            CCardSys.Instance.UpdateWorldBossCurrentFightCard();
        }

        MountSys.Instance.SetPetFollowSysID(MountSys.Instance.GetFollowSysKeyByCardType(CCardSys.CardTeamType.ECTT_WorldBoss));
        
        // 清掉玩家
        EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, null);
        EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null);
        
        EventSys.Instance.AddEventNow(EEventType.WorldBossRestData, null, null);

        CCardSys.Instance.UpdateWorldBossCurrentFightCard();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worldbossWait_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);

		EventSys.Instance.AddEventNow(EEventType.WorldBossEnterWarScene, null, null);
        // The phase is computed from the current boss HP before WorldBossDefStateChange is raised,
        // so listeners see the up-to-date phase.
        HandleChangeBossDefState();
        EventSys.Instance.AddEventNow(EEventType.WorldBossDefStateChange, null, null);
        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_WorldBoss_Ex);
        m_isInWaitArea = false;

        DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Level_WorldBoss, 10601);

        PlayerData player = CPlayer.GetSelf();
        // Buffs are removed first, then the revive count is reset around BuffPlayerInit with false
        // and then true flags.
        CAttributeDataMgr.RemoveBuff(player);
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerResuCountReset, 1, false);
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerResuCountReset, 1, true);
    }

    /// <summary>
    /// This and the next two return seconds left, and a negative value once the time has passed.
    /// </summary>
    public int GetResurrectionLeftTime()
    {
        return m_resurrectionTime - TimerSys.Instance.GetCurrentDateTime();
    }

    public int GetActivityLeftTime()
    {
        return m_activityBeginTime - TimerSys.Instance.GetCurrentDateTime();
    }

    public int GetACEndLeft()
    {
        return m_activityEndTime - TimerSys.Instance.GetCurrentDateTime();
    }

    /// <summary>
    /// A request is needed when the revive time has passed while dead, when the begin time has
    /// passed before the activity starts, or when the end time has passed while it is not marked as
    /// not begun.
    /// </summary>
    private bool CheckNeedReqSvr()
    {
        bool result = false;
        if (GetResurrectionLeftTime() <= 0 && m_currentState == EnumState.ES_Dead)
        {
            result = true;
        }
        else if (GetActivityLeftTime() <= 0 && m_currentState == EnumState.ES_NotBegin)
        {
            result = true;
        }
        else if (GetACEndLeft() <= 0 && m_currentState != EnumState.ES_NotBegin)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// A second death event while already dead is ignored. Otherwise the revive time is set to now
    /// plus the configured delay, a timer revives for free at that time, pending damage is flushed,
    /// and the death is reported.
    /// </summary>
    private void HandleHeroDie()
    {
        if (m_currentState == EnumState.ES_Dead)
        {
            return;
        }
        m_currentState = EnumState.ES_Dead;
        m_resurrectionTime = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_WB_RESURRECTION_TIME);
        // 死亡特效
        EventSys.Instance.AddEventNow(EEventType.ShowPlayerDieFx, null, null);
        TimerSys.Instance.AddTimerEventByDestTime(() =>
        {
            // The timer checks again because a paid revive may already have set the state to
            // ES_Normal.
            if (m_currentState == EnumState.ES_Dead)
            {
                // 死亡后第二次进来的复活有效时间
                if (GetResurrectionLeftTime() <= 0)
                {
                    SendRevive(false, null);
                    HandleRerussection();
                }
            }
        }, m_resurrectionTime);
        SendDamage();

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DEAD, null, null, null, true, false, new CNetSendOption(-1, false, 8000));
    }

    /// <summary>
    /// Needs m_heroGB and m_bossCmonster to be set. It returns the hero to the revive point, idles
    /// the boss and clears its attacks, and re-enters the WorldBoss scene as the waiting area.
    /// </summary>
    private void HandleBackResurrectionPos()
    {
        // 回到复活点说明复活了或者已经过了复活时间2个原因
        m_heroGB.transform.position = m_resurrectionPos;
        m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
        m_bossCmonster.m_fightLogic.ClearAttack(false);
        // 因为怪物跟主角不在一个场景，在切到主城，这里回到主城
        EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
        EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);

        CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null, null);
        SceneManager.Instance.Enter(SceneType.WorldBoss);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 1, "");

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);

        EventSys.Instance.AddEvent(EEventType.PetResetPos);
        m_isInWaitArea = true;
    }

    public int GetResurrectionPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM);
    }

    /// <summary>
    /// The prize table must contain entry 1 here and entry 200001 in GetKillerPrize, because the
    /// result is used without a null check.
    /// </summary>
    public List<ResWorldBossPrizeItem> GetFirstPrize()
    {
        ResWorldBossPrize res = (ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(1);
        return res.prize;
    }

    public List<ResWorldBossPrizeItem> GetKillerPrize()
    {
        ResWorldBossPrize res = (ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(200001);
        return res.prize;
    }

    /// <summary>
    /// Updates the HP text and, once the ratio has fallen at least 0.15 since the last change,
    /// looks up the phase for the new ratio. Buffs and the event fire only when the phase really
    /// changes.
    /// </summary>
    private void HandleChangeBossDefState()
    {
        float hpRate = (float)((double)m_bossCmonster.m_creatureData.m_currentHP * 1 / m_bossCmonster.m_creatureData.m_maxHP.m_totalValue);
        
        // The percentage is truncated here, while GetCurrentHPRate and SyncWorldBossHP round it.
        this.m_worldBossHpStr = (int)(hpRate * 10000) / 100f + "%";
        
        if (m_lastChangeStateHPRate - hpRate >= M_NEED_CHANGE_RATE)
        {
            m_lastChangeStateHPRate = hpRate;
            // As in ResetBossData the index is the rounded step minus one, so the same HP rate
            // picks the same entry of m_bossDefStateLs. Example: HP at 55% gives index 2 in both.
            int needUseJiechengValue = (int)((1 - hpRate) / M_NEED_CHANGE_RATE + 0.5f) - 1;
            if (needUseJiechengValue >= 0 && needUseJiechengValue < m_bossDefStateLs.Count)
            {
                EnumBossDefState jieChengStateEnum = (EnumBossDefState)m_bossDefStateLs[needUseJiechengValue];

                if (jieChengStateEnum != m_currentBossDefState)
                {
                    m_currentBossDefState = jieChengStateEnum;
                    HandleBossDefBuff();
                    EventSys.Instance.AddEventNow(EEventType.WorldBossDefStateChange, null, null);
                }
            }
        }
    }

    public EnumBossDefState GetCurrentBossDefState()
    {
        return m_currentBossDefState;
    }

    public string GetCurrentHPStr()
    {
        return this.m_worldBossHpStr;
    }

    public CACPlayer GetLastFirstPlayer()
    {
        return m_lastFirstPlyaer;
    }

    /// <summary>
    /// Needs the boss to be set. Besides returning the ratio, it refreshes the cached HP text that
    /// GetCurrentHPStr returns.
    /// </summary>
    public float GetCurrentHPRate()
    {
		float hpRate = (float)((double)m_bossCmonster.m_creatureData.m_currentHP * 1 / m_bossCmonster.m_creatureData.m_maxHP.m_totalValue);
		
		this.m_worldBossHpStr = (int)((hpRate * 10000) + 0.5f) / 100f + "%";

		return hpRate;
    }

    /// <summary>
    /// Maps the phase to the boss's defence ignore type. Unknown values leave the current type in
    /// place.
    /// </summary>
    private void HandleBossDefBuff()
    {
        switch (m_currentBossDefState)
        {
            case EnumBossDefState.ES_None:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_None;
                break;
            case EnumBossDefState.ES_PysicalDef:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_Pysical;
                break;
            case EnumBossDefState.ES_MagicDef:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_Magic;
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Builds the title for the last ranking. Before the time GetUtcTime gives for hour 20, it uses
    /// the date one day back. Arab and Russian locales pass a full year/month/day string with an
    /// empty second argument, and others pass month and day separately.
    /// </summary>
    public string GetLastRankTitle()
    {
        // 20 点活动结束，21点后才有结算
        if (TimerSys.Instance.GetUtcTime(true, 20, 0, 0) > TimerSys.Instance.GetCurrentDateTime())
        {
            // 20 点前为前天
            System.DateTime dateTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The epoch is converted to local time first, so adding the current seconds minus one
            // day gives yesterday's local date.
            var t3 = dateTime.AddSeconds(TimerSys.Instance.GetCurrentDateTime() - 24 * 3600);
            if (LocalSys.Instance.IsArab || LocalSys.Instance.IsRussia())
            {
                string dateStr1 = t3.ToString("%yyyy/%M/%d");
                return TextData.GetText(EnumText.WorldBossTip6, dateStr1, "");
            }
            return TextData.GetText(EnumText.WorldBossTip6, t3.Month.ToString(), t3.Day.ToString());
        }

        System.DateTime localTime = TimerSys.Instance.GetCurrentDate();
        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsRussia())
        {
            string dateStr1 = localTime.ToString("%yyyy/%M/%d");
            return TextData.GetText(EnumText.WorldBossTip6, dateStr1, "");
        }
        return TextData.GetText(EnumText.WorldBossTip6, localTime.Month.ToString(), localTime.Day.ToString());
    }

    private void HandlePlayerLvUpToCanJoin(int preLv, int currentLv)
    {
        int canGoLv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss);

        // Only a level-up that crosses the world boss level requirement requests fresh info. Gains
        // above or below it do not.
        if (preLv < canGoLv && currentLv >= canGoLv)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, null, (msg) =>
            {
                InitData(msg.body.worldbossInfoRsp);
            }, null, true, false, new CNetSendOption(timeOut: 8000));
        }
    }

    /// <summary>
    /// From the fight scene, goes back through HandleBackResurrectionPos. From the waiting area, it
    /// only resets the camera, scene and boss state. Then it closes the portal, marks the activity
    /// not begun, and requests new info.
    /// </summary>
    private void HandleGameOver()
    {
        if (!m_isInWaitArea)
        {
            HandleBackResurrectionPos();
        }
        else
        {
            EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
            EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);

            EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, null, null);
            SceneManager.Instance.Enter(SceneType.WorldBoss);

            if (m_bossCmonster != null)
            {
                m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }

            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
            m_isInWaitArea = true;
        }
        
        if (m_portal != null)
        {
            m_portal.Close();
        }

        m_currentState = EnumState.ES_NotBegin;
        SoundManager.instance.PlayBGMusic(EnumSceneType.EST_WorldBoss);
        
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, null, (msg) =>
        {
            InitData(msg.body.worldbossInfoRsp);
        }, null, true, false, new CNetSendOption(timeOut: 8000));
    }

    private void InitRegistNet()
    {
        if (m_hasRegisNet)
        {
            return;
        }
        
        m_hasRegisNet = true;
        // The pushes below are routed to the matching Sync and Handle methods for self rank, top
        // ranks, HP, activity end and activity start.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK, (msg) =>
        {
            // 自己排名同步
            this.SyncRankSelf(msg.body.worldbossrankRsp);
        });
        
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_TOPRANK, (msg) =>
        {
            // 前10名排名同步
            this.SyncToptTenRank(msg.body.worldbosstoprankRsp);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_HPSYN, (msg) =>
        {
            this.SyncWorldBossHP(msg.body.worldbossHpsynRsp);
        });
        
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_END, (msg) =>
        {
            // 音乐等在场景切换的时候再处理
            this.HandldWorldBossEnd(msg.body.worldbossEndRsp);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_START, (msg) =>
        {
            this.HandleACBegin(msg.body.worldbossStartRsp);
        });
    }

    /// <summary>
    /// Replaces the self rank with the pushed one and notifies the rank UI.
    /// </summary>
    private void SyncRankSelf(SCWorldBossRankRsp rankData)
    {
        m_selfRank = new CWbRank(rankData.my_rank);
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateSelfRank, null, null);
    }
    /// <summary>
    /// The pushed list fully replaces the current ranking.
    /// </summary>
    private void SyncToptTenRank(SCWorldBossTopRankRsp rankData)
    {
        m_rankLs.Clear();
        
        for (int i = 0; i < rankData.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(rankData.ranks[i]));
        }

        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
    }

    /// <summary>
    /// Needs the boss to be set. Applies pushed HP only inside the world boss game state, then
    /// refreshes the text and phase and notifies the HP and rank UI.
    /// </summary>
    private void SyncWorldBossHP(SCWorldBossHPsynRsp data)
    {
        // 只有在里面的时候才要生效
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            m_bossCurrentHp = data.left_hp;
            m_bossCmonster.m_creatureData.m_currentHP = data.left_hp;

            float hpRate = (float)((double)m_bossCmonster.m_creatureData.m_currentHP * 1 / m_bossCmonster.m_creatureData.m_maxHP.m_totalValue);

            this.m_worldBossHpStr = (int)((hpRate * 10000) + 0.5f) / 100f + "%";

            HandleChangeBossDefState();
            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateHP, null, null);

            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
        }

    }

    /// <summary>
    /// Start push. Max HP is set equal to the starting current HP, the schedule is rebuilt from
    /// today's base time, and rankings and the phase baseline are cleared. When the player is
    /// already in the world boss state, the boss is rebuilt at once.
    /// </summary>
    private void HandleACBegin(SCWorldBossStartRsp data)
    {
        m_lastChangeStateHPRate = 1;
        
        m_bossDefStateLs = data.hp_skill;

        this.m_worldBossLv = data.boss_lv == 0 ? 1 : data.boss_lv;

        m_bossCurrentHp = data.cur_boss_hp;

        m_bossMaxHp = m_bossCurrentHp;

        m_activityBeginTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0);
        m_activityEndTime = m_activityBeginTime + data.end_time;


        m_selfRank = null;

        m_rankLs.Clear();

        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            ResetBossData();

            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateSelfRank, null, null);
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
        
        // The state becomes ES_Normal before OpenPortal so the portal and listeners see a running
        // activity.
        m_currentState = EnumState.ES_Normal;
        
        OpenPortal();
        
        EventSys.Instance.AddEventNow(EEventType.WorldBossActivityBegin, true, null);
        
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.WorldBoss, true);
    }

    /// <summary>
    /// Sets the revive time to now, so GetResurrectionLeftTime reads 0 or less, and marks the
    /// player alive. The portal reopens and the death effect hides only inside the world boss
    /// state.
    /// </summary>
    private void HandleRerussection()
    {
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            OpenPortal();
            EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
        }

        m_resurrectionTime = TimerSys.Instance.GetCurrentDateTime();
        m_currentState = EnumState.ES_Normal;
    }

    /// <summary>
    /// End push. Stores the result, flags the boss for restore on the next ResetBossData, replaces
    /// the ranking, and shows the victory window with a complete or time-over level state when
    /// inside the fight.
    /// </summary>
    private void HandldWorldBossEnd(SCWorldBossEndRsp data)
    {
        
        m_resultData = data;
        m_worldBossEnd = true;

        m_rankLs.Clear();
        for (int i = 0; i < data.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(data.ranks[i]));
        }
        
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            if (m_resultData.isSuccess)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worldBossVictory_ui_window, true);
        }
        
        // The last top player is kept only on a successful end with a valid rid, and is cleared
        // otherwise.
        if (data.isSuccess)
        {
            if (data.infos != null && data.infos.rid != 0)
            {
                m_lastFirstPlyaer = new CACPlayer(data.infos);
            }
            else
            {
                m_lastFirstPlyaer = null;
            }
        }
        else
        {
            m_lastFirstPlyaer = null;
        }


        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.WorldBoss, false);
       
        m_currentState = EnumState.ES_NotBegin;
        // The next begin time is the value GetUtcTime(false, 20, 0, 0) returns.
        m_activityBeginTime = TimerSys.Instance.GetUtcTime(false, 20, 0, 0);

		if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
		{
			CBuffSys.Instance.ClearBuff();
		}
    }

    /// <summary>
    /// Adds the damage and sends once the total reaches the sync threshold or the boss's remaining
    /// HP. Example: with a threshold of 10,000, hits of 6,000 and 5,000 send 11,000 on the second
    /// hit.
    /// </summary>
    public void AddSelfDamamge(long damage)
    {
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateHP, null, null);

        m_totalDamage += damage;

        if (m_totalDamage >= m_needSyncDamageValue || m_totalDamage >= m_bossCurrentHp)
        {
            SendDamage();
        }
    }

    /// <summary>
    /// Sends the accumulated damage after CAttCheckSys adds its data to the body, then resets the
    /// total at once without waiting for the reply.
    /// </summary>
    private void SendDamage()
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.worldbossdamageReq = new CSWorldBossDamageReq();
        csBody.worldbossdamageReq.damage = m_totalDamage;

        CAttCheckSys.Instance.HandleBattleOver(ref csBody);

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DAMAGE, csBody, msg =>
        {

        }, () =>
        {
                
        }, true, false, new CNetSendOption(timeOut: 8000));
        m_totalDamage = 0;
    }

    /// <summary>
    /// Type 2 is a paid revive and type 1 a free one. Only the paid reply revives locally and then
    /// calls successCB, so successCB must be non-null when isBuy is true.
    /// </summary>
    public void SendRevive(bool isBuy, NetMsgCallBack successCB)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.worldbossFuhuoReq = new CSWorldBossFuhuoReq();
        csBody.worldbossFuhuoReq.type = isBuy ? 2 : 1;
        if (isBuy)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_FUHUO, csBody, (msg) =>
            {
                HandleRerussection();
                successCB.Invoke(msg);
            });
        }
        else
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_FUHUO, csBody, null, null, true, false, new CNetSendOption(-1, false, 8000));
        }
    }

    /// <summary>
    /// Tells the server that the player entered (true) or left (false).
    /// </summary>
    public void HandleSelfEnterWorldBoss(bool enter)
    {
        CSPackageBody csBody = new CSPackageBody();
        csBody.worldbossenterOrLeaveRsp = new CSWorldBossEnterOrLeaveRsp();
        csBody.worldbossenterOrLeaveRsp.enter = enter;
        
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE, csBody, null, null, true, false, new CNetSendOption(-1, false, 8000));
    }

    public SCWorldBossEndRsp GetResult()
    {
        return m_resultData;
    }

    /// <summary>
    /// True when the player meets the level requirement and the activity is running, whether the
    /// player is alive or dead.
    /// </summary>
    public bool CheckIsGoing()
    {
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss) &&
               (m_currentState == EnumState.ES_Normal || m_currentState == EnumState.ES_Dead);
    }

    /// <summary>
    /// Switches to the game state, prepares the fight card and fight info, then reports entry to
    /// the server.
    /// </summary>
    public void GoWorldBossScene()
    {
        // worldBossTest字段没有用
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, "worldBossTest");
        CCardSys.Instance.UpdateWorldBossCurrentFightCard();
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_WorldBoss);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

        HandleSelfEnterWorldBoss(true);
    }

    /// <summary>
    /// Shows the invite window with a 20-second close timer. It only does so when the level
    /// requirement is met, no PvP room or team run is active, the 1v1 invite flag allows it, the
    /// player is in the main city or in JuXianZhuang but not fishing, and the wait window is not
    /// already open.
    /// </summary>
    private void ShowWorldBossInviteTip()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss))
        {
            // 等级没有达到要求
            return;
        }

        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom") ||
            !SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"))
        {
            return;
        }

        if (PveTeamDataMgr.Instance.CheckHasBegin())
        {
            return;
        }
        
        // 大厅小地图也会弹
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState || GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState)
        {
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && SceneManager.Instance.IsFish)
            {
                return;
            }
            
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldbossWait_ui_window))
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Worldboss_Victory_1);
                HandleInviteWindow.contentID = 80046;
                HandleInviteWindow.closeSec = 20;
                HandleInviteWindow.m_SureCallBack = () =>
                {
                    GoWorldBossScene();
                };

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invitefight_ui_window , true);
            }
        }

    }
}
