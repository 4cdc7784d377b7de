/*
 * Runs a monster's per-frame decision loop on top of FightLogic. Start builds the skill table
 * through Init and subscribes to game events. Each Update first checks the level state, then
 * refreshes the target and resets the creature after a finished attack animation. When
 * CanBehaviour allows it, SetAIState picks an AI_State and UpdateAIBehaviour runs the matching
 * virtual Handle method, which subclasses fill in. Attacks go through PlayAttack, GetCurrentSkill
 * and setCurrentSkill, which step cyclically through the near or far skill order. The target
 * fields are always set together by SetCurTarget, and the prefer-target helpers can switch the
 * target away from the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIController : FightLogic
{
    #region Fields

    /// <summary>
    /// UpdateAIBehaviour maps each value to exactly one Handle method. ChangeAIState also sets
    /// forceAttack when the new value is AS_AttackHero.
    /// </summary>
    protected enum AI_State
    {
        AS_StandBy,
        AS_MoveToPosition,
        AS_AttackHero,
        AS_Escape,
        AS_IsChating,
        AS_FollowHero,
        AS_Disapper,
        AS_RandomAnimal,
        AS_VictoryAction,
    }

    protected const float WAIT_TIME = 1f;

    protected const float SAFE_DISTANCE = 0.8f;

    /// <summary>
    /// Written by SetAIState overrides, ChooseChatState, ChangeAIState and CanBehaviour. Init and
    /// the world-boss event reset it to AS_StandBy.
    /// </summary>
    protected AI_State m_currentAiState;

    /// <summary>
    /// Cast from the creature's data in Init. It supplies the attack list, the near and far skill
    /// orders, the chat settings, the monster type and the move speed.
    /// </summary>
    protected MonsterData m_monsterData;

    private const float WAIT_TIME_AFTER_STAND_UP = 1f;

    /// <summary>
    /// m_targetGB, m_targetTrans and m_targetCreature are assigned only as a trio by SetCurTarget,
    /// so they always describe the same object.
    /// </summary>
    protected GameObject m_targetGB;

    protected Transform m_targetTrans;

    protected Creature m_targetCreature;

    /// <summary>
    /// Keyed by each AISkill's m_index. Dictionary.Add throws on a duplicate index, so the attack
    /// list must not repeat an index.
    /// </summary>
    protected Dictionary<int, CSkill> m_skillDic = new Dictionary<int, CSkill>();

    protected bool m_isAttackShowWarning;

    protected bool m_isTrapRandomAttack;

    /// <summary>
    /// Game time at which the last attack animation stopped. CanGoToNext refuses to advance for 0.2
    /// s after it, except for trap creatures.
    /// </summary>
    protected float m_lastAttackTime;

    protected float m_warngingTime;

    /// <summary>
    /// Counts finished attack animations. While it is 0, ChooseMoveStyle approaches the target with
    /// no offset.
    /// </summary>
    protected int m_attackNum;

    /// <summary>
    /// Countdown of a wait entry, set to between 1 and 1.5 s by setCurrentSkill. It is decreased
    /// only inside CanGoToNext, and PlayAttack plays nothing while it is above zero.
    /// </summary>
    protected float m_stopLeftTime;

    /// <summary>
    /// Cursor into m_nearSkillOrder; m_farSkillIndex plays the same role for m_farSkillOrder. Each
    /// wraps modulo its list's count after use.
    /// </summary>
    protected int m_nearSkillIndex;

    protected int m_farSkillIndex;

    /// <summary>
    /// Horizontal offset added to the target position. UpdateAIState measures distance to this
    /// offset point, and MoveToPos heads for it.
    /// </summary>
    protected Vector3 m_offsetPoint = Vector3.zero;

    /// <summary>
    /// Selects the far skill order in GetCurrentSkill; when false, the near order is used.
    /// </summary>
    protected bool m_isRanged;

    protected bool m_hasChatted;

    /// <summary>
    /// CanBehaviour keeps the creature idle until game time passes this value.
    /// </summary>
    protected float m_chatingEndTime;

    protected float m_focusPointTime;

    protected float m_focusPointDuration = 1.5f;

    protected float m_nextStopBehaviourTime;

    private bool m_hasFocusPoint;

    /// <summary>
    /// Layer captured in Init. SetEnemyIngoreBlock(false) writes it back after a skill switched the
    /// layer.
    /// </summary>
    private int m_layer;

    /// <summary>
    /// Set when ChangeAIState enters AS_AttackHero. It forces entry 10 to resolve to 1 and, when
    /// the rage type is above 0, makes GetCurrentSkill skip zero entries. It is cleared once a real
    /// skill is found.
    /// </summary>
    private bool forceAttack;

    /// <summary>
    /// Set by the cut-scene event for this creature's batch. While true, CanBehaviour stops holding
    /// the creature idle in StropMoving, Action and MonsterStandBy levels.
    /// </summary>
    private bool m_isInCutSceneStateChange;

    /// <summary>
    /// Remembers that a skill moved the object onto the ignore-block layer. This makes the push-out
    /// in HandleIngoreBlock run only on the switch back.
    /// </summary>
    private bool m_isIngoreBlock;

    private enum ChatTriggerType
    {
        CTT_BeginMove,
    }

    /// <summary>
    /// Reset to -1 in Init and after each finished attack animation.
    /// </summary>
    private float m_nextStopDistance = -1f;

    private Vector3 m_preStopPos = Vector3.zero;

    public float CHECK_TIME_LIMIT = 1f;

    /// <summary>
    /// 偏好判定（如按方向键时优先攻击该方向上的敌人）相关信息
    /// </summary>
    protected List<GameObject> m_preferTargetGBList = new List<GameObject>();

    /// <summary>
    /// Retargeting to a prefer target happens only when the current target is at least this far
    /// away (6 by default).
    /// </summary>
    protected float m_toEnjoyPreferTargetDistanceLimit = 6f;

    /// <summary>
    /// Scratch list reused by GetPreferTargetGB, which clears it at the start of each call.
    /// </summary>
    private List<GameObject> frontGBList = new List<GameObject>();

    public bool m_isFindWayOwn;

    public float m_checkInterval;

    protected EventSys eventMgr;
    protected float m_currentRandomBeginTime;
    protected float m_currentMoveDuration = 3f;
    #endregion

    #region Getter and Setter

    #endregion

    #region Public Methods

    public virtual GameObject GetCurTarget()
    {
        return m_targetGB;
    }

    public bool IsAttackShowWarning()
    {
        return this.m_isAttackShowWarning;
    }

    public bool IsTrapAttackRandom()
    {
        return this.m_isTrapRandomAttack;
    }
    #endregion

    #region MonoBehaviour Methods

    /// <summary>
    /// base.Start runs before Init, and Init must run before any Update because the update path
    /// reads m_monsterData and m_skillDic.
    /// </summary>
    protected void Start()
    {
        base.Start();
        Init();
        eventMgr = GameRoot.GetGameSystem<EventSys>();
        if (eventMgr != null)
        {
            // The pause payload p1 is unboxed to bool, so an event raised with any other payload
            // type throws InvalidCastException here.
            eventMgr.AddHander(EEventType.GamePause, delegate (EEventType eventId, object p1, object p2)
            {
                this.HandlePause((bool)p1);
            });
            eventMgr.AddHander(EEventType.CutSceneEnemyStateTrigger, new EventSysCallBack(HandleCutSceneStateChange));
            eventMgr.AddHander(EEventType.CutSceneCretureAnim, new EventSysCallBack(HandleCutSceneAnim));
            // Resetting m_attackNum makes the next ChooseMoveStyle approach directly. The cursors
            // restart both skill orders from their first entry.
            eventMgr.AddHander(EEventType.WorldBossEnterWarScene, delegate (EEventType eventId, object p1, object p2)
            {
                this.m_attackNum = 0;
                this.m_nearSkillIndex = 0;
                this.m_farSkillIndex = 0;
                this.m_currentAiState = AI_State.AS_StandBy;
            });
        }
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
        // Pairs with the handler registrations made in Start.
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// Rebuilds the skill table and resets all per-fight state. Because it can be called again,
    /// each field Start-time code relies on is set here rather than in a field initializer.
    /// </summary>
    public override void Init()
    {
        this.m_monsterData = (MonsterData)this.m_creature.m_creatureData;
        this.m_skillDic.Clear();
        for (int i = 0; i < this.m_monsterData.m_attackList.Count; i++)
        {
            MonsterData.AISkill skill = this.m_monsterData.m_attackList[i];
            this.m_skillDic.Add(skill.m_index, skill.m_skill);
        }
        this.m_currentAiState = AI_State.AS_StandBy;
        this.m_lastAttackTime = 0f;
        this.m_warngingTime = 0f;
        this.m_attackNum = 0;
        this.m_stopLeftTime = 0f;
        this.m_nearSkillIndex = 0;
        this.m_farSkillIndex = 0;
        this.m_isRanged = false;
        this.m_hasFocusPoint = false;
        this.m_offsetPoint = Vector3.zero;
        m_nextStopDistance = -1f;
        this.m_preStopPos = Vector3.zero;
        this.m_nextStopBehaviourTime = 0f;
        this.m_hasChatted = false;
        this.m_chatingEndTime = 0f;
        this.m_focusPointTime = 0f;
        this.m_focusPointDuration = 1.5f;
        this.m_targetGB = null;
        this.m_targetTrans = null;
        this.m_targetCreature = null;
        // The layer must be captured before the SetEnemyIngoreBlock(false) call below, which
        // writes m_layer back onto the object. If a previous run left m_isIngoreBlock true, that
        // call also triggers the push-out.
        this.m_layer = this.gameObject.layer;
        this.forceAttack = false;
        SetEnemyIngoreBlock(false);
        this.m_isInCutSceneStateChange = false;
        this.m_isTrapRandomAttack = false;
        this.m_isAttackShowWarning = false;
        this.m_isIngoreBlock = false;
        this.m_isFindWayOwn = false;
        // A creature spawned without a camp defaults to the enemy camp.
        if (this.m_mineCampType == EnumCampType.ECT_None)
        {
            this.m_mineCampType = EnumCampType.ECT_Enemy;
        }
        // Filled last, from the player's current target list.
        InitPreferTarget();
    }

    protected void Update()
    {
        // Levels that freeze all AI behaviour. The wait-area case freezes everything except pets.
        bool levelStopped = GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause ||
                            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
                            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie ||
                            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver ||
                            (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea &&
                             !(this is PetAIController));
        if (levelStopped)
        {
            // On time-over, every creature is forced idle. On NPC death, only creatures that are
            // not CNpcPeople are forced idle. base.Update is skipped in both cases.
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
            {
                this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
            {
                if (!(this.m_creature is CNpcPeople))
                {
                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                }
            }
            return;
        }
        // During peerless time, only the base fight logic runs and the AI decision steps are
        // skipped.
        if (m_creature != null && m_creature.m_isPeerlessTime)
        {
            base.Update();
            return;
        }
        // The condition is false only when the level is complete and this is not a pet. Pets
        // therefore keep their normal AI after completion.
        if (!(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete &&
                               !(this is PetAIController)))
        {
            this.UpdateGetHeroGB();
            this.UpdateResetAttack();
            this.UpdateDisapperEnd();
            if (this.CanBehaviour())
            {
                this.UpdateAIState();
                this.UpdateAIBehaviour();
            }
            base.Update();
        }
        else
        {
            // Level complete: NPCs, card AI, activity-exp games and guild-dungeon fights are
            // handled here. All other creatures fall to the else branch and are killed.
            if (this.m_creature is CNpcPeople || this is CardAIController ||
                         GameState.GetGameType() == GameType.TYPE_ActivityExp ||
                         GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
            {
                // In a guild dungeon with no boss left, the creature is killed; while a boss
                // remains, a living creature is held idle. NPC, card and activity-exp creatures
                // outside a guild dungeon keep their current state.
                if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() ==
                             FightType.TYPE_Guild_FuBen && GameTargetManager.CreateInstance().GetBoss().Count <= 0)
                {
                    if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
                    {
                        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
                    }
                }
                else
                {
                    if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() ==
                                 FightType.TYPE_Guild_FuBen &&
                                 GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
                        {
                            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                        }
                    }
                }
            }
            else
            {
                if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
                {
                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
                }
            }
        }
    }

    /// <summary>
    /// Pets choose their own targets elsewhere, so they are skipped here.
    /// </summary>
    protected void UpdateGetHeroGB()
    {
        if (this is PetAIController) {
            return;
        }

        // Unity's overloaded == treats a destroyed object as null. A missing or inactive target
        // falls back to the player, and a null player leaves the target unchanged.
        if (this.m_targetGB == null || !this.m_targetGB.activeInHierarchy || !this.m_targetGB.activeSelf) {
            Creature heroGB = GameTargetManager.CreateInstance().GetPlayer();
            if (heroGB != null) {
                this.SetCurTarget(heroGB.gameObject);
            }
        }

        // A prefer-target switch is only considered while the player is the target. Once switched,
        // the target is no longer a CPlayer, so this check stops until the target is lost.
        if (this.m_targetCreature != null && this.m_targetCreature is CPlayer && GameState.GetGameType() != GameType.TYPE_BeautyGirl1 &&
            GameState.GetGameType() != GameType.TYPE_BeautyGirl2 && !(this is CardAIController)) {
            CheckIsCanAttackPreferTarget(base.transform);
        }
    }

    /// <summary>
    /// Returns the creature to idle once its current animation has stopped, and records the end of
    /// the attack for the spacing checks in CanGoToNext.
    /// </summary>
    private void UpdateResetAttack()
    {
        if (!(this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Death || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause))
        {
            if (m_animMgr != null)
            {
                // Collapse, strop and kneel are left alone so their own animations are not cut
                // short.
                if (!(this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Collapse ||
                             this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop ||
                             this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Kneel))
                {
                    // Besides going idle, this stamps m_lastAttackTime, clears the skill and
                    // counts the attack. It also stops every coroutine running on this behaviour.
                    if (this.m_animMgr.IsStop(0f))
                    {
                        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                        this.m_lastAttackTime = GameRoot.m_gameTime;
                        this.m_currentSkill = null;
                        this.m_hasFocusPoint = false;
                        m_nextStopDistance = -1f;
                        this.m_attackNum++;
                        base.StopAllCoroutines();
                    }
                    if (m_animMgr.m_animator != null)
                    {
                        AnimatorStateInfo currentAnimatorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                        // A non-looping base-layer state past 90% restores the normal layer early.
                        // For a 2 s clip, that happens at 1.8 s.
                        if (!currentAnimatorStateInfo.loop && currentAnimatorStateInfo.normalizedTime > 0.9f)
                        {
                            SetEnemyIngoreBlock(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Completes the disappear state entered by HandleDisspper. Once the animation stops, the
    /// object is deactivated, dropped from the target manager by key, and removed from the
    /// auto-focus monster list.
    /// </summary>
    private void UpdateDisapperEnd()
    {
        if (!((GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause) ||
                    (m_creature.CreatureState != Creature.CreatureGameState.CGS_Dispapper)))
        {
            if (m_animMgr.IsStop(0f))
            {
                this.gameObject.SetActive(false);
                GameTargetManager.CreateInstance().erase(m_creature.key);
                CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Checks are ordered, and the first one that fails decides the result: loss of control,
    /// invincibility on a non-trap creature, a missing or dead target, level-state gating, an
    /// active chat, then QTE.
    /// </summary>
    protected virtual bool CanBehaviour()
    {
        bool outOfControl = this.m_creature.DontControlState();
        bool result;
        if (outOfControl)
        {
            // A creature pushed out of control while escaping comes back in the attack state.
            if (this.m_currentAiState == AI_State.AS_Escape)
            {
                this.m_currentAiState = AI_State.AS_AttackHero;
            }
            result = false;
        }
        else
        {
            bool invincilbe = this.m_creature.GetInvincilbe();
            if (invincilbe) {
                if (!(this.m_creature is CTrapCreature)) {
                    result = false;
                    return result;
                }
            }
            // With no living target, the creature idles and makes no decisions.
            if (this.m_targetCreature == null || this.m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
            {
                this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                result = false;
            }
            else
            {
                // Card, trap and pet AI are exempt from the level-state gating below.
                if (!(this is CardAIController) && !(this is TrapAIController) && !(this is PetAIController))
                {
                    // && binds tighter than ||. The cut-scene flag therefore lifts the hold only
                    // in StropMoving and Action levels; Wait levels always hold. A creature
                    // already in CGS_Strop_End keeps that state instead of going idle.
                    if ((GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving ||
                                  GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Action) &&
                                 !m_isInCutSceneStateChange || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Wait)
                    {
                        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
                        {
                            result = false;
                            return result;
                        }
                        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                        result = false;
                        return result;
                    }
                    else
                    {
                        // In the monster standby level, only hidden monsters continue. Bosses also
                        // continue when the first pass has a boss.
                        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy &&
                                     !m_isInCutSceneStateChange)
                        {
                            if (m_creature.type != PointType.PT_HideMonster)
                            {
                                // The condition is false only for a BossAIController while
                                // m_isHaveBossInFirstPass is set.
                                if (!(this is BossAIController) || !CBaseGameType.m_isHaveBossInFirstPass)
                                {
                                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                                    result = false;
                                    return result;
                                }
                            }
                        }
                    }
                }
                // Set by HandleChating. For example, a chat starting at game time 10 with
                // m_chatAnim 0 holds the creature idle until 11.
                if (GameRoot.m_gameTime < this.m_chatingEndTime)
                {
                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    result = false;
                }
                else
                {
                    if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
        }
        return result;
    }

    private void UpdateAIState()
    {
        // The distance goes from the offset point, not the target's centre, to this creature.
        // Because the offset argument is 0, it is reduced by the target's controller radius.
        float m_targetDistance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position, 0f);
        this.SetAIState(m_targetDistance);
    }

    /// <summary>
    /// Freezes both the animator and movement. On resume, speed is set back to 1 only outside
    /// peerless time, so speeds used there are left as they are.
    /// </summary>
    protected override void HandlePause(bool isPause)
    {
        if (isPause)
        {
            this.m_animMgr.m_animator.speed = 0f;
            this.m_creature.m_speed = 0f;
        }
        else
        {
            if (!this.m_creature.m_isPeerlessTime)
            {
                this.m_animMgr.m_animator.speed = 1f;
                this.m_creature.m_speed = 1f;
            }
        }
    }

    /// <summary>
    /// The base version only handles chat entry. The distance is for overrides that choose states
    /// by range.
    /// </summary>
    protected virtual void SetAIState(float distance)
    {
        bool willChat = m_monsterData.m_willChat;
        if (willChat) {
            this.ChooseChatState();
        }
    }

    private void UpdateAIBehaviour()
    {
        switch (this.m_currentAiState) {
            case AI_State.AS_AttackHero:
                this.HandleAttack();
                break;
            case AI_State.AS_StandBy:
                this.HandleStandBy();
                break;
            case AI_State.AS_Escape:
                this.HandleEscape();
                break;
            case AI_State.AS_MoveToPosition:
                this.HandleMoveToPos();
                break;
            case AI_State.AS_IsChating:
                this.HandleChating();
                break;
            case AI_State.AS_FollowHero:
                this.HandleFollowing();
                break;
            case AI_State.AS_Disapper:
                this.HandleDisspper();
                break;
            case AI_State.AS_RandomAnimal:
                this.HandleRandomAnimal();
                break;
            case AI_State.AS_VictoryAction:
                this.HandleVictoryAction();
                break;
            // Every AI_State value has a case, so this branch runs only for an integer cast
            // outside the enum. A creature in Strop_End keeps that state.
            default:
                if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop_End) {
                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                }
                break;
        }
    }

    /// <summary>
    /// Stops movement and enters the disappear state; UpdateDisapperEnd deactivates the object when
    /// the animation ends.
    /// </summary>
    protected virtual void HandleDisspper()
    {
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Dispapper;
        m_creature.m_speed = 0f;
    }

    protected virtual void HandleRandomAnimal()
    {
        m_creature.CreatureState = Creature.CreatureGameState.CGS_RandomAnimal;
    }

    protected virtual void HandleVictoryAction()
    {
    }

    protected virtual void HandleStandBy()
    {
    }

    protected virtual void HandleFollowing()
    {
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
    }

    /// <summary>
    /// Plays the chat once. Setting m_hasChatted stops ChooseChatState from selecting chat again,
    /// and the UI event carries the creature and its data.
    /// </summary>
    protected virtual void HandleChating()
    {
        switch (this.m_monsterData.m_chatAnim)
        {
            // 0 holds the creature idle for 1 s, -1 adds no hold and no animation, and any other
            // value is looked up as a skill index. A value missing from the table is skipped
            // silently.
            case 0:
                this.m_chatingEndTime = GameRoot.m_gameTime + 1f;
                break;
            case -1:
                break;
            default:
                {
                    if (this.m_skillDic.ContainsKey(this.m_monsterData.m_chatAnim))
                    {
                        this.m_currentSkill = this.m_skillDic[this.m_monsterData.m_chatAnim];
                        this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
                        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
                    }
                    break;
                }
        }
        this.m_hasChatted = true;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowMonsterChat, this.m_creature, this.m_monsterData);
    }

    protected virtual void HandleAttack()
    {
    }

    /// <summary>
    /// Decides whether the next action may start this frame. It also turns the creature toward the
    /// target, whatever the result.
    /// </summary>
    protected virtual bool CanGoToNext()
    {
        bool result = true;
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
                    this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            result = false;
        }
        if (GameRoot.m_gameTime < this.m_creature.m_standUpBehaviourTime)
        {
            result = false;
        }
        // The 0.2 s spacing after the last finished attack is waived for trap creatures.
        if (GameRoot.m_gameTime - this.m_lastAttackTime <= 0.2f && !(this.m_creature is CTrapCreature))
        {
            result = false;
        }
        // The wait countdown only advances on frames that call this method.
        if (this.m_stopLeftTime > 0f)
        {
            this.m_stopLeftTime -= Time.deltaTime;
            result = false;
        }
        if (!result)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }

        // Card AI, traps of monster type 3, monster types 8 and 9, and bosses of type 4 keep their
        // facing. All other creatures turn toward the target.
        if (!(this is CardAIController)) {
            if (!(this is TrapAIController) || ((MonsterData)m_creature.m_creatureData).m_type != 3) {
                if (((MonsterData) m_creature.m_creatureData).m_type != 8 &&
                    ((MonsterData) m_creature.m_creatureData).m_type != 9) {
                    if (!(this is BossAIController) || ((MonsterData) m_creature.m_creatureData).m_type != 4) {
                        SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
                        // The interpolation factor is deltaTime × 25. At 60 fps that is about 0.42
                        // of the remaining turn per frame, and at 40 fps or slower it reaches 1,
                        // which snaps straight to the target rotation.
                        m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion,
                            Time.deltaTime * 25);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Takes the entry at the cursor of the near or far order, resolves it through setCurrentSkill,
    /// then advances and wraps the cursor. For example, with order [2,0,3] and the cursor at 2,
    /// entry 3 is used and the cursor wraps to 0.
    /// </summary>
    protected virtual void GetCurrentSkill()
    {
        bool isMelee = !this.m_isRanged;
        int skillIndex;
        if (isMelee)
        {
            // An empty order fails this test with the cursor at 0, which also keeps the modulo
            // below from dividing by zero. m_currentSkill keeps its previous value in that case.
            if (this.m_nearSkillIndex >= this.m_monsterData.m_nearSkillOrder.Count)
            {
                return;
            }
            // With forceAttack and a rage type above 0, zero entries are skipped. For order
            // [2,0,3] and the cursor at 1, the loop moves the cursor to 2 and picks 3.
            skillIndex = this.m_monsterData.m_nearSkillOrder[this.m_nearSkillIndex];
            if (this.forceAttack && this.m_creature.m_rageType > 0)
            {
                // This loop stops after one pass over the order; with an all-zero order the pick
                // stays a wait entry.
                int tries = 0;
                while (skillIndex == 0 && tries < this.m_monsterData.m_nearSkillOrder.Count)
                {
                    tries++;
                    this.m_nearSkillIndex++;
                    this.m_nearSkillIndex %= this.m_monsterData.m_nearSkillOrder.Count;
                    skillIndex = this.m_monsterData.m_nearSkillOrder[this.m_nearSkillIndex];
                }
            }
            // The cursor advances after the entry is resolved, so the next call reads the
            // following entry whether or not this one was a wait.
            this.setCurrentSkill(skillIndex);
            this.m_nearSkillIndex++;
            this.m_nearSkillIndex %= this.m_monsterData.m_nearSkillOrder.Count;
        }
        else
        {
            if (this.m_farSkillIndex >= this.m_monsterData.m_farSkillOrder.Count)
            {
                return;
            }
            int skillIndex2 = this.m_monsterData.m_farSkillOrder[this.m_farSkillIndex];
            if (this.forceAttack && this.m_creature.m_rageType > 0)
            {
                int tries = 0;
                while (skillIndex2 == 0 && tries < this.m_monsterData.m_farSkillOrder.Count)
                {
                    tries++;
                    this.m_farSkillIndex++;
                    this.m_farSkillIndex %= this.m_monsterData.m_farSkillOrder.Count;
                    skillIndex2 = this.m_monsterData.m_farSkillOrder[this.m_farSkillIndex];
                }
            }
            this.setCurrentSkill(skillIndex2);
            this.m_farSkillIndex++;
            this.m_farSkillIndex %= this.m_monsterData.m_farSkillOrder.Count;
        }
    }

    /// <summary>
    /// Resolves an order entry. 10 becomes 0 or 1 at random (always 1 under forceAttack), 0 means
    /// wait, and any other value is a key into m_skillDic.
    /// </summary>
    private void setCurrentSkill(int skillIndex)
    {
        // Random.Range with int arguments excludes the maximum, so the result is 0 or 1 with equal
        // chance.
        if (skillIndex == 10)
        {
            skillIndex = Random.Range(0, 2);
            if (this.forceAttack)
            {
                skillIndex = 1;
            }
        }
        // A wait sets a 1 to 1.5 s countdown and idles the creature, and leaves m_currentSkill as
        // it was.
        bool isWaitEntry = skillIndex == 0;

        if (isWaitEntry) {
            m_stopLeftTime = 1f + Random.Range(0.0f, 0.5f);
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        } else if (m_skillDic.ContainsKey(skillIndex)) {
            m_currentSkill = m_skillDic[skillIndex];
            // Finding a real skill ends the forced attack. A key missing from the table clears the
            // skill but leaves forceAttack set.
            this.forceAttack = false;
        } else {
            m_currentSkill = null;
        }
    }

    /// <summary>
    /// Faces the player-target rotation (except traps), picks the next skill and may switch to the
    /// ignore-block layer. It then starts the fight animation unless a wait is pending.
    /// </summary>
    protected override void PlayAttack()
    {
        if (!(this is TrapAIController)) {
            m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(m_currentTrans);
        }
        this.GetCurrentSkill();
        // The layer switch happens even when a pending wait stops the animation below.
        // UpdateResetAttack later restores the layer.
        if (this.m_currentSkill != null && this.m_currentSkill.m_ingoreBlock) {
            SetEnemyIngoreBlock(this.m_currentSkill.m_ingoreBlock);
        }
        // A pending wait blocks the whole attack, including base.PlayAttack, and the creature
        // stays idle from setCurrentSkill.
        if (!(this.m_stopLeftTime > 0f)) {
            if (this.m_currentSkill != null) {
                this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
            }

            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
            base.PlayAttack();
        }
    }

    /// <summary>
    /// true moves the object to the "SkillIngoreBlock" layer. false restores the layer captured in
    /// Init and, only when leaving ignore mode, pushes the creature out of overlapping players.
    /// </summary>
    protected void SetEnemyIngoreBlock(bool isIngoreBlock)
    {
        if (isIngoreBlock)
        {
            m_isIngoreBlock = isIngoreBlock;
            m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            m_currentTrans.gameObject.layer = this.m_layer;
            // Clearing the flag before the push makes repeated calls with false restore the layer
            // without pushing again.
            if (m_isIngoreBlock)
            {
                m_isIngoreBlock = isIngoreBlock;
                this.HandleIngoreBlock();
            }

        }
    }

    /// <summary>
    /// After an ignore-block skill, separates this creature from player-layer controllers it
    /// overlaps. Nothing moves when a "ColliderBox" collider lies within 1 unit.
    /// </summary>
    private void HandleIngoreBlock()
    {
        CharacterController ownController = m_currentTrans.GetComponent<CharacterController>();
        if (ownController != null)
        {
            float radius = ownController.radius;
            // Any ColliderBox-tagged collider within a 1-unit sphere cancels the whole push.
            Collider[] nearColliders = Physics.OverlapSphere(this.m_currentTrans.position, 1f);
            for (int i = 0; i < nearColliders.Length; i++)
            {
                Collider col = nearColliders[i];
                if (col.gameObject.tag == "ColliderBox")
                {
                    return;
                }
            }
            // The search radius is this creature's own controller radius. Only player-layer
            // colliders that carry a CharacterController are considered.
            Collider[] touchingColliders = Physics.OverlapSphere(this.m_currentTrans.position, radius);
            for (int j = 0; j < touchingColliders.Length; j++)
            {
                if (touchingColliders[j].gameObject.layer == LayerMask.NameToLayer("Player"))
                {
                    CharacterController otherController = touchingColliders[j].GetComponent<CharacterController>();
                    if (otherController != null)
                    {
                        float otherRadius = touchingColliders[j].GetComponent<CharacterController>().radius;
                        float distance = TortaDorTools.Get2DDistance(m_currentTrans.position, touchingColliders[j].transform.position,
                            TortaDorTools.AxleType.y);
                        // The move is the overlap times the raw vector from the player to this
                        // creature. For example, with radii 0.5 and 0.4 and distance 0.6, the
                        // overlap is 0.3 and the position moves by 0.3 times that vector.
                        if (distance < radius + otherRadius)
                        {
                            Vector3 pushVector = this.m_currentTrans.position - touchingColliders[j].transform.position;
                            this.m_currentTrans.position += (radius + otherRadius - distance) * pushVector;
                        }
                    }
                }
            }
        }
    }

    protected virtual void HandleEscape()
    {
    }

    protected virtual void HandleMoveToPos()
    {
    }

    protected void MoveToPos()
    {
        SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
    }

    /// <summary>
    /// Chooses where around the target to approach: the first approach (m_attackNum 0) goes
    /// straight to the target. Later approaches pick a point at distance redius from the target.
    /// </summary>
    protected void ChooseMoveStyle(float redius, float angel = 360)
    {
        // The focus time is still stamped and the facing set below even when no offset is used.
        if (m_attackNum == 0)
        {
            m_offsetPoint = Vector3.zero;
        }
        else
        {
            // Any angle other than exactly 360 takes the second branch; the value is not otherwise
            // read.
            bool isFullCircle = angel == 360.0f;

            if (isFullCircle)
            {
                Vector2 circlePoint = Vector2.zero;
                circlePoint.x = Random.Range(-redius, redius);
                // A random point on the circle. For example, with redius 2 and x 1.2, y is √(4 −
                // 1.44) = 1.6, with a random sign.
                circlePoint.y = Mathf.Sqrt(redius * redius - circlePoint.x * circlePoint.x);
                circlePoint.y = Random.Range(0, 2) == 1 ? circlePoint.y : -circlePoint.y;
                m_offsetPoint = new Vector3(circlePoint.x, 0f, circlePoint.y);
            } else {
                Vector2 selfPos = new Vector2(m_currentTrans.position.x, m_currentTrans.position.z);
                Vector2 targetPos = new Vector2(m_targetTrans.position.x, m_targetTrans.position.z);
                // The point on the target-to-self line at distance redius. If this creature is
                // closer than redius, MoveTowards stops at its position.
                Vector2 edgePoint = Vector2.MoveTowards(targetPos, selfPos, redius);
                m_offsetPoint = new Vector3(edgePoint.x - targetPos.x, 0f, edgePoint.y - targetPos.y);
            }
        }

        m_focusPointTime = GameRoot.m_gameTime;
        SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
    }

    public virtual void HandleHitCollider(Transform hitTrans = null)
    {
    }

    /// <summary>
    /// Builds a +angel and a −angel avoidance rotation and returns the one that turns the
    /// away-from-target direction less. It returns the identity when there is no target.
    /// </summary>
    public Quaternion GetRationToMove(Transform targerTrans, int angel = 15)
    {
        Quaternion rationToMoveDetail = this.GetRationToMoveDetail(targerTrans, angel);
        Quaternion rationToMoveDetail2 = this.GetRationToMoveDetail(targerTrans, -angel);
        Quaternion result = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        if (targerTrans != null)
        {
            Vector3 normalized = (this.m_currentTrans.position - targerTrans.position).normalized;
            // Acos of the dot product is the angle between the away direction and its rotated
            // copy. Both rotations are about the vertical axis, so this compares the final yaw
            // turn of each side.
            float plusAngleTurn = Mathf.Acos(Vector3.Dot(normalized, rationToMoveDetail * normalized));
            float minusAngleTurn = Mathf.Acos(Vector3.Dot(normalized, rationToMoveDetail2 * normalized));
            if (plusAngleTurn < minusAngleTurn)
            {
                result = rationToMoveDetail;
            }
            else
            {
                result = rationToMoveDetail2;
            }
        }
        return result;
    }

    /// <summary>
    /// Rotates the creature's forward direction by angel about the vertical axis and probes 3 units
    /// ahead from 1 unit above its position. While the probe is blocked, it retries with the angle
    /// doubled.
    /// </summary>
    public Quaternion GetRationToMoveDetail(Transform targerTrans, int angel = 20)
    {
        Quaternion quaternion = Quaternion.Euler(new Vector3(0f, (float)angel, 0f));
        if (targerTrans != null)
        {
            // RaycastAll reports every hit along the ray, not only the first, so the loop below
            // examines each one.
            RaycastHit[] hits = Physics.RaycastAll(
                m_currentTrans.position + new Vector3(0f, 1f, 0f),
                quaternion * m_currentTrans.TransformDirection(Vector3.forward), 3.0f);
            bool isBlocked = false;
            int i = 0;
            while (i < hits.Length)
            {
                RaycastHit raycastHit = hits[i];
                // Only solid colliders tagged "ColliderBox" block; trigger volumes are ignored.
                if (raycastHit.transform.tag.Equals("ColliderBox") &&
                             !raycastHit.transform.GetComponent<Collider>().isTrigger)
                {
                    isBlocked = true;
                    break;
                }
                i++;
            }
            // The doubling stops once the magnitude reaches 360. For example, 20 goes to 40, 80,
            // 160, 320, 640, and 640 is returned even if blocked.
            if (isBlocked && angel < 360 && angel > -360)
            {
                quaternion = GetRationToMoveDetail(targerTrans, angel + angel);
            }
        }
        return quaternion;
    }

    /// <summary>
    /// Plays the skill built from id 101 immediately, without the skill table, facing the
    /// player-target rotation. It then calls AddAttackInfoList with 0.
    /// </summary>
    public void PlayWakeUpSkill()
    {
        this.m_currentSkill = new CSkill(101);
        this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        this.m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(this.m_currentTrans);
        this.AddAttackInfoList(0f);
    }

    /// <summary>
    /// Heights are zeroed so the stored rotation is a pure yaw toward the destination.
    /// </summary>
    protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0f;
        toVect.y = 0f;
        m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
    }

    /// <summary>
    /// Horizontal distance minus a radius. For example, with points 5 apart, offset 0, a target
    /// radius of 0.5 and z scale 2, the result is 4. The result goes negative inside the radius.
    /// </summary>
    protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0f)
    {
        float result = 0f;
        pos1.y = 0f;
        pos2.y = 0f;
        float radiusOffset = offset;
        // An offset of 0 means the target's CharacterController radius is used. That radius is
        // scaled by the target's local z scale and always comes from m_targetGB, even when pos1 is
        // some other point.
        if (radiusOffset == 0f)
        {
            CharacterController targetController = m_targetGB.GetComponent<CharacterController>();
            if (targetController != null)
            {
                radiusOffset = targetController.radius * m_targetGB.transform.localScale.z;
            }
            else
            {
                radiusOffset = 0f;
            }
        }
        result = (pos2 - pos1).magnitude - radiusOffset;
        return result;
    }

    /// <summary>
    /// Every state change idles the creature so the next Handle method starts from a neutral state.
    /// Entering the attack state also arms forceAttack.
    /// </summary>
    protected void ChangeAIState(AI_State state)
    {
        if (state == AI_State.AS_AttackHero)
        {
            this.forceAttack = true;
        }
        this.m_currentAiState = state;
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    /// <summary>
    /// Only trigger type 0 leads to chat, and only until the chat has played once.
    /// </summary>
    protected virtual void ChooseChatState()
    {
        int chatTriggerType = m_monsterData.m_chatTriggerType;
        bool isOtherTriggerType = !(chatTriggerType == 0);
        if (!isOtherTriggerType)
        {
            if (!this.m_hasChatted)
            {
                this.m_currentAiState = AI_State.AS_IsChating;
            }
        }
    }

    /// <summary>
    /// p1 carries the animation name and p2 a list of name fragments. Each fragment found in this
    /// object's name restarts the animation from time 0 on the base layer.
    /// </summary>
    private void HandleCutSceneAnim(EEventType eventId, object p1, object p2)
    {
        string animationName = (string)p1;
        List<string> monsterNames = (List<string>)p2;
        if (this.m_animMgr != null)
        {
            // A name matching several fragments restarts the same animation once per match.
            for (int i = 0; i < monsterNames.Count; i++)
            {
                bool nameMatches = false;
                nameMatches = this.gameObject.name.Contains(monsterNames[i]);
                if (nameMatches)
                {
                    this.m_animMgr.m_animator.Play(animationName, 0, 0f);
                    // One specific object and animation pair also spawns an effect lasting 4 s on
                    // this transform.
                    if (this.gameObject.name.Contains("Monster_19010") && animationName == "skill02")
                    {
                        this.InitFx();
                    }
                }
            }
        }
    }

    private void InitFx()
    {
        AddFx("fx_lvbu_skill2", 4f, base.transform, Vector3.zero);
    }

    /// <summary>
    /// Instantiates the asset, parents it, resets its local transform and activates it. It then
    /// ensures an AttackItemCtrl is present and initialises it with the given lifetime.
    /// </summary>
    public void AddFx(string name, float time, Transform parent, Vector3 postion)
    {
        GameObject target = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, false);
        target.SetActive(true);
        Transform fxTrans = target.transform;
        fxTrans.parent = parent;
        fxTrans.localPosition = postion;
        fxTrans.localEulerAngles = Vector3.zero;
        fxTrans.localScale = Vector3.one;
        TortaDorTools.SetActive(target, true);
        AttackItemCtrl attackItemCtrl = fxTrans.GetComponent<AttackItemCtrl>();
        if (attackItemCtrl == null)
        {
            attackItemCtrl = target.AddComponent<AttackItemCtrl>();
        }
        // Apart from the lifetime, every argument is null, zero or false.
        attackItemCtrl.Init(null, time, 0, 0, null, 0, false);
    }

    /// <summary>
    /// p1 is the batch number and p2 the new flag. Only creatures of that batch, and only in the
    /// cut-scene game type, change state.
    /// </summary>
    private void HandleCutSceneStateChange(EEventType eventId, object p1, object p2)
    {
        int batch = (int)p1;
        bool isInChange = (bool)p2;
        if ((GameState.m_currentGameType == GameType.TYPE_CutScene) && (this.m_creature.m_cutSceneBatch == batch))
        {
            this.m_isInCutSceneStateChange = isInChange;
        }
    }
    #endregion

    #region Prefer Target

    /// <summary>
    /// Rebuilds the list from the player's current target list, excluding any object that carries a
    /// CPlayer component.
    /// </summary>
    public void InitPreferTarget()
    {
        ClearPreferTarget();
        List<GameObject> targets = CAutoFocusTarget.m_playerTarget.GetTargetList();
        using (List<GameObject>.Enumerator enumerator = targets.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                GameObject target = enumerator.Current;
                if (target.GetComponent<CPlayer>() == null) {
                    AddPreferTarget(target);
                }
            }
        }
    }

    /// <summary>
    /// 添加优选目标
    /// </summary>
    public void AddPreferTarget(GameObject gb)
    {
        this.m_preferTargetGBList.Add(gb);
    }

    /// <summary>
    /// 清空优选目标
    /// </summary>
    public void ClearPreferTarget()
    {
        this.m_preferTargetGBList.Clear();
    }

    /// <summary>
    /// 移除优选目标
    /// </summary>
    public void RemovePreferTarget(GameObject gb)
    {
        this.m_preferTargetGBList.Remove(gb);
    }

    /// <summary>
    /// 离优选目标的距离少于这个值时，则优选判定不管用
    /// </summary>
    public void SetEnjoyPreferTargetDistance(float distanceLimit)
    {
        this.m_toEnjoyPreferTargetDistanceLimit = distanceLimit;
    }

    /// <summary>
    /// 该怪前方最近的优选目标
    /// </summary>
    public GameObject GetPreferTargetGB(Transform selfTrans)
    {
        // The front cone is 30° either side of the creature's stored m_quaternion, not its
        // transform rotation. The nearest target in the cone wins; with none in the cone, the
        // nearest overall. An empty list gives null.
        GameObject nearestGB = null;
        this.frontGBList.Clear();
        for (int i = 0; i < this.m_preferTargetGBList.Count; i++)
        {
            if (!(this.m_preferTargetGBList[i] == null || this.m_preferTargetGBList[i].transform == null))
            {
                if (!(selfTrans == null || selfTrans.GetComponent<Creature>() == null))
                {
                    Quaternion rotation = Quaternion.LookRotation(this.m_preferTargetGBList[i].transform.position - selfTrans.position);
                    float angle = Quaternion.Angle(rotation, selfTrans.GetComponent<Creature>().m_quaternion);
                    // The angle is measured in 3D, so a height difference also widens it.
                    if (!(angle > 30f))
                    {
                        this.frontGBList.Add(this.m_preferTargetGBList[i]);
                    }
                }
            }
        }
        if (this.frontGBList.Count >= 1)
        {
            nearestGB = this.GetNearestGB(this.frontGBList, selfTrans);
        }
        else
        {
            nearestGB = this.GetNearestGB(this.m_preferTargetGBList, selfTrans);
        }
        return nearestGB;
    }

    public GameObject GetNearestGB(List<GameObject> gbList, Transform selfTrans)
    {
        GameObject result = null;
        float nearestDistance = float.MaxValue;

        for (int i = 0; i < gbList.Count; i++) {
            if (gbList[i] == null) {
                continue;
            }

            float distance = Vector3.Magnitude(gbList[i].transform.position - selfTrans.position);

            if (distance < nearestDistance) {
                result = gbList[i];
                nearestDistance = distance;
            }
        }
        return result;
    }

    /// <summary>
    /// gb must be non-null; all three target fields are replaced together.
    /// </summary>
    public void SetCurTarget(GameObject gb)
    {
        this.m_targetGB = gb;
        this.m_targetTrans = this.m_targetGB.transform;
        this.m_targetCreature = this.m_targetGB.GetComponent<Creature>();
    }

    /// <summary>
    /// Switches only when the current target is at least the limit away. The distance checked is to
    /// the current target, not to the prefer target. With a limit of 6, a target 7 away causes a
    /// switch and one 5 away does not.
    /// </summary>
    public bool CheckIsCanAttackPreferTarget(Transform selfTrans)
    {
        bool isAttackPrefer = false;
        GameObject preferTargetGB = this.GetPreferTargetGB(selfTrans);
        if (preferTargetGB != null)
        {
            float distance = Vector3.Magnitude(this.m_targetGB.transform.position - selfTrans.position);
            if (distance >= this.m_toEnjoyPreferTargetDistanceLimit)
            {
                this.SetCurTarget(preferTargetGB);
                isAttackPrefer = true;
            }
        }
        else
        {
            isAttackPrefer = false;
        }
        return isAttackPrefer;
    }

    /// <summary>
    /// Restores the player as the target whenever the current target is not a CPlayer.
    /// </summary>
    public void CheckNeedFocusPlayer()
    {
        if (!(this.m_targetCreature is CPlayer))
        {
            this.SetCurTarget(GameTargetManager.CreateInstance().GetPlayer().gameObject);
        }
    }
    #endregion
}
