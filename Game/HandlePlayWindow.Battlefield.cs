/*
 * Drives the battlefield side of the play window. It decides how the player leaves each game mode,
 * runs the guild-war start countdown once per second, and runs the scene-buff countdown from frame
 * time. It also fills the convoy/defend NPC panel, places the boss HP bar, tracks the dungeon's
 * three star conditions, and gates skill and joystick input by game state and mode. The fields
 * declared here hold the per-creature HP bars, popups, door flags, hidden-monster timers and skill
 * cover/button names. The countdowns keep their progress in instance fields, so a countdown must
 * be armed before it is ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using zenrelin;
using tortador;

public partial class HandlePlayWindow : WindowRoot
{
    #region 战场管理
    /// <summary>
    /// Start value of the guild-war countdown. The display shows 3, 2, 1 over three calls, and the
    /// fourth call finds 0 and ends the countdown.
    /// </summary>
    private int m_countDownTime = 3;
    /// <summary>
    /// Default of 15 seconds, overwritten from constant data each time the scene-buff timer is
    /// started.
    /// </summary>
    private int m_sceneBuffTriggerTime = 15;

    /// <summary>
    /// Both parameters are ignored, and the leave path is chosen only by the current game type. A
    /// team dungeon only sends a quit request and returns. World boss raises the hero-die event at
    /// once, queues the leave-scene event, switches to the main city state and marks the player as
    /// out of the boss fight. The two guild-war modes send their own leave requests. Any other mode
    /// posts the exit-game UI message.
    /// </summary>
    private static void OnSurversiveInvocation(object p1, object p2)
    {
        switch (GameState.GetGameType())
        {
            case GameType.TYPE_TeamFuBen:
                GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
                return;
            case GameType.TYPE_WorldBoss:
                {
                    EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDie, null);     //复原切换场景流程 2013-12-02 增加处理
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene);
                    GameRoot.Instance.ChangeState(EGameStateType.MainCityState, false);
                    WorldBossSys.Instance.HandleSelfEnterWorldBoss(false);
                    break;
                }
            case GameType.TYPE_GuildWarAttackCity:  //攻城掠地退出
                {
                    EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDie, null);     //复原切换场景流程
                    CGuildWarSys.Instance.SendAttackCityLeaveReq();
                    break;
                }
            case GameType.TYPE_GuildWarBattle:
                {
                    CGuildWarSys.Instance.SendBattleGuildLeaveReq();
                    break;
                }
            default:
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
                break;
        }
    }

    /// <summary>
    /// Only logs that the pause response arrived; it changes no state.
    /// </summary>
    private static void OnPauseFightRsp(SCPackage msg)
    {
        CDebug.Log("sendPauseFightReq Rec Success");
    }

    /// <summary>
    /// 更新每秒执行的逻辑
    /// </summary>
    private void GuildWarBattleUpdatePerSecond()
    {
        // The root is activated on every tick, so the countdown stays visible until the final tick
        // hides it.
        this.SetActive(this.GetTrans("guildwar_battle_win_root"), true);
        Transform tran = this.GetTrans(this.GetTrans("guildwar_battle_win_root"), "txt_time_num");
        // While the count is positive, each tick shows one digit. When it reaches 0, the fight is
        // handed back to normal play.
        if (m_countDownTime > 0)
        {
            // The post-decrement shows the current value and then lowers it, so a stored 3 is
            // shown as 3 and stored as 2.
            this.SetLabel(tran, m_countDownTime--);
            SetTweenActive(tran);
            PlayUISound(EnumCommonSounds.UI_Countdown_1);//数字变化
        }
        else
        {
            // Setting -1 keeps the count at or below zero, so any further tick stays on this
            // branch.
            m_countDownTime = -1;
            this.SetActive(this.GetTrans("guildwar_battle_win_root"), false);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
            RecoveryExtraJoystick();
            // The level time limit is the current fight time minus 10 and minus 3. For example, a
            // fight time of 180 gives a limit of 167.
            setLevelLimitTimePara(CGuildWarSys.Instance.GetCurFightTime() - 10 - 3, 0);

            // The repeating invoke is cancelled by the method's name as a string. Without this
            // call the method would run every second and hide the root again, and renaming the
            // method would leave the cancel without effect.
            CancelInvoke("GuildWarBattleUpdatePerSecond");
        }
    }

    /// <summary>
    /// 设置TweenScale .Tweener控制
    /// </summary>
    /// <param name="trans"></param>
    private void SetTweenActive(Transform trans)
    {
        // Restarts every UITweener on the transform from its beginning and plays it forward, so
        // each new digit replays its scale animation rather than continuing the previous one.
        UITweener[] tweens = trans.GetComponents<UITweener>();
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetToBeginning();
            tweens[i].Play(true);
        }
    }
    /// <summary>
    /// 处理场景出发倒计时
    /// </summary>
    /// <param name="isStart"></param>
    private void HanleSceneBuffTriggerTime(bool isStart)
    {
        // Starting requires the "bufftimer" node under "top_right". If it is missing, nothing is
        // shown and the per-frame countdown is not armed. Stopping only hides the node and leaves
        // the countdown flags unchanged.
        Transform timerTrans = TortaDorUITools.GetTrans(GetTrans("top_right"), "bufftimer");
        if (isStart)
        {
            if (timerTrans != null)
            {
                // The constant is cast to int, so a fractional duration is truncated.
                m_sceneBuffTriggerTime = (int)ConstantsData.GetValue(EnumConstants.EC_CHIBI_SceneBuffTime);
                NGUITools.SetActive(timerTrans.gameObject, isStart);
                Transform labelTrans = TortaDorUITools.GetTrans(timerTrans, "label");
                TortaDorUITools.SetLabel(labelTrans, m_sceneBuffTriggerTime);
                Transform titleTrans = TortaDorUITools.GetTrans(timerTrans, "txt_time_title");
                TortaDorUITools.SetLabel(titleTrans, TextData.GetText(EnumText.ET_Chibi_SceneBuff));

                // These three fields arm UpdateSceneBuffTriggerBuff: the running flag, the
                // remaining whole seconds, and a fresh sub-second accumulator.
                m_isStartBuffTriggerTime = true;
                m_buffTriggerTime = this.m_sceneBuffTriggerTime;
                m_addTriggerTime = 0;
            }
        }
        else
        {
            if (timerTrans != null)
            { NGUITools.SetActive(timerTrans.gameObject, isStart); }
        }
    }

    /// <summary>
    /// 处理场景出发倒计时
    /// </summary>
    private void UpdateSceneBuffTriggerBuff()
    {
        // While paused, frame time is not accumulated, so the countdown resumes from where it
        // stopped.
        if (m_buffTriggerPause)
        { return; }

        if (m_isStartBuffTriggerTime)
        {
            Transform timerTrans = TortaDorUITools.GetTrans(GetTrans("top_right"), "bufftimer");
            // Frame time builds up until it reaches one second. The remainder is then discarded
            // rather than carried over: an accumulator of 1.03 resets to 0, so 0.03 s is lost.
            m_addTriggerTime += Time.deltaTime;
            if (m_addTriggerTime >= 1)
            {
                m_addTriggerTime = 0;
                m_buffTriggerTime--;
                // On reaching zero the timer is hidden and disarmed; otherwise the label shows the
                // new remaining seconds.
                if (m_buffTriggerTime == 0)
                {
                    NGUITools.SetActive(timerTrans.gameObject, false);
                    m_isStartBuffTriggerTime = false;
                }
                else
                {
                    Transform labelTrans = TortaDorUITools.GetTrans(timerTrans, "label");
                    TortaDorUITools.SetLabel(labelTrans, m_buffTriggerTime);
                }
            }
        }
    }

    /// <summary>
    /// NPCHead显示设置
    /// </summary>
    private void InitNPCHead()
    {
        // Applies only to convoy and defend modes, and does nothing in any other mode.
        if (GameState.GetGameType() == GameType.TYPE_Convoy
        || GameState.GetGameType() == GameType.TYPE_Defend)
        {
            // The panel is shown before the NPC checks, so it stays visible even when no NPC or
            // monster data is found below.
            this.SetActive(this.GetTrans("NPC_root"), true);
            Transform root = this.GetTrans("NPC_root");
            Creature stone = GameTargetManager.CreateInstance().GetNPC();
            if (stone == null)
            { return; }

            // A direct cast is used, so creature data of any other type throws instead of yielding
            // null.
            MonsterData md = (MonsterData)stone.m_creatureData;
            if (md == null)
            { return; }

            int newHeadID = md.m_ID;
            // The monster's resource entry is looked up by the monster ID to get the head sprite
            // name.
            ResMonster monData = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(newHeadID);
            this.SetSprite(GetTrans(root, "horse"), monData.head);
            // The total max HP is truncated to a long and given to the HP slider.
            long hp = (long)(md.m_maxHP.m_totalValue);
            this.SetSlider(GetTrans(root, "HPRoot"), hp);
            // Convoy shows the route bar starting at 0 and resets the "light2" marker to the local
            // origin. Defend hides the route bar.
            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                SetActive(GetTrans(root, "WayRoot"), true);
                SetSlider(GetTrans(root, "WayRoot"), 0f);
                GetTrans(root, "light2").localPosition = Vector3.zero;
            }
            else
            {
                this.SetActive(this.GetTrans(root, "WayRoot"), false);
            }
        }
    }

    #endregion //end 战场管理

    #region 初始化
    private Dictionary<string, bool> m_grayedNode = new Dictionary<string, bool>();

    private string m_monsterHPPrefabName = "monsterHP";                                         //怪物血条prefab的名字
    private float deltaCallTime = 0.1f;
    EvalueFloat _m_limitTime = new EvalueFloat(0);

    StringBuilder curString = new StringBuilder();

    private List<CBuff> m_buffList = new List<CBuff>();
    private Dictionary<int, Transform> m_buffIconDic = new Dictionary<int, Transform>();
    /// <summary>
    /// Fixed at five slots.
    /// </summary>
    private GameObject[] buffRootGb = new GameObject[5];

    public List<ConsumeSkillData> m_consumeSkillList = new List<ConsumeSkillData>();

    private bool m_isFirstChange = true;


    public bool m_IsMainWeapon = true;

    private string PlayerMonsterHeadDataPrefab = "label_player";
    private Dictionary<Creature, CFightInfoSys.CEnemyMonsterData> m_PlayerMonsterHeadData = new Dictionary<Creature, CFightInfoSys.CEnemyMonsterData>();

    //以下用于怪物头上面血条
    private Dictionary<Creature, CreatureHP> m_monsterHPList = new Dictionary<Creature, CreatureHP>();

    /// <summary>
    /// Pairs a creature's HP bar transform with the game time it was last attacked.
    /// m_hpParentTransform returns that same transform.
    /// </summary>
    class CreatureHP
    {
        public Transform m_trans;
        public float m_lastAttackedTime;
        public bool m_isEnd;
        public Transform m_hpParentTransform { get { return m_trans; } }
        public CreatureHP(Transform trans, float lastAttackedTime)
        {
            m_trans = trans;
            m_lastAttackedTime = lastAttackedTime;
        }
    }

    /// <summary>
    /// Six boss HP sprite names, in the order listed.
    /// </summary>
    private string[] m_bossHPSpriteNameArray = { "progressbar_fight_boss_1",
    "progressbar_fight_boss_2","progressbar_fight_boss_4","progressbar_fight_boss_5",
    "progressbar_fight_boss_6","progressbar_fight_boss_7"};
    private double m_singelHPValue = 1.0;
    private float m_baseSpeed = 1.0f;
    private float m_speedCoef1 = 0.2f;
    private float m_speedCoef2 = 0.2f;
    private float m_currentSpeed = 1.0f;
    private Vector3 m_bossHPOriginalPos = Vector3.zero;

    /// <summary>
    /// 恢复Boss血条位置
    /// </summary>
    private IEnumerator ResetBossRootPosition()
    {
        // Waits 0.1 s, then disables the TweenPosition before restoring the saved position. If the
        // tween stayed enabled, it could write over the restored position on later frames.
        yield return new WaitForSeconds(0.1f);
        GetTrans("BossRoot").GetComponent<TweenPosition>().enabled = false;
        GetTrans("BossRoot").localPosition = m_bossHPOriginalPos;
    }

    /// <summary>
    /// 初始化Boss血条位置
    /// </summary>
    private IEnumerator InitBossRootPosition()
    {
        // Runs only once per window, guarded by m_hasInitBossRoot. The short wait lets the layout
        // place the anchor points first.
        if (!m_hasInitBossRoot)
        {
            yield return new WaitForSeconds(0.01f);
            Transform leftPoint = GetTrans("leftPoint");
            Transform rightPoint = GetTrans("rightPoint");
            // Each anchor's position is its local position plus its parent's local position, which
            // expresses it one level further up.
            float leftX = leftPoint.localPosition.x + leftPoint.parent.localPosition.x;
            float leftY = leftPoint.localPosition.y + leftPoint.parent.localPosition.y;
            float rightX = rightPoint.localPosition.x + rightPoint.parent.localPosition.x;
            Vector3 pos = GetTrans("BossRoot").localPosition;
            // Centres the bar horizontally between the anchors and aligns it with the left
            // anchor's height. For example, leftX -200 and rightX 300 give x = 50.
            pos.x = (leftX + rightX) / 2f;
            pos.y = leftY;
            m_bossHPOriginalPos = pos;
            GetTrans("BossRoot").localPosition = m_bossHPOriginalPos;
            m_hasInitBossRoot = true;
        }
    }
    #endregion

    #region 拾取物品显示
    private List<DropTipInfo> m_dropTipList = new List<DropTipInfo>();

    #endregion

    #region 拾取物品UI滚动
    /// <summary>
    /// 用于处理物品滚动
    /// </summary>
    private List<PickupPopup> m_pickupPopupList = new List<PickupPopup>();

    private List<PickupPopup> needRemovePickupPPList = new List<PickupPopup>();

    class DropTipInfo
    {
        public string m_name;
        public ResItem m_item;


        public DropTipInfo(string name, ResItem item)
        {
            this.m_name = name;
            this.m_item = item;
        }
    }

    class PickupPopup
    {
        public Transform trans;
        public Vector3 position;
        public float start_time;

        public PickupPopup(Transform root, Vector3 pos, float time)
        {
            this.trans = root;
            // The popup's position is raised by 0.5 on y, so (1, 2, 3) is stored as (1, 2.5, 3).
            this.position = pos + new Vector3(0, 0.5f, 0);
            this.start_time = time;
        }
    }
    #endregion


    #region 门口提示的标记
    /// <summary>
    /// 门口的标记创建管理器
    /// </summary>
    private Dictionary<Creature, Transform> m_doorFlagList = new Dictionary<Creature, Transform>();
    private Dictionary<GameObject, Transform> m_gbFlagList = new Dictionary<GameObject, Transform>();
    
    #endregion

    #region 战斗里的 怪物 的血量
    /// <summary>
    /// 怪物头上的黑血
    /// </summary>
    private Dictionary<DamagePopup, Creature> m_DamagePopupList = new Dictionary<DamagePopup, Creature>();

    private Dictionary<int, Stack<GameObject>> m_MovedPopList = new Dictionary<int, Stack<GameObject>>();

    private string fx_bossbenkuiName = "fx_bossbenkui";//boss吐血效果

    private List<DamagePopup> m_needRemoveDamagePPList = new List<DamagePopup>();
    /// <summary>
    /// These temporary dictionaries have the same key and value types as m_monsterHPList,
    /// m_doorFlagList, m_gbFlagList, m_GuildFuBenGBList and m_PlayerMonsterHeadData.
    /// </summary>
    private Dictionary<Creature, CreatureHP> temp = new Dictionary<Creature, CreatureHP>();
    private Dictionary<Creature, Transform> temp_doorFlag = new Dictionary<Creature, Transform>();
    private Dictionary<GameObject, Transform> temp_GBFlag = new Dictionary<GameObject, Transform>();
    private Dictionary<Creature, Transform> temp_GuildGB = new Dictionary<Creature, Transform>();
    private Dictionary<Creature, CFightInfoSys.CEnemyMonsterData> temp_PlayerMonsterHeadData = new Dictionary<Creature, CFightInfoSys.CEnemyMonsterData>();

    #endregion



    #region 战斗里的角色 头上 气泡

    private Vector2 position_offset = new Vector2(20f, -20f);
    private bool isFrom = true;
    private Dictionary<Creature, GameObject> m_monsterChatDic = new Dictionary<Creature, GameObject>();
    #endregion
    #region 攻击按钮特效
    [System.NonSerialized]
    public static float m_logTime = 0;//闲置时间
    [System.NonSerialized]
    public static float m_playTime = 0;//播放时间
    #endregion



    #region 窗口随机
    private List<string> m_hasOpenedWindowLs = new List<string>();
    #endregion

    #region 冷却random,Switch副手武器，攻击按钮不冷却
    /// <summary>
    /// covers and btns are parallel by index. Index 0 is an empty string, 1 to 9 are the skill
    /// slots with slot 5 being defense, and 10 is the weapon switch.
    /// </summary>
    private static string[] covers = {"","skill1Cover","skill2Cover","skill3Cover","skill4Cover",
    "defenseCover","skill6Cover","skill7Cover","skill8Cover","skill9Cover","changeWeaponCover"};

    private static string[] btns = {"","skill1Btn","skill2Btn","skill3Btn","skill4Btn",
    "defenseBtn","skill6Btn","skill7Btn","skill8Btn","skill9Btn", "changeWeaponBtn"};

    private static float cutdownDeltaTime = 0f;
    #endregion

    #region Gulid Boss Use
    private Dictionary<Creature, Transform> m_GuildFuBenGBList = new Dictionary<Creature, Transform>();//GB can be killed

    //use to filter deltaTime
    private Dictionary<Creature, float> m_GuildFuBenGBProgressList = new Dictionary<Creature, float>();

    #endregion

    #region 隐藏怪物倒计时
    private Dictionary<Creature, CutdownData> m_hidenMonsterCutdownDic = new Dictionary<Creature, CutdownData>();

    /// <summary>
    /// Holds a hidden monster's object and birth time, with the lifetime read from constant data
    /// when created.
    /// </summary>
    class CutdownData
    {
        public GameObject gb;
        public float bornTime;
        private float totalTime;

        public CutdownData(GameObject _gb, float _bornTime)
        {
            this.gb = _gb;
            this.bornTime = _bornTime;
            this.totalTime = ConstantsData.GetValue(EnumConstants.EC_HideMonsterLifeTime);
        }

        public float GetCutdownTime()
        {
            // Remaining seconds are the lifetime minus the elapsed game time. With a lifetime of
            // 30, born at 10 and now at 16, this returns 24.
            return totalTime - (GameRoot.m_gameTime - bornTime);
        }

        public float GetPassPercent()
        {
            // With the same numbers, this returns 1 - 6/30 = 0.8, falling toward 0 as the lifetime
            // runs out.
            return 1f - (GameRoot.m_gameTime - bornTime) / totalTime;
        }
    }
    #endregion

    #region 副本3次战斗条件
    /// <summary>
    /// 副本3次战斗被动等级
    /// </summary>
    private void InitFubenConditionDataDic()
    {
        // Must run before any other condition method, because they index keys 1 to 3 directly. The
        // current level must have at least three conditions; keys 1 to 3 map to condition slots 0
        // to 2.
        fubenConditon.Clear();
        CFuBenSys.CFuBenLevel level = CFuBenSys.Instance.getCurrentFightLevelData();
        for (int i = 1; i <= 3; i++)
        {
            bool isReach = false;
            // The kill condition starts as reached only when no friend helped. The three-hero and
            // no-death conditions start as reached. Any other condition ID starts as not reached.
            if (level.m_levelCondition[i - 1].ID == (int)EFubenConditon.EFC_KillAllOrHalfHP)
            {
                isReach = CFightInfoSys.Instance.getHelpByFriend() ? false : true;
            }
            if (level.m_levelCondition[i - 1].ID == (int)EFubenConditon.EFC_ThreeHeroAllOk)
            {
                isReach = true;
            }
            if (level.m_levelCondition[i - 1].ID == (int)EFubenConditon.EFC_MeetNoDeath)
            {
                isReach = true;
            }

            // Add throws on a duplicate key, which is why the dictionary is cleared first.
            fubenConditon.Add(i, new CFuBenCondition(isReach, level.m_levelCondition[i - 1].information));
        }

        CFightInfoSys.Instance.player_HPState = true;
    }

    class CFuBenCondition
    {
        public string condition;
        public bool reach;

        public CFuBenCondition(bool _reach, string _condition)
        {
            this.reach = _reach;
            this.condition = _condition;
        }
    }

    private Dictionary<int, CFuBenCondition> fubenConditon = new Dictionary<int, CFuBenCondition>();//記錄當前副本的三個條件

    /// <summary>
    /// Redraws all three conditions under stars_selected. A reached condition gets a green NGUI
    /// colour tag and the filled star icon; an unreached one gets a grey tag and the other star
    /// icon.
    /// </summary>
    private void SetConditionToWindow()
    {
        string ico_name = "condition";
        for (int i = 1; i <= 3; i++)
        {
            Transform root = GetTrans(stars_selected, string.Concat(ico_name, i));
            if (fubenConditon[i].reach)
            {
                SetLabel(GetTrans(root, "label"), "[05d300]" + fubenConditon[i].condition);
                LoadIcon(GetTrans(root, "ico"), "ico_fighttask_star");
            }
            else
            {
                SetLabel(GetTrans(root, "label"),"[929292]" + fubenConditon[i].condition);
                LoadIcon(GetTrans(root, "ico"), "ico_fighttask_star2");
            }
        }
    }

    /// <summary>
    /// Showing the stars also switches to the unselected view. Hiding them only hides the result
    /// root and leaves both views as they were.
    /// </summary>
    void SetStarsActive(bool state)
    {
        SetActive(stars_result, state);
        if (state)
        {
            SetSelectsBtnActive(state);
        }
    }

    /// <summary>
    /// The unselected and selected views are always set to opposite states.
    /// </summary>
    void SetSelectsBtnActive(bool state)
    {
        SetActive(stars_unselected, state);
        SetActive(stars_selected, !state);
    }

    /// <summary>
    /// Redraws only when the reached state actually changes. An index outside 1 to 3 throws
    /// KeyNotFoundException.
    /// </summary>
    void FuBenConditionRefresh(int index, bool isReach)
    {
        if (fubenConditon[index].reach != isReach)
        {
            fubenConditon[index].reach = isReach;
            SetConditionToWindow();
        }
    }

    /// <summary>
    /// Marks every three-hero condition of the current level as reached and then always redraws all
    /// three conditions.
    /// </summary>
    void FuBenConditionHPRefresh()
    {
        CFuBenSys.CFuBenLevel level = CFuBenSys.Instance.getCurrentFightLevelData();
        for (int i = 1; i <= 3; i++)
        {
            if (level.m_levelCondition[i - 1].ID == (int)EFubenConditon.EFC_ThreeHeroAllOk)
            {
                fubenConditon[i].reach = true;
            }
        }

        SetConditionToWindow();
    }
    #endregion

    #region 输入检测
    /// <summary>
    /// 判断角色当前能不能使用技能或切换武器
    /// </summary>
    /// <returns></returns>
    private bool CheckCanUseSkill()
    {
        // Outside the in-game state this always returns false. World boss and guild attack-city
        // need their systems in the normal state, and guild war battle needs the Fight sync state.
        // Every other mode is allowed.
        bool isStatusOk = false;

        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            switch (GameState.GetGameType())
            {
                case GameType.TYPE_WorldBoss:
                    if (WorldBossSys.Instance.GetState() == WorldBossSys.EnumState.ES_Normal)
                    {
                        isStatusOk = true;
                    }
                    break;
                case GameType.TYPE_GuildAttackCity:      //攻城掠地
                    if (CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Normal)
                    {
                        isStatusOk = true;
                    }
                    break;
                case GameType.TYPE_GuildWarBattle:
                    if (CGuildWarSys.Instance.GetSyncGameState() == CGuildWarSys.SyncGameState.Fight)
                    {
                        isStatusOk = true;
                    }
                    break;
                default:
                    isStatusOk = true;
                    break;
            }
        }
        else
        {
            isStatusOk = false;
        }
        return isStatusOk;
    }

    /// <summary>
    /// 判断战斗状态下 输入摇杆使用->按键不允许转摇杆
    /// </summary>
    /// <returns></returns>
    private bool CheckCanUseAuto()
    {
        // Returns false only while in the game state for guild attack-city, world boss or guild
        // war battle; otherwise it returns true.
        bool isStatusOk = true;
        if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
        {
            switch (GameState.GetGameType())
            {
                //玩家是否可使用摇杆判断
                case GameType.TYPE_GuildAttackCity:
                case GameType.TYPE_WorldBoss:
                case GameType.TYPE_GuildWarBattle:
                    isStatusOk = false;
                    break;
                default:
                    isStatusOk = true;
                    break;
            }
        }
        else
        {
            isStatusOk = true;
        }
        return isStatusOk;
    }

    //控制器摇杆回调
    private void HandleInputControllerClick(InputControllerSys.OperateItem item, bool isClick)
    {
        // Items meant for another window are ignored, compared by the window enum's string form.
        if (item.m_windowName != m_currentWindowEnum.ToString())
        { return; }
        if (!CheckCanUseSkill())
            return;

        string clickBtnName = item.m_btnName;
        // Buttons not found in this window are skipped before any handler runs.
        if (GetTrans(clickBtnName) == null)
        {
            return;
        }

        GameObject btn = GetTrans(clickBtnName).gameObject;
        if (btn != null)
        {
            switch (clickBtnName)//权限UI getPrefabControllableList里也有
            {
                // Only the side-dodge, skill7 and attack handlers receive isClick. The other cases
                // act the same whether isClick is true or false.
                case "skill2Btn"://侧闪
                    {
                        HandleSkill2Btn(btn, isClick);
                        break;
                    }
                case "skill7Btn"://冰炎增效
                    {
                        HandleSkill7Btn(btn, isClick);
                        break;
                    }
                case "skill4Btn":
                case "skill9Btn":
                    {
                        HandleClickCall(btn);
                        break;
                    }
                case "changeWeaponBtn":
                    {
                        // Weapon switching is ignored while either the main or the secondary
                        // weapon set is 0.
                        if (EquipSys.Instance.GetCurMainWeaponSet() == 0 || EquipSys.Instance.GetCurSecondaryWeaponSet() == 0)
                        {
                            break;
                        }
                        HandleWidgetClick(btn);
                        break;
                    }
                case "attackBtn":
                    {
                        DoAttackBtn(btn, isClick);
                        break;
                    }
                default:
                    {
                        HandleWidgetClick(btn);
                        break;
                    }
            }
        }
    }

    private void HandleJoyStickStat(bool active, bool activeBottom)
    {
        // Enabling the joystick hides the finger-point bubble and disabling it shows the bubble.
        // The bottom-left panel follows its own flag.
        EasyJoystick easyJoystick = GetTrans("Move Joystick").GetComponent<EasyJoystick>();
        easyJoystick.enabled = active;
        SetActive(GetTrans("joyFingerPoint"), !active);//气泡也需屏蔽
        SetActive(GetTrans("bottom_left"), activeBottom);
    }
    #endregion

    #region Kill Boss显示时隐藏界面
    private IEnumerator RsSceneLoaded()
    {
        // Both bottom panels are shown again after a 0.5 s delay.
        yield return new WaitForSeconds(0.5f);
        playWin_bot_left.gameObject.SetActive(true);
        t_bottom_right.gameObject.SetActive(true);
    }
    #endregion
	
	#region 教学提示
    private IEnumerator WaitToTeachTipClose()
    {
        // The teaching tip is hidden two seconds after this coroutine starts.
        yield return new WaitForSeconds(2);
        SetTeachTipAnim(false, EnumText.ET_NONE);
    }
    #endregion

    #region qte消息控制
    IEnumerator WaitCoroutine()
    {
        // After 0.3 s, the guide's QTE trigger fires and then its pending special trigger is
        // removed, in that order.
        yield return new WaitForSeconds(.3f);
        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.TriggerQTE);
        NewPlayerGuideSys.Instance.RemoveNeedTriggerSp(NewPlayerGuideConditionSpType.TriggerQTE);
    }
    #endregion
}
