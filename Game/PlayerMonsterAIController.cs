/*
 * Runs an enemy creature that fights like a player character. Each frame Update checks the level
 * and creature state and caches the object tagged "Player" as its target. It then advances combo
 * playback and counts down cooldowns. Next it picks an AI state from the flat distance to the
 * target and runs that state's behaviour. Attacks start as key strings such as "X" or "1", which
 * HandleEvent stores in m_pressAttackKey; UpdateAttack turns a pending key into a first or
 * follow-up combo step through the MonsterComboSkill combo manager. Cooldowns live in
 * m_coolDownSkillDic, keyed by trigger key. Charge skills schedule a ReleaseSkillBtn event that
 * advances the combo and resets that key's cooldown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家怪物ai
/// </summary>
public class PlayerMonsterAIController : FightLogic
{
    /// <summary>
    /// 状态
    /// </summary>
    protected enum AI_State
    {
        /// <summary>
        /// 待机
        /// </summary>
        AS_StandBy,
        /// <summary>
        /// 向目标移动中
        /// </summary>
        AS_MoveToPosition,
        /// <summary>
        /// 攻击目标
        /// </summary>
        AS_AttackHero,
        /// <summary>
        /// 逃跑
        /// </summary>
        AS_Escape,
        /// <summary>
        /// 对话中
        /// </summary>
        AS_IsChating,
        /// <summary>
        /// 跟随玩家
        /// </summary>
        AS_FollowHero,
    }

    /// <summary>
    /// 对话出发方式
    /// </summary>
    private enum ChatTriggerType
    {
        /// <summary>
        /// 移动开始时
        /// </summary>
        CTT_BeginMove = 0,
    }

    /// <summary>
    /// 技能列表
    /// </summary>
    protected Dictionary<int, CSkill> m_skillDic = new Dictionary<int, CSkill>();

    /// <summary>
    /// Offset added to the target position when measuring distance and steering. ChooseMoveStyle
    /// sets it to a point on a circle of the given radius, and every call here passes 0, so it
    /// resets to zero.
    /// </summary>
    protected Vector3 m_offsetPoint = Vector3.zero;

    /// <summary>
    /// Length of the current move leg in seconds. When it runs out, HandleMoveToPos calls
    /// ChooseMoveStyle, which picks a new offset and a new duration of 2 or 3.
    /// </summary>
    protected float m_currentMoveDuration = 3;                                 //当前一段移动时间
    
    /// <summary>
    /// Buff ids that PlayAttack collects from charge skills. The list is emptied only when
    /// CheckResetAttack finds the creature out of the fight state.
    /// </summary>
    private List<int> m_chargeSkillBuffId = new List<int>();                        //蓄力技能第一次添加的BufferId
    /// <summary>
    /// Set by PlayAttack for a charge step. Each release path uses it once to replace the cooldown
    /// and then empties it, so a second release does not reset the cooldown again.
    /// </summary>
    private string m_chargekey = "";                                                //蓄力技能的triggerKey,在需要重新计时的时(在相应的Buffer结束时)需要清除冷却时间
 

    /// <summary>
    /// HandleChating sets m_chatingEndTime this many seconds ahead, and CanBehaviour keeps the
    /// creature idle until then.
    /// </summary>
    protected const float WAIT_TIME = 1;                                            //发呆时间
    /// <summary>
    /// Factor that shrinks range checks. While moving with min 1.9 and max 4.0, a distance from 1.9
    /// to 3.2 (4.0 * 0.8) switches to a ranged attack. HandleHitCollider also scales the melee
    /// limit by it.
    /// </summary>
    protected const float SAFE_DISTANCE = 0.8f;                                     //安全距离
    private const float WAIT_TIME_AFTER_STAND_UP = 1;                               //站起后等待时间

    /// <summary>
    /// 当前AI状态
    /// </summary>
    protected AI_State m_currentAiState;
    /// <summary>
    /// 玩家怪物数据
    /// </summary>
    protected PlayerMonsterData m_pmData;
    /// <summary>
    /// 目标对象
    /// </summary>
    protected GameObject m_targetGB;
    /// <summary>
    /// Cached together with m_targetGB by UpdateGetHeroGB. They are refreshed only when m_targetGB
    /// reads as null.
    /// </summary>
    protected Transform m_targetTrans;
    protected Creature m_targetCreature;
    /// <summary>
    /// Game time at which the last attack animation stopped. CanGoToNext blocks a new attack for
    /// 0.2 seconds after it.
    /// </summary>
    protected float m_lastAttackTime;                                               //上一次攻击结束时间
    protected float m_warngingTime;
    /// <summary>
    /// Incremented each time UpdateResetAttack sees the attack animation stop, and reset to 0 by
    /// Init.
    /// </summary>
    protected int m_attackNum;                                                      //攻击次数
    /// <summary>
    /// While positive, CanGoToNext counts it down by deltaTime and refuses attacks, and PlayAttack
    /// returns before playing anything.
    /// </summary>
    protected float m_stopLeftTime;                                                 //剩余停留时间
    protected int m_nearSkillIndex;
    protected int m_farSkillIndex;
    /// <summary>
    /// Set by SetAIState and HandleHitCollider: true in the min-to-max band, false when closer.
    /// </summary>
    protected bool m_isRanged;                                                      //是否远程攻击
    /// <summary>
    /// Gate for ChooseChatState, so the chat state is entered at most once until Init runs again.
    /// </summary>
    protected bool m_hasChatted;                                                    //是否已经对话
    /// <summary>
    /// CanBehaviour forces idle and skips all AI decisions while game time is below this value.
    /// </summary>
    protected float m_chatingEndTime;                                               //对话结束时间
    protected float m_currentMoveBeginTime;                                         //当前一段移动开始时间
    protected float m_nextStopBehaviourTime;

    private static Dictionary<string, List<CCombo>> m_comboDictionary = new Dictionary<string, List<CCombo>>();

    /// <summary>
    /// -1 is the reset value that Init writes, and UpdateResetAttack writes again whenever an
    /// attack animation stops.
    /// </summary>
    private float m_nextStopDistance = -1;                                          //下一次@停下来@的距离
    private Vector3 m_preStopPos = Vector3.zero;                                    //上一次@停下来@的位置

    /// <summary>
    /// 获取目标对象,已经@废弃@
    /// </summary>
    /// <returns>The cur target.</returns>
    public GameObject GetCurTarget()
    {
        // Stays null until an Update gets past its early returns and UpdateGetHeroGB runs.
        return m_targetGB;
    }

    /// <summary>
    /// 连击
    /// </summary>
    private Dictionary<string, CCombo> m_combos = new Dictionary<string, CCombo>();

    /// <summary>
    /// 冷却中技能
    /// </summary>
    public Dictionary<string, EvalueVector2> m_coolDownSkillDic = new Dictionary<string, EvalueVector2>();

	// Use this for initialization
	protected void Start()
    {
        

        // FightLogic's start-up runs first. Init then reads m_currentTrans and m_creature, which
        // this class never assigns.
        base.Start();
        Init();
	    // 0 is the normal value. Update sets 1 once a PVP loss makes it play the victory
	    // animation.
	    m_aniState = 0;
	    m_eventSystem = GameRoot.GetGameSystem<EventSys>();
	    if (m_eventSystem != null)
	    {
	       
            // The lambdas cast the event payloads: GamePause expects a bool in p1, and
            // TeamFuBenGotoScene expects two Vector3 values. A payload of any other type throws
            // InvalidCastException inside the handler.
            m_eventSystem.AddHander(EEventType.GamePause,(eventId, p1, p2) => { HandlePause((bool)p1); });
	        m_eventSystem.AddHander(EEventType.TeamFuBenGotoScene, (eventId, p1, p2) => { HandleTeamFuBenGoToScene((Vector3) p1, (Vector3) p2); });
	        // The combo component is fetched only when the event system exists. GotoFirstAttack
	        // and CheckNextAttackInput dereference it.
	        m_comboSkill = gameObject.GetComponent<MonsterComboSkill>();

	    }
        
	}

	/// <summary>
	/// Places the creature at startPos, faces it toward endPos and sets it moving at a fixed speed
	/// of 6 instead of m_pmData's move speed. The team-dungeon scene event calls it, because Update
	/// does nothing in that game type.
	/// </summary>
	protected void MoveToPos(Vector3 startPos, Vector3 endPos)
	{
	    m_currentTrans.position = startPos;
	    SetQuaterniton(startPos, endPos);
	    m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
	    m_creature.m_speed = 6;
	}

    private void HandleTeamFuBenGoToScene(Vector3 startPos, Vector3 endPos)
    {
        MoveToPos(startPos, endPos);
    }

	/// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        // Returns all AI, movement, chat and target fields to their starting values. It is public,
        // so it can be called again to reset a reused creature.
        m_currentAiState = AI_State.AS_StandBy;
        m_lastAttackTime = 0;
        m_warngingTime = 0;
        m_attackNum = 0;
        m_stopLeftTime = 0;

        m_nearSkillIndex = 0;
        m_farSkillIndex = 0;

        m_isRanged = false;
        m_hasFocusPoint = false;
        m_offsetPoint = Vector3.zero;

        m_nextStopDistance = -1;
        m_preStopPos = Vector3.zero;

        m_nextStopBehaviourTime = 0;
        m_hasChatted = false;
        m_chatingEndTime = 0;

        m_currentMoveBeginTime = 0;
        m_currentMoveDuration = 3;

        m_targetGB = null;
        m_targetTrans = null;
        m_targetCreature = null;

        // Needs a CPlayerMonster on the same GameObject. m_pmData holds that component's data
        // object, so the distances written below change the monster's data.
        var monster = gameObject.GetComponent<CPlayerMonster>();
        m_pmData = monster.m_pmData;

        // Fixes the attack band at 1.9 to 4.0 whatever the data held. m_initAttackDistance is not
        // set here and still comes from the data.
        m_pmData.m_minAttackDistance = 1.9f;
        m_pmData.m_maxAttackDistance = 4.0f;

        m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Enemy");
        m_mineCampType = EnumCampType.ECT_Enemy;

    }


	/// <summary>
    /// 定时处理自身情况
    /// </summary>
	protected virtual void Update()
    {
	    // In the team dungeon the whole method returns, including base.Update, so neither AI nor
	    // FightLogic per-frame work runs. Movement there comes only from the TeamFuBenGotoScene
	    // event.
	    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
	    {
	        return;
	    }

	    // This block does not return, so while the level stays in this state the victory animation
	    // is started again every frame and the rest of Update still runs.
	    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose)
	    {
	        m_aniState = 1;
	        var aniMgr1 = GetComponent<AnimMgr>();
	        aniMgr1.PlayVictory();
	        aniMgr1.PlayVictoryEnd = null;
	    }


		if ( GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause
	                || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
	                || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            // Clears the attack and forces idle only on the first frame of these states. Later
            // frames find the creature idle and just return before base.Update.
            if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Idle)
            {
                ClearAttack(false);
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }

            return;
        }

        if (m_creature != null && m_creature.m_isPeerlessTime)
	    {
	        return;
	    };

	    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return;
        }


        // The target is found first because every later step reads m_targetTrans. UpdateCD runs
        // after UpdateAttack, so a cooldown added this frame is already reduced by this frame's
        // deltaTime.
        UpdateGetHeroGB();                                                                  //获取主角对象
        UpdateResetAttack();                                                                //重置连击
        UpdateAttack();                                                                     //coolDown连击skill
        UpdateCD();                                                                         //更新技能cd

        // AI state and behaviour are skipped when blocked, but base.Update still runs every frame
        // that reaches here.
        if (CanBehaviour())
        {
            UpdateAIState();
            UpdateAIBehaviour();
        }
        base.Update();
	}

	/// <summary>
    /// 获取主角GB
    /// </summary>
	private void UpdateGetHeroGB()
    {
        // Searches only while the cached object reads as null. Unity's == also treats a destroyed
        // object as null, so a destroyed target triggers a new search.
        if (null == m_targetGB)
        {
            m_targetGB = GameObject.FindGameObjectWithTag("Player");
            m_targetTrans = m_targetGB.transform;
            m_targetCreature = m_targetGB.GetComponent<Creature>();
        }
    }

	/// <summary>
    /// 重置连击
    /// </summary>
	private void UpdateResetAttack()
    {
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }

        // Collapse and kneel poses are left alone, so a stopped clip does not cut them back to
        // idle.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Collapse
			|| m_creature.CreatureState == Creature.CreatureGameState.CGS_Kneel)
		{
			return;
		}

        // Once the layer-0 clip has stopped, the attack is closed out. The creature returns to
        // idle, the stop time and attack count are recorded, and StopAllCoroutines ends every
        // coroutine on this component, including ones FightLogic started.
        if (m_animMgr.IsStop(0))
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            m_lastAttackTime = GameRoot.m_gameTime;
            m_currentSkill = null;
            m_hasFocusPoint = false;
            m_nextStopDistance = -1;
            m_attackNum++;
            StopAllCoroutines();
            this.ClearWarningObject();
        }

    }

	/// <summary>
    /// 检查是否可以做出AI行为
    /// </summary>
	private bool CanBehaviour()
	{
		// Checks run in order, and the first failing check decides the result. The dead-target,
		// stand-by or pause level, and chatting cases also force idle so the creature stops
		// moving. The no-control, invincible and QTE cases leave the current state as it is.
		if (m_creature.DontControlState())
		{
			return false;
		}

		if (m_creature.GetInvincilbe())
		{
			return false;
		}

		if (m_targetCreature == null || m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

			return false;
		}

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

			return false;
		}

        if (GameRoot.m_gameTime < m_chatingEndTime)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

            return false;
        }

		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
		{
			return false;
		}

		return true;
	}

	/// <summary>
    /// 更新AI状态
    /// </summary>
	private void UpdateAIState()
    {
		// Measures flat distance to the target plus m_offsetPoint, so an offset makes the creature
		// approach a point beside the target instead of the target itself.
		float distance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position);

        SetAIState(distance);
    }

    /// <summary>
    /// 暂停响应
    /// </summary>
    /// <param name="isPause"></param>
	protected override void HandlePause(bool isPause)
	{
		// Pausing zeroes animator speed and movement. Resuming sets movement speed to 1 rather
		// than the data's move speed; MoveToPos restores the real speed the next time it runs.
		// During peerless time the resume is skipped and everything stays frozen.
		if (isPause)
		{
			m_animMgr.m_animator.speed = 0;
			m_creature.m_speed = 0;
		}
		else
		{
		    if (m_creature.m_isPeerlessTime)
		    {
		        return;
		    }

			m_animMgr.m_animator.speed = 1;
			m_creature.m_speed = 1;
		}
	}

    public void ClearWarningObject()
    {  
    }

	/// <summary>
    /// 设置AI状态
    /// </summary>
	protected virtual void SetAIState(float distance)
    {
        // ChangeAIState resets CreatureState to idle on every call, and this method calls it on
        // every path except moving-but-out-of-range. While moving, the move continues until
        // distance drops into the melee range or the shrunken ranged band. Example with min 1.9
        // and max 4.0: 3.5 keeps moving, 2.5 gives a ranged attack and 1.0 gives melee.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            if (distance >= m_pmData.m_minAttackDistance && distance <= m_pmData.m_maxAttackDistance * SAFE_DISTANCE)
            {
                m_isRanged = true;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else if (distance <= m_pmData.m_minAttackDistance)
            {
                m_isRanged = false;
                ChangeAIState(AI_State.AS_AttackHero);
            }

        }
        else
        {

            // When not moving and m_initAttackDistance is 1.0: 1.5 moves in, 3.0 is a ranged
            // attack, 0.5 is melee and 5.0 moves in. A distance exactly equal to min matches this
            // first branch and moves.
            if (distance > m_pmData.m_initAttackDistance && distance <= m_pmData.m_minAttackDistance)
            {
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
            else if (distance >= m_pmData.m_minAttackDistance && distance <= m_pmData.m_maxAttackDistance)
            {
                m_isRanged = true;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else if (distance < m_pmData.m_initAttackDistance)
            {
                m_isRanged = false;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else
            {
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
        }
        
        // Runs after the state is chosen so a pending chat can override it. ChooseChatState writes
        // the state directly without resetting the creature to idle.
        if (m_pmData.m_willChat)
        {
           ChooseChatState();
        }
    }

	/// <summary>
    /// 更新AI状态的行为
    /// </summary>
	private void UpdateAIBehaviour()
    {
        // Runs the behaviour of the state SetAIState just chose. Each case sets CreatureState
        // itself or starts an attack through the key pipeline.
        switch (m_currentAiState)
        {
            case AI_State.AS_AttackHero:    //攻击
                HandleAttack();
                break;
            case AI_State.AS_StandBy:       //待机
                HandleStandBy();
                break;
            case AI_State.AS_Escape:        //伏点
                HandleEscape();
                break;
            case AI_State.AS_MoveToPosition:  //移动到主角身边
                HandleMoveToPos();
                break;
            case AI_State.AS_IsChating:       //聊天
                HandleChating();
                break;
            case AI_State.AS_FollowHero:      //跟随玩家
                HandleFollowing();
                break;
            default:
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                break;
        }

    }

    /// <summary>
    /// 待机状态的行为
    /// </summary>
    protected virtual void HandleStandBy()
    {
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        m_creature.m_speed = 0f;
    }

    /// <summary>
    /// 跟随状态的行为
    /// </summary>
    protected virtual void HandleFollowing()
    {
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
    }

    /// <summary>
    /// 聊天状态的行为
    /// </summary>
    protected virtual void HandleChating()
    {
        // A value of 0 holds the creature idle for WAIT_TIME, and -1 does nothing. Any other value
        // is used as a key into m_skillDic; if the key is absent, nothing plays but the chat is
        // still marked done and the UI event still fires.
        switch (m_pmData.m_chatAnim)
        {
            case 0:
               
                m_chatingEndTime = GameRoot.m_gameTime + WAIT_TIME;
                break;
            case -1:
                break;
            default:
                {
                    if (m_skillDic.ContainsKey(m_pmData.m_chatAnim))
                    {
                        m_currentSkill = m_skillDic[m_pmData.m_chatAnim];
                        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
                        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
                    }
                }
                break;
        }

        // Set before the event is raised so the next SetAIState does not re-enter the chat state.
        m_hasChatted = true;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowMonsterChat, m_creature, m_pmData);
    }

    protected void HandleAttack()
    {
        //判断是否可以进行下一个攻击
        if (!CanGoToNext())
        {
            return;
        }
        //选择技能
        ChooseSkill();
    }

    /// <summary>
    /// 可以进行下一个动作
    /// </summary>
    /// <returns><c>true</c>, if go to next was cand, <c>false</c> otherwise.</returns>
    protected bool CanGoToNext()
    {
        // All blockers are checked instead of returning at the first one. This keeps the stop
        // timer counting down and still turns the creature on frames that cannot attack. Example:
        // an attack that ended 0.15 seconds ago fails the 0.2-second gap, and the creature goes
        // idle.
        bool canNext = true;

        if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)       //站起来吧
        {
            canNext = false;
        }

        //两个技能间间隔太短
        if ((GameRoot.m_gameTime - m_lastAttackTime) <= 0.2f)
        {
            canNext = false;
        }

        if (m_stopLeftTime > 0)                                          //还有停留时间
        {
            m_stopLeftTime -= Time.deltaTime;
            canNext = false;
        }

        if (!canNext)
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

        //转身朝向
        SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
        // Moves part of the way toward the target rotation each frame. At 60 fps the factor is
        // about 0.42, so the turn completes within a few frames.
        m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25);

        return canNext;
    }
    
    /// <summary>
    /// 获取当前技能
    /// </summary>
    protected void GetCurrentSkill()
    {
        // Copies the skill from the current combo step; m_currAttack must be set before this is
        // called.
        m_currentSkill = m_currAttack.m_skill;
    }

    //当方块技能打断的时候需要清除下个技能的BUFFER
    /// <summary>
    /// 移除当前Buffer技能
    /// </summary>
    private void RemoveCurrentSkillBuff()
    {
        // Buffs are kept when the previous buff combo's next step is the attack now playing.
        // Otherwise each buff whose id is in the previous skill's buff list and that lacks a
        // BCT_BuffEffect condition is removed from the creature's initial buff list. The inner
        // loop walks downward so removals do not shift entries it has yet to check.
        if (m_currentBuffCombo != null && m_currAttack != null && m_currentBuffCombo.m_nextAttack == m_currAttack)
        {
            return;
        }

        List<BuffData> initBuffs = m_creature.m_initBuffList;
        for (int i = 0; i < m_currentSkillBuffList.Count; i++)
        {
            for (int j = initBuffs.Count - 1; j >= 0; j--)
            {
                if (initBuffs[j].m_buff.m_id == m_currentSkillBuffList[i] && !initBuffs[j].m_buff.HasCondition(CBuffSys.BuffConditionType.BCT_BuffEffect))
                    m_creature.m_initBuffList.Remove(initBuffs[j]);
            }
        }
    }

    /// <summary>
    /// 播放攻击动画
    /// </summary>
    protected override void PlayAttack()
    {
        // Faces the player target and loads the skill before the stop-time check, so a blocked
        // call still leaves m_currentSkill updated.
        m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(m_currentTrans);
        GetCurrentSkill();
        if (m_stopLeftTime > 0)
        {
            return;
        }
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

        //播放攻击动画,并且移除之前Buffer技能
        RemoveCurrentSkillBuff();
        // Remembered so the next PlayAttack's RemoveCurrentSkillBuff knows which buffs belonged to
        // this step and whether the chain continued.
        m_currentSkillBuffList = m_currentSkill.m_buffID;
        m_currentBuffCombo = m_currAttack;
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);


        // Clears the pending key on the last step of a chain, so UpdateAttack does not continue
        // it.
        if (m_currAttack.m_nextAttack == null)
            m_pressAttackKey = "";

        //如果是蓄力技能的话,紧接时添加失败类型记录以及keep技能的key
        if (m_currAttack.m_skill.m_chargeSkillType)
        {
            // Records the charge step's buffs and key. If a release has already happened, the
            // charge cooldown is put in place at once.
            m_chargeSkillBuffId.AddRange(m_currAttack.m_skill.m_buffID);
            m_chargekey = m_currAttack.m_triggerKey;
            if (m_isChargeSkillRelease)
            {
                //先添加一次CD，之后再判断蓄力时间，判断是否充满，然后清除CD添加新的CD
                AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
            }
        }

        //有持续时间
        if (m_currAttack.m_skill.m_duration != 0)
        {
            // Sustained skills get repeated hit info. After a release they carry the stored charge
            // percent; otherwise the percent is 0.
            if (m_isChargeSkillRelease)
            {
                AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength,m_chargeskillPrecent);
            }
            else
            {
                AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, 0);
            }

            if (m_currentSkill.m_coolDownTime > 0)
                AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, m_currAttack.m_totalTime);
        }
        else  //无持续时间
        {
            if (m_currentSkill.m_coolDownTime > 0)
            {
                //蓄力技能第一次添加技能CD
                if (m_currentSkill.m_chargeSkillType)
                {
                    // A total of float.MaxValue makes the entry's remaining time MaxValue, which
                    // subtracting deltaTime cannot lower in float precision. The key stays on
                    // cooldown until a release replaces the entry with (cooldown, cooldown).
                    AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, float.MaxValue);
                    m_chargeSkillCollDownTime = m_currentSkill.m_coolDownTime;
                    m_chargeSkillTotalTime = m_currAttack.m_totalTime;
                }
                else
                    AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, m_currAttack.m_totalTime);
            }
            
            // Single-hit skills register one attack using the larger of the two constant
            // percentages.
            AddAttackInfoList(Mathf.Max(ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent), ConstantsData.GetValue(20007)));
        }

        
    }

    /// <summary>
    /// 处理蓄力技能的伤害
    /// </summary>
    /// <param name="percent"></param>
    private void HandleChargeSkillDamage(float percent)
    {
        // Raises the percent to the configured minimum; for example, minimum 0.3 and input 0.1
        // store 0.3. The value is kept only while an attack and a skill are current.
        float minDamgePer = ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent);        
        if (percent < minDamgePer)
        {
            percent = minDamgePer;
        }

        if (m_currAttack != null && m_currentSkill != null)
        {
            m_chargeskillPrecent = percent;
        }
        

    }

    /// <summary>
    /// 设置玩家碰撞层
    /// </summary>
    /// <param name="ingore"></param>
    private void SetPlayerIngoreBlock(bool ingore)
    {
        // PVP leaves the layer unchanged. Otherwise it toggles between the skill-ignore-block
        // layer and the "Player" layer, not the "Enemy" layer that Init sets.
        if (m_isPVP)
        {
            return;
        }

        if (ingore)
        {
            m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
        }
    }


    /// <summary>
    /// 逃跑状态的行为
    /// </summary>
    protected void HandleEscape()
    {
    }

    /// <summary>
    /// 移动到位置状态的行为
    /// </summary>
    protected void HandleMoveToPos()
	{


		// When the leg time runs out, a new offset and duration are picked and movement waits one
		// frame. Because Init zeroes m_currentMoveBeginTime, the first call after game time 3
		// re-picks at once.
		if (GameRoot.m_gameTime - m_currentMoveBeginTime >= m_currentMoveDuration)
		{

            ChooseMoveStyle(0);
			m_currentMoveBeginTime = GameRoot.m_gameTime;

			return;
		}



		MoveToPos();
	}

    /// <summary>
    /// 向主角移动过去
    /// </summary>
	protected void MoveToPos()
	{
        
        // Steers toward the target plus offset at the data's total move speed. The actual motion
        // is applied elsewhere from CreatureState and m_speed.
        SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
		m_creature.m_speed = m_pmData.m_moveSpeed.m_totalValue;
    }

    /// <summary>
    /// 选择移动的方式
    /// </summary>
    protected void ChooseMoveStyle(float redius)
    {
       // Picks a point on a circle: x is uniform in [-r, r], y is sqrt(r² - x²), and a coin flip
       // chooses y's sign. Example r = 2, x = 1.2 gives y = ±1.6. The int overloads return 2 or 3
       // seconds and 0 or 1, because their upper bound is exclusive.
       Vector2 point = Vector2.zero;
	   point.x = UnityEngine.Random.Range(-redius,redius);
       point.y = Mathf.Sqrt(redius * redius - point.x * point.x);
       point.y = UnityEngine.Random.Range(0,2) == 1? point.y : -point.y;
       m_offsetPoint = new Vector3(point.x,0,point.y);

	   m_currentMoveBeginTime = GameRoot.m_gameTime;
	   m_currentMoveDuration = UnityEngine.Random.Range(2,4);
       SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
    }

    /// <summary>
    /// 碰撞对象
    /// </summary>
    /// <param name="hitTrans"></param>
	public virtual void HandleHitCollider(Transform hitTrans = null)
    {
        // Measures distance to the raw target position without the offset. The melee limit here is
        // m_initAttackDistance scaled by SAFE_DISTANCE. Any other distance restarts the move leg
        // with a zero offset.
        if (hitTrans == null || m_targetTrans == null)
        {
            return;
        }

        var dis2Target = GetDistance(m_currentTrans.position, m_targetTrans.position);
        if (dis2Target >= this.m_pmData.m_minAttackDistance && dis2Target <= this.m_pmData.m_maxAttackDistance * SAFE_DISTANCE)
        {
            m_isRanged = true;
            ChangeAIState(AI_State.AS_AttackHero);
        }
        else if (dis2Target <= this.m_pmData.m_initAttackDistance * SAFE_DISTANCE)
        {
            m_isRanged = false;
            ChangeAIState(AI_State.AS_AttackHero);

        }
        else
        {
            ChooseMoveStyle(0);
        }

        
    }

    /// <summary>
    /// 播放唤醒技能
    /// </summary>
    public void PlayWakeUpSkill()
    {
        // Builds a CSkill directly instead of taking one from a combo. It plays it as a fight
        // animation, faces the player target and registers one attack with percent 0.
        m_currentSkill = new CSkill(101,0);
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(m_currentTrans);
        AddAttackInfoList(0);
    }

    /// <summary>
    /// 设置转动
    /// </summary>
    /// <param name="fromVect"></param>
    /// <param name="toVect"></param>
    protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
	{
        // Flattens both points so the rotation only yaws. The 0.00001 squared-length limit (about
        // 0.003 units) avoids LookRotation on a zero vector and keeps the previous rotation when
        // the points coincide.
        fromVect.y = 0;
        toVect.y = 0;
		if ((toVect - fromVect).sqrMagnitude > 0.00001f)
		{
			m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
		}
	}


    /// <summary>
    /// 获取距离
    /// </summary>
    /// <param name="pos1"></param>
    /// <param name="pos2"></param>
    /// <returns></returns>
	protected float GetDistance(Vector3 pos1, Vector3 pos2)
	{
	    // Height is ignored: (0,0,0) to (3,5,4) gives 5.
	    float distance = 0.0f;
        pos1.y = 0;
        pos2.y = 0;
	    distance = (pos2 - pos1).magnitude;
	    return distance;
	}


    /// <summary>
    /// 改变AI状态
    /// </summary>
    /// <param name="state"></param>
	protected void ChangeAIState(AI_State state)
    {
        // Every state change also resets the creature to idle. The chosen behaviour then sets move
        // or fight again in the same frame.
        m_currentAiState = state;
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    /// <summary>
    /// 怪物对话触发检测
    /// </summary>
    protected virtual void ChooseChatState()
    {
        // Only the begin-move trigger (0) is handled, and it switches to chatting once. Any other
        // trigger value does nothing, and the current movement state is not checked.
        int chatTriggerType = (int)m_pmData.m_chatTriggerType;
        switch (chatTriggerType)
        {
            case (int)ChatTriggerType.CTT_BeginMove:
                if(!m_hasChatted)
                    m_currentAiState = AI_State.AS_IsChating;
                break;
        }
    }

    //处理技能CD状态
    //判断技能CD状态需要倒计时，更新技能CD状态
    private void UpdateCD()
    {
        // Builds a new dictionary instead of editing the one being enumerated, which would throw.
        // Each remaining time x loses deltaTime, y is copied, and entries at or below zero are
        // dropped. Example: AddCD("1", 2, 1.5) stores (3.5, 2), and key "1" becomes usable about
        // 3.5 seconds later.
        Dictionary<string, EvalueVector2> dicResult = new Dictionary<string,EvalueVector2>();
        foreach (var item in m_coolDownSkillDic)
        {
            string key = item.Key;
            float value = item.Value.x;
            value -= Time.deltaTime;
            if (value > 0)
            {
                dicResult.Add(key, new EvalueVector2(value, item.Value.y));
            }
        }
        m_coolDownSkillDic.Clear();
        m_coolDownSkillDic = dicResult;
    }

    /// <summary>
    /// 添加技能CD，表示该技能不可用
    /// </summary>
    /// <param name="key"></param>
    /// <param name="leftTime"></param>
    private void AddCD(string key, float leftTime, float totalTime,bool isChargeSkill = false)
    {
        // A normal add never overwrites an existing entry, so a skill already cooling keeps its
        // earlier time. A charge add always ends with (leftTime, leftTime), dropping the total
        // time. If the key was absent, the entry added a line earlier is replaced at once.
        if (!m_coolDownSkillDic.ContainsKey(key))
             m_coolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime, leftTime));
        //如果是蓄力技能则第二次添加的时候移除之前的CD重新添加新的
        if (isChargeSkill)
        {
            if (m_coolDownSkillDic.ContainsKey(key))
            {
                m_coolDownSkillDic.Remove(key);
                m_coolDownSkillDic.Add(key, new EvalueVector2(leftTime, leftTime));
                  
            }
        }
    }


    /// <summary>
    /// ai接收到的消息
    /// </summary>
    /// <param name="msgType"></param>
    public void HandleEvent(SkillMessageType msgType)
    {
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            // A release dropped here still gives the charge key its real cooldown.
            if (msgType == SkillMessageType.ReleaseSkillBtn && !string.IsNullOrEmpty(m_chargekey))
            {
                AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                m_chargekey = "";
            }
            return;
        }

        // Skill buttons map to the key strings the combo table uses: "X" is normal attack, and "1"
        // to "3", "4", "5", "9", "10" and "11" are the other buttons. All of them go through
        // SetPressAttackKey and its cooldown check.
        string str = "";
        switch (msgType)
        {
            case SkillMessageType.NormalAttack:
                SetPressAttackKey("X");
                break;
            case SkillMessageType.Charge:
                SetCharge();
                break;
            case SkillMessageType.Clear:
                // Clears only a pending normal attack; a queued skill key is kept.
                if (m_pressAttackKey == "X")
                    m_pressAttackKey = "";
                break;
            case SkillMessageType.Skill01:
                str = "1";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.Skill02:
                str = "2";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.Skill03:
                str = "3";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.Dodge:
                str = "5";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.Resurrect:
                str = "9";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.CallCard:
                str = "4";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.ChangeWeapon1:
                str = "10";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.ChangeWeapon2:
                str = "11";
                SetPressAttackKey(str);
                break;
            case SkillMessageType.ReleaseSkillBtn:
                // The flag is set before release handling, so GotoNextAttack takes its normal path
                // instead of the charged-damage branch and skips a following charge step.
                m_isChargeSkillRelease = true;
                HandleChargeSkillRelease();
                break;
            case SkillMessageType.ReleaseParry:
                
                break;
        }
    }

    //蓄力技能松开按键的时候需要算CD时间
    private void HandleChargeSkillRelease()
    {
        // Acts only when the current combo step is a charge skill. It announces the end of the
        // charge, advances the chain and, if the key was not consumed yet, swaps its placeholder
        // cooldown for the real one.
        if (m_currAttack != null && m_currAttack.m_skill.m_chargeSkillType)
        {
            m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currentSkill.m_id, "Enemy");
            m_isSkillInterrupt = true;
            GotoNextAttack(true);
            if (!string.IsNullOrEmpty(m_chargekey))
            {
                AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                m_chargekey = "";    //置空
            }
        }
    }

    /// <summary>
    /// 设置运行连击的命令
    /// </summary>
    /// <param name="key"></param>
    private void SetPressAttackKey(string key)
    {
        // Keys on cooldown are ignored, and a pending "6" cannot be replaced. With no combo
        // running, the key is queued directly.
        if (m_coolDownSkillDic.ContainsKey(key))
        {
            return;
        }

        //6闪不能被改变
        if (m_pressAttackKey == "6")
        {
            return;
        }
        else if (m_currAttack == null)
        {
            m_pressAttackKey = key;
            return;
        }
        else
        {
            // A dodge during a normal-attack step drops the current combo and queues the dodge at
            // once instead of waiting for an input window.
            if (m_currAttack.m_triggerKey == "X" && key == "5")  //翻滚不能叠加翻滚
            {
                m_currAttack = null;
                ClearAttack(false);
				m_pressAttackKey = key;
				return;
            }
            else
            {
                CheckNextAttackInput(key);
            }
        }
    }


    /// <summary>
    /// 检查下个连击指令
    /// </summary>
    /// <param name="pressKey"></param>
    private void CheckNextAttackInput(string pressKey)
    {
        // A follow-up key is accepted only when none is pending and the animation time lies inside
        // the skill's input window. Outside that window a "4" key still raises the call-card UI
        // event and puts the weapon-0 "4" combo on cooldown without playing it.
        if (m_currAttack != null && m_currAttack.m_skill != null && m_pressAttackKey == "")            //技能不为空并且无指令状态
        {
            if (m_animMgr.m_animator != null)
            {
                AnimatorStateInfo animaInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                var result = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_inputTime.x, m_currAttack.m_skill.m_inputTime.y);
                if (result)
                {
                    m_pressAttackKey = pressKey;
                }
                else
                {
                    if (pressKey == "4")
					{
						m_eventSystem.AddEventNow(EEventType.UI_Msg_CallCard, m_creature, null);
						CCombo skillCall = m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(0, "4", 0);
						this.AddCD(skillCall.m_triggerKey, skillCall.m_skill.m_coolDownTime, skillCall.m_totalTime);
                    }
                }
            }
        }
        else
        {
            if (pressKey == "4")
            {
                m_eventSystem.AddEventNow(EEventType.UI_Msg_CallCard, m_creature, null);
                CCombo skillCall = m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(0, "4", 0);
                this.AddCD(skillCall.m_triggerKey, skillCall.m_skill.m_coolDownTime, skillCall.m_totalTime);
            }
        }
    }


    /// <summary>
    /// 设置蓄力指令(Charge)
    /// </summary>
    private void SetCharge()
    {
        // Queues a normal attack only when no follow-up step exists and no "6" is pending.
        if ((m_currAttack == null || m_currAttack.m_nextAttack == null) && m_pressAttackKey != "6")   //准备闪避的时候不允许蓄力指令
        {
            m_pressAttackKey = "X";
        }
    }

    //非冷却状态
    private bool CheckCanPlaySkill(string key)
    {
        return !m_coolDownSkillDic.ContainsKey(key);
    }

    /// <summary>
    /// 从备选技能表中选择技能
    /// </summary>
    private void ChooseSkill()
    {
        // Turns instantly toward the target, then marks which of skills "1" to "3" are off
        // cooldown. If none is ready, or the random delay since the last skill pick has not
        // passed, it sends a normal attack.
        SetTransRotate(this.transform);
        bool[] skilllist;                               //备选技能表
        bool[] skills = new bool[4];
        skilllist = skills;
        int pool = 0;
        if (CheckCanPlaySkill("1"))
        {
            skilllist[0] = true;
            pool++;
        }
        if (CheckCanPlaySkill("2"))
        {
            skilllist[1] = true;
            pool++;
        }
        if (CheckCanPlaySkill("3"))
        {
            pool++;
            skilllist[2] = true;
        }
        if (pool == 0 || GameRoot.m_gameTime - m_startTime < m_delay)
        {
            HandleEvent(SkillMessageType.NormalAttack);
            return;
        }
        m_startTime = GameRoot.m_gameTime;
        // m_startTime and m_delay change only when a skill is picked, so the 0 to 1 second gap
        // spaces skill picks, not normal attacks.
        m_delay = UnityEngine.Random.Range(0f, 1f);
        int type = UnityEngine.Random.Range(0, 4);
        // Index 3 is never marked, but the loop also stops on 3, so it always ends with a ready
        // skill or a normal attack. Example: with only "2" ready, draws repeat until 1 or 3,
        // giving skill 2 or a normal attack with equal chance.
        while (!skilllist[type] && type != 3)
        {
            type = UnityEngine.Random.Range(0, 4);
        }
        switch (type)
        {
            case 0:
                HandleEvent(SkillMessageType.Skill01);
                break;
            case 1:
                HandleEvent(SkillMessageType.Skill02);
                break;
            case 2:
                HandleEvent(SkillMessageType.Skill03);
                break;
            case 3:
                HandleEvent(SkillMessageType.NormalAttack);
                break;
        }

    }

    protected void SetTransRotate(Transform selfTrans)
	{
		// Reads the target's position directly from m_targetGB, so the target must already be
		// cached.
		Vector3 vector = m_targetGB.transform.position;
		Vector3 vector2 = vector - selfTrans.position;
		vector2.y = 0f;
		if (vector2.sqrMagnitude > 1E-05f)
		{
			Quaternion rotation = Quaternion.LookRotation(vector2);
			selfTrans.transform.rotation = rotation;
		}
	}

    /// <summary>
    /// 进行首招
    /// </summary>
    protected void GotoFirstAttack()
    {
        int weaponID = m_pmData.m_weaponID;
        // Looks up the opening combo step from the monster's weapon, the pending key and the
        // distance to the player target.
        m_currAttack = m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(weaponID, m_pressAttackKey, CAutoFocusTarget.m_playerTarget.GetAttackDistance(m_currentTrans));

        if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            m_currentSkill = m_currAttack.m_skill;

            //播放攻击和特效
            PlayAttack();
        }

        if (m_currAttack != null && m_currAttack.m_skill != null && m_currAttack.m_skill.m_chargeSkillType)     //蓄力技能启动
        {
            // A charge opener schedules its own release after the skill's charge time, so an AI
            // charge always ends through HandleEvent(ReleaseSkillBtn).
            TimerSys.Instance.AddTimerEventByLeftTime(() => HandleEvent(SkillMessageType.ReleaseSkillBtn), m_currAttack.m_skill.m_chargetSkillTime);
        }

    }

    /// <summary>
    /// 进行下招
    /// </summary>
    protected void GotoNextAttack(bool isCharget = false)
    {

        //增加一种情况，方块蓄力技能第一次可以蓄满
        if (m_currAttack != null && m_currAttack.m_skill.m_isChargeSkillDamage && m_currAttack.m_skill.m_duration != 0 && !m_isChargeSkillRelease)
        {
            // Applies to a charged-damage, sustained step that has not been released. Calls
            // without isCharget, such as the one from UpdateAttack, return here, so a repeated key
            // press does not advance it. With the flag set, it moves to the next step, replaces
            // that key's cooldown and raises the charge-break, weapon-reset and buff-clear events.
            if (!isCharget) return;
            m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
            //上一个方块蓄力技能   蓄力时间到之后，执行下一个技能
            m_currAttack = m_currAttack.m_nextAttack;
            m_currentSkill = m_currAttack.m_skill;
            PlayAttack();
            AddCD(m_currAttack.m_triggerKey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime,true);
            m_eventSystem.AddEventNow(EEventType.ChargeSkillBreak);
            m_eventSystem.AddEventNow(EEventType.ResetWeaponAnim);
            m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_currAttack.m_skill.m_buffID);
            return;
        }

        if (m_currAttack.m_nextAttack != null)
        {
            // After a release, a following charge step is skipped. For steps A, B (charge) and C,
            // a release while on A goes straight to C.
            if (m_isChargeSkillRelease && m_currAttack.m_nextAttack.m_skill.m_chargeSkillType)
            {
                m_currAttack = m_currAttack.m_nextAttack.m_nextAttack;
                m_currentSkill = m_currAttack.m_skill;
            }
            else
            {
                m_currAttack = m_currAttack.m_nextAttack;
                m_currentSkill = m_currAttack.m_skill;
            }

            PlayAttack();
        }
    }

    /// <summary>
    /// 连击攻击更新
    /// </summary>
    private void UpdateAttack()
    {
        // isSkillFinished is true while the animation time lies inside the skill's hard-time
        // window, which ends 0.1 early. With no current attack it is false.
        bool isSkillFinished = true;
        if (m_currAttack == null)
        {
            isSkillFinished = false;
        }
        else if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            isSkillFinished = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y - 0.1f);
        }

        if (m_pressAttackKey != "" && !isSkillFinished) //有连击输入信号
        {
            // A pending key starts a new chain when no combo runs, the chain has no next step, or
            // the key differs from the current trigger key. Otherwise it continues the chain.
            if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
            {
                GotoFirstAttack();
            }
            else
            {
                GotoNextAttack();
            }

        }
        else
        {
            CheckResetAttack();
        }
    }


    /// <summary>
    /// 检测连击重置
    /// </summary>
    private void CheckResetAttack()
    {
        // Sustained skills pass their duration to SetIdle. When that leaves the creature out of
        // fight, every combo and charge field is cleared, so the next key starts a fresh chain.
        if (m_currentSkill != null && m_currentSkill.m_duration != 0)
        {
            SetIdle(m_currentSkill.m_duration);
        }
        else
        {
            SetIdle();
        }

        if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight)        //不在战斗中
        {
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;
            m_isSkillMove = false;
            m_isChargeSkillRelease = false;
            m_chargeSkillBuffId.Clear();
            m_chargeskillPrecent = 0;
        }
    }

    //玩家怪物技能判断
    private void SetIdle(float time = 0)
    {
        // Goes idle only after the clip stops. Reaction states such as hit, victory, dizzy or
        // frozen are kept, and fight is kept while a queued key has a next step to continue into.
        if (!m_animMgr.IsStop(time))
        {
            return;
        }
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Resurrect
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return;
        }
        if (m_pressAttackKey != "" && m_currAttack != null && m_currAttack.m_nextAttack != null)
        {
            return;
        }
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
       
    }


    #region 连击技能特殊处理
    /// <summary>
    /// 动画状态
    /// </summary>
    private int m_aniState;

    /// <summary>
    /// 是否是蓄力技能被释放了
    /// </summary>
    private bool m_isChargeSkillRelease;
    /// <summary>
    /// 蓄力技能剩余CD
    /// </summary>
    private float m_chargeSkillCollDownTime;
    /// <summary>
    /// 蓄力技能总时间
    /// </summary>
    private float m_chargeSkillTotalTime;
    /// <summary>
    /// 蓄力时间百分比
    /// </summary>
    private float m_chargeskillPrecent;


    /// <summary>
    /// 是否设置了保存的位置
    /// </summary>
    private bool m_hasFocusPoint = false;

   
    /// <summary>
    /// 起始时间
    /// </summary>
    private float m_delay, m_startTime;


    #endregion

    #region 技能僵直处理
    /// <summary>
    /// 技能僵直的时候为了方便在于的下一连击的时候移除这个连击需要的BUFF
    /// </summary>
    public bool m_isSkillMove;

    /// <summary>
    /// 怪物连击
    /// </summary>
    private MonsterComboSkill m_comboSkill;

    #endregion

    /// <summary>
    /// 当前技能Bufflist
    /// </summary>
    private List<int> m_currentSkillBuffList = new List<int>();

    /// <summary>
    /// 当前Buff技能连击
    /// </summary>
    private CCombo m_currentBuffCombo = null;
}
