/*
 * Acts as the shared base component for every fighting character. It keeps a game-state value that
 * drives animation, drains a queue of incoming hits into damage, hit reactions and death, and
 * moves the body for knockbacks, skill moves and a scripted ride along a line of points. Start
 * subscribes this instance to global events. Update then runs attacked handling, animation sync,
 * victory timing, resurrection, QTE, random animation and buff expiry in that order, and
 * LateUpdate moves the body and snaps it to the ground. Conditional buffs live in m_initBuffList
 * and are copied into the buff system when hit, crit, dodge, HP or timer conditions are met. Most
 * branches depend on the runtime subclass, the PointType in type and the current game type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Creature : TortaDorMonoBehaviour
{
    /// <summary>
    /// Multiplier that turns a weapon set into a skill id in HandleWeaponAnim: skillId = weaponSet
    /// * 1000 + 1, so weapon set 3 reads the weapon animations of skill 3001.
    /// </summary>
    private const int weaponAnimIndex = 1000;
    /// <summary>
    /// Seconds of game time after HandleQTESkillStart before HandleQTEAnim plays the QTE hit
    /// animation on the targeted enemy.
    /// </summary>
    private const float QTEEnemyTime = 0.46667f;
    /// <summary>
    /// Value held in CreatureState. UpdateAnim compares it with the animation manager's state and
    /// plays the matching clip when they differ. The implicit members run from 0 for CGS_None to 22
    /// for CGS_Standby, so the explicit numbers from 23 upward continue the sequence without a gap
    /// or a clash.
    /// </summary>
    public enum CreatureGameState
    {
        CGS_None,
        CGS_Idle,
        CGS_Move,
        CGS_Patrol,
        CGS_Fight,
        CGS_Attacked,
        CGS_Death,
        CGS_Dodge,
        CGS_Resurrect,
        CGS_Invincible,
        CGS_Collapse,
        CGS_Dizziness,
        CGS_Victory,
        CGS_InScene,
        CGS_Login1,
        CGS_Login2,
        CGS_QTE,
        CGS_Frozen,
        CGS_Strop_Start,
        CGS_Strop,
        CGS_Strop_End,
        CGS_Stand,
        CGS_Standby,
        CGS_Fish_SitDown = 23,
        CGS_Fish_Cast = 24,
        CGS_Fish_Stand = 25,
        CGS_Fish_Risetothebait = 26,
        CGS_Fish_Stop = 27,
        CGS_Fish_Finishup = 28,
        CGS_Fish_StopStand = 29,
        CGS_Transfering = 30,
        CGS_Dispapper = 31, // 消失
        CGS_RandomAnimal = 32,  // 随机动画，注意初始化时随机动画数据
        CGS_Kneel = 33,   // 下跪
        CGS_Casual = 34,
    }
    public enum EnumDefIgnoreType
    {
        EDGT_None,
        EDGT_Pysical,
        EDGT_Magic,
    }
    /// <summary>
    /// Numbers match the int m_hardType of CDamageInfo.CHard, which UpdateHard and HandleMove cast
    /// to this enum or compare against these values, so the numbers must stay fixed.
    /// </summary>
    public enum HitType
    {
        HT_None = 0,
        HT_ShowAttackedAnim = 1,
        HT_BeatBack = 2,
        HT_BeatDown = 3,
        HT_BeatFloating = 4,
        HT_Adsorption = 5,
        HT_Rotate = 6,
        HT_RotateMoveDown = 7,
        HT_BossBeatBack = 8,
        HT_BossBeatFloating = 9,
    }
    /// <summary>
    /// Selects which field CanActiveHaveConditions compares against a buff condition's value: the
    /// buff id or the buff's clean type.
    /// </summary>
    private enum eHaveConditionValueType
    {
        HCVT_ID = 0,
        HCVT_Type = 1,
    }
    /// <summary>
    /// In HandleStrop, the guide transform moves on to the next line point once it comes within 0.2
    /// units of the current one.
    /// </summary>
    private const float Min_DistanceToChangePoint = 0.2f;
    /// <summary>
    /// Speed gained per second of ride time on the far part of the ride in StropOneLine: acce =
    /// speed + 1.0 * startTime, so with speed 10 after 2 seconds the guide moves at 12 units per
    /// second.
    /// </summary>
    private const float stropAccelation = 1.0f;
    /// <summary>
    /// Conditional buff templates carried by this creature. When a condition fires,
    /// AddBuffToBuffSys sends a copy to the buff system, and the template stays here unless it is a
    /// resurrect buff or triggers a skill, in which case it is removed.
    /// </summary>
    public List<BuffData> m_initBuffList = new List<BuffData>();
    /// <summary>
    /// Entries staged for removal from m_initBuffList by AddWaitBuff and UpdateNotActiveBuff.
    /// UpdateBuffList removes them later, so the loops that walk m_initBuffList don't lose entries
    /// halfway through.
    /// </summary>
    List<BuffData> m_needRemoveBuffList = new List<BuffData>();
    /// <summary>
    /// Maps an immune buff type to the game time at which the immunity ends. AddImmuneType keeps
    /// the later end time, and CheckImmune deletes an entry only when it is queried after it has
    /// expired.
    /// </summary>
    Dictionary<int, double> m_immuneBuffTypDic = new Dictionary<int, double>();
    public CreatureData m_creatureData;
    public AnimMgr m_animMgr;
    protected Transform m_currentTrans;
    public CharacterController m_characterController;
    /// <summary>
    /// True while at least one LargeSuperArmor = true set is still outstanding, or in 3v3 realtime
    /// PVP while the fight logic reports PVP super armor. When true, it blocks dizziness, freezing
    /// and every hit reaction in UpdateHard.
    /// </summary>
    private bool m_isLargetSuperArmor { get { return m_largeSuperArmorNum > 0 || (RealTimePVPSys.Instance.CheckIs3V3() && m_fightLogic != null && m_fightLogic.m_isRTPVPSuperArmor); } }

    public bool GetTombInvincilbe()
    {
        return m_isTombInvincible;
    }
    public bool GetInvincilbe()
    {
        return m_isInvincible;
    }

    public void SetIsInvincible(bool isInvincible)
    {
        m_isInvincible = isInvincible;
    }

    /// <summary>
    /// Goes through the virtual CreatureState setter, so a subclass override of that setter also
    /// applies here.
    /// </summary>
    public void SetCreatureState(CreatureGameState gameState)
    {
        CreatureState = gameState;
    }


    /// <summary>
    /// Returns false and changes nothing for world-boss monsters, realtime monsters, creatures in
    /// peerless time or in collapse, and for super-armored creatures when turning dizziness on. On
    /// success the flag is stored even for a dead creature, but the state changes only while alive.
    /// Turning dizziness on cancels the current attack and enters CGS_Dizziness. Turning it off
    /// goes back to CGS_Frozen if the creature is still frozen, and otherwise to CGS_Idle.
    /// </summary>
    public bool SetDizziness(bool isDizziness, CBuff buff = null)
    {
        if ((this is CMonster && GameState.m_currentGameType == GameType.TYPE_WorldBoss) ||
            (this is CRTMonster) ||
            m_isPeerlessTime ||
            CreatureState == CreatureGameState.CGS_Collapse ||
            (m_isLargetSuperArmor && isDizziness == true))
        {
            if (m_isLargetSuperArmor)
            {
                Debug.Log("larget super armor");
            }
            return false;
        }

        m_isDizziness = isDizziness;
        if (CreatureState != CreatureGameState.CGS_Death)
        {
            if (!m_isDizziness)
            {
                if (m_isFrozen)
                {
                    CreatureState = CreatureGameState.CGS_Frozen;
                }
                else
                {
                    CreatureState = CreatureGameState.CGS_Idle;
                }
            }
            else
            {
                // Cancels any attack in progress first, so a skill already running doesn't carry
                // on while the creature is stunned.
                if (m_fightLogic != null)
                {
                    m_fightLogic.ClearAttack(false);
                }

                CreatureState = CreatureGameState.CGS_Dizziness;
            }
        }

        return true;
    }

    /// <summary>
    /// Mirror of SetDizziness for freezing, with the same refusal rules. Unfreezing falls back to
    /// CGS_Dizziness if the creature is still dizzy, and otherwise to CGS_Idle. Freezing cancels
    /// the current attack and enters CGS_Frozen; UpdateAnim then stops the animator.
    /// </summary>
    public bool SetFrozen(bool isFrozen)
    {
        if ((this is CMonster && GameState.m_currentGameType == GameType.TYPE_WorldBoss) ||
            (this is CRTMonster) ||
            m_isPeerlessTime ||
            CreatureState == CreatureGameState.CGS_Collapse ||
            (m_isLargetSuperArmor && isFrozen == true))
        {
            if (m_isLargetSuperArmor)
            {
                Debug.Log("larget super armor");
            }
            return false;
        }

        m_isFrozen = isFrozen;
        if (CreatureState != CreatureGameState.CGS_Death)
        {
            if (!m_isFrozen)
            {
                if (m_isDizziness)
                {
                    CreatureState = CreatureGameState.CGS_Dizziness;
                }
                else
                {
                    CreatureState = CreatureGameState.CGS_Idle;
                }

                // UpdateAnim sets the animator speed to 0 for CGS_Frozen and no other code here
                // restores it, so unfreezing must set it back to 1 or the creature stays
                // motionless.
                if (m_animMgr != null && m_animMgr.m_animator != null)
                {
                    m_animMgr.m_animator.speed = 1;
                }

                CDebug.LogError("SetFrozen clear:" + isFrozen);
            }
            else
            {
                if (m_fightLogic != null)
                {
                    m_fightLogic.ClearAttack(false);
                }

                CreatureState = CreatureGameState.CGS_Frozen;
            }
        }

        return true;
    }

    /// <summary>
    /// Count of active large super armor sources. Each true set adds one and each false set removes
    /// one, so sources can overlap: after two true sets and one false set the armor still holds.
    /// The count must be balanced by the callers.
    /// </summary>
    private int m_largeSuperArmorNum;
    public bool LargeSuperArmor
    {
        get
        {
            return m_isLargetSuperArmor;
        }
        set
        {
            if (value == true)
            {
                m_largeSuperArmorNum++;
            }
            else
            {
                m_largeSuperArmorNum--;
            }
        }
    }

    public List<CAttackedInfo> AttInfoList
    {
        get
        {
            return m_attackedInfoList;
        }

        set
        {
            m_attackedInfoList = value;
        }
    }

    /// <summary>
    /// Virtual so that subclasses can react to state changes. Code in this class that reads
    /// m_creatureGameState directly skips any getter override.
    /// </summary>
    public virtual CreatureGameState CreatureState
    {
        get
        {
            return m_creatureGameState;
        }
        set
        {
            m_creatureGameState = value;
        }
    }

    private float _m_speedBonus = 1f;
    /// <summary>
    /// Multiplies the movement speed in HandleAnimalMove. When this creature is the local account's
    /// own character (m_rid equals the account RID), every change is also passed to the realtime
    /// PVP move sync together with the current state.
    /// </summary>
    public float m_speedBonus
    {
        get
        {
            return _m_speedBonus;
        }
        set
        {
            _m_speedBonus = value;
            if (m_rid == CAccMgr.Instance.RID)
            {
                RealTimePVPSys.Instance.m_move.ChangeSpeedBonus(_m_speedBonus, m_creatureGameState);
            }
        }
    }

    public float _m_bloodReturnCoef = 1f;
    /// <summary>
    /// Clamps the stored coefficient between two table constants, each plus 1. For example, with an
    /// upper table value of 0.5 and a lower one of -0.5, a stored 2.0 reads as 1.5 and a stored 0.2
    /// reads as 0.5. The upper bound is checked first.
    /// </summary>
    public float m_bloodReturnCoef
    {
        get
        {
            float ret = _m_bloodReturnCoef;
            if (ret >= ConstantsData.GetValue(800326) + 1f)
            {
                ret = ConstantsData.GetValue(800326) + 1f;
            }
            else if (ret <= ConstantsData.GetValue(800334) + 1f)
            {
                ret = ConstantsData.GetValue(800334) + 1f;
            }
            return ret;
        }
        set
        {
            _m_bloodReturnCoef = value;
        }
    }

    public float _m_bloodReduceCoef = 1f;
    /// <summary>
    /// Returned unclamped, unlike m_bloodReturnCoef.
    /// </summary>
    public float m_bloodReduceCoef
    {
        get
        {
            float ret = _m_bloodReduceCoef;
            return ret;
        }
        set
        {
            _m_bloodReduceCoef = value;
        }
    }

    /// <summary>
    /// Caches the transform, character controller, animation manager and fight logic that the rest
    /// of the class uses without null checks in many places, then subscribes handlers and resets
    /// the state. Each handler closes over this instance, so every creature receives every
    /// broadcast and filters by comparing the event's creature with itself.
    /// </summary>
    protected void Start()
    {
        m_currentTrans = transform;
        m_characterController = m_currentTrans.GetComponent<CharacterController>();
        if (m_characterController != null)
        {
            m_characterController.enabled = true;
        }
        m_animMgr = GetComponent<AnimMgr>();
        m_fightLogic = GetComponent<FightLogic>();

        // Handlers are registered only when an event system exists. Without one, this creature
        // never reacts to pause, peerless, QTE or buff events.
        if (EventSys.Instance != null)
        {
            m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        }
        

        if (m_eventSystem != null)
        {
            // The pause event's first argument must be a bool; the cast throws otherwise.
            m_eventSystem.AddHander(EEventType.Pause, delegate(EEventType eventId, object p1, object p2)
            {
                HandlePause((bool)p1);
            });

            m_eventSystem.AddHander(EEventType.Prepare_PeerlessTime, delegate(EEventType eventId, object p1, object p2)
            {
                HandPeerless();
            });

            m_eventSystem.AddHander(EEventType.Prepare_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
            {
                HandPeerlessEnd();
            });

            m_eventSystem.AddHander(EEventType.QTEStart, (eventid, p1, p2) =>
            {
                // QTE events carry the chosen creature in the first argument. HandleQTEStart
                // ignores the event unless that creature is this one.
                HandleQTEStart((Creature)p1);
            });

            m_eventSystem.AddHander(EEventType.QTEAttacked, delegate(EEventType eventId, object p1, object p2)
            {
                HandleQTEAttacked((Creature)p1, (Creature)p2);
            });

            m_eventSystem.AddHander(EEventType.QTESkillStart, delegate(EEventType eventId, object p1, object p2)
            {
                HandleQTESkillStart();
            });

            // The friend variants pass friendHelp = true, so the local player itself is also
            // frozen and has its attack cleared during the friend's peerless time.
            m_eventSystem.AddHander(EEventType.Friend_Prepare_PeerlessTime, delegate(EEventType eventId, object p1, object p2)
            {
                HandPeerless(true);
            });

            m_eventSystem.AddHander(EEventType.Friend_Prepare_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
            {
                HandPeerlessEnd(true);
            });

            m_eventSystem.AddHander(EEventType.HitBuffEvt, delegate(EEventType eventId, object p1, object p2)
            {
                HandleHitBuffEvt((Creature)p1, (Creature)p2);
            });

            m_eventSystem.AddHander(EEventType.CriticalBuffEvt, delegate(EEventType eventId, object p1, object p2)
            {
                HandleCritBuffEvt((Creature)p1, (Creature)p2);
            });

            m_eventSystem.AddHander(EEventType.DorgeBuffEvt, delegate(EEventType eventId, object p1, object p2)
            {
                HandleDodgeBuffEvt((Creature)p1, (Creature)p2);
            });

            m_eventSystem.AddHander(EEventType.TimerReachBuffEvt, delegate(EEventType eventId, object p1, object p2)
            {
                HandleTimeReachBuff((Creature)p1);
            });

            // After an assist completes, every conditional buff template on this creature is
            // dropped and the buff system is told to clear this creature's buffs.
            m_eventSystem.AddHander(EEventType.AssistComplete, delegate(EEventType eventId, object p1, object p2)
            {
                ClearCurrrentBuffList();
            });

            m_eventSystem.AddHander(EEventType.CallCardBuff, delegate(EEventType eventId, object p1, object p2)
            {
                HandleTriggerCallCardBuff((Creature)p1, (int)p2);
            });

            // Players respond to the mesh show or hide message by finishing their entry animation
            // early and rebuilding the default skill buffs. PlayInseneEnd then triggers those
            // buffs at once through HandlePlayInSceneAnimEnd.
            EventSys.Instance.AddHander(EEventType.UI_Msg_ShowOrHideMesh, delegate(EEventType eventirs, object p1, object p2)
            {
                if (this is CPlayer)
                {
                    PlayInseneEnd();
                    InitPlayerDefaultSkill(this);
                }
            });

            EventSys.Instance.AddHander(EEventType.TrapTimeEnd, delegate(EEventType eventId, object p1, object p2)
            {
                if (m_fightLogic != null)
                {
                    m_fightLogic.HandleMeshDisappear(true, 2);
                    m_fightLogic.HandleMeshDisappear(true, 1);
                }
            });

            // Re-raises BuffClearCD once for each resurrect buff, with that BuffData as the first
            // argument. The first check makes those re-raised events return at once, so the
            // handler doesn't run again on its own output. A false second argument resets
            // m_isInitResurrectBuff, so the next InitResurrectBuff call counts the resurrections
            // again.
            EventSys.Instance.AddHander(EEventType.BuffClearCD, delegate (EEventType eventirs, object p1, object p2)
            {
                if (p1 is BuffData)
                {
                    return;
                }
                if (p2 != null && p2 is bool && (bool)p2 == false)
                {
                    m_isInitResurrectBuff = false;
                }

                List<BuffData> resudata = GetResubuffs();
                if (resudata != null)
                {
                    for (int i = 0; i < resudata.Count; i++)
                    {
                        EventSys.Instance.AddEventNow(EEventType.BuffClearCD, resudata[i]);
                    }
                }

            });

            // Only the local account's own creature plays the end of the victory sequence.
            EventSys.Instance.AddHander(EEventType.Victory_End, delegate (EEventType eventid, object o1, object o2) {

                if (m_rid == CAccMgr.Instance.RID)
                {
                    PlayVictoryEnd();
                }

            });
        }

        InitHighLightList();

        InitState();

        // Boss-quality monsters set their door model from their HP ratio at spawn;
        // CheckGuildFuBenCityDoor acts only in the guild destroy mode.
        if (this is CMonster
            && m_creatureData != null
            && ((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            CheckGuildFuBenCityDoor();
        }

        m_defaultSkillList.Clear();

        // The random animation pool starts with one name, so CGS_RandomAnimal picks that clip
        // until a subclass adds more.
        m_curRandomAnimalName = "";
        m_randomAninLs.Clear();
        m_randomAninLs.Add("standby");

        // Cleared so that the first InitResurrectBuff call after spawning counts the resurrect
        // buffs.
        m_isInitResurrectBuff = false;
    }

    /// <summary>
    /// Resurrections left. HandleResubuff uses one per death and refuses once the count reaches 0.
    /// </summary>
    private int m_resurrectBuffNum;
    public System.Collections.Generic.List<int> m_ownResurrectBuffLs { get; private set; }
    /// <summary>
    /// Clears or creates the id list on every call, but fills it and sets the counter only when
    /// m_isInitResurrectBuff is false. A second call while the flag is still set therefore leaves
    /// the id list empty and keeps the earlier counter. Each template whose resurrect condition can
    /// activate adds one to the count and its id to the list.
    /// </summary>
    public void InitResurrectBuff()
    {
        if (null == m_ownResurrectBuffLs)
        {
            m_ownResurrectBuffLs = new System.Collections.Generic.List<int>();
        }
        else
        {
            m_ownResurrectBuffLs.Clear();
        }

        if (!m_isInitResurrectBuff)
        {
            m_isInitResurrectBuff = true;
            m_resurrectBuffNum = 0;
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                CBuff tempBuff = m_initBuffList[i].m_buff;
                if (tempBuff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Resurrect))
                {
                    ++m_resurrectBuffNum;
                    m_ownResurrectBuffLs.Add(tempBuff.m_id);
                }
            }
        }
    }

    /// <summary>
    /// Resets the control flags and the immunity table; Start calls it before any hit is processed.
    /// </summary>
    private void InitState()
    {
        m_isInvincible = false;
        m_isDizziness = false;
        m_isFrozen = false;
        m_immuneBuffTypDic.Clear();
    }

    protected void OnDestroy()
    {
        m_randomAninLs.Clear();
        base.OnDestroy();
    }

    /// <summary>
    /// Processing order matters. Hits are handled before UpdateAnim, so a state change caused by a
    /// hit plays its clip in the same frame. UpdateResurrect runs after UpdateAnim and can turn the
    /// resurrection state back to idle without stopping the clip. UpdateBuffList runs last, to
    /// remove entries staged after UpdateNotActiveBuff's own removal pass.
    /// </summary>
    protected void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        // While an NPC death ends the level, every creature except NPC people is forced to idle
        // each frame, which stops movement and new attacks from the movement code.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie && !(this is CNpcPeople))
        {
            CreatureState = CreatureGameState.CGS_Idle;
        }
        UpdateAttacked();
        UpdateAnim();
        UpdateBoomTime();
        UpdateResurrect();
        HandleQTEAnim();
        UpdateRandomAnimalState();
        UpdateNotActiveBuff();
        UpdateBuffList();
    }

    protected void LateUpdate()
    {

        // Monsters with no monster data, or with quality value 6, skip movement, rail riding and
        // ground snapping entirely.
        if (this is CMonster)
        {
            if (((CMonster)this).m_monsterData == null || ((CMonster)this).m_monsterData.m_quality == 6)
            {
                return;
            }
        }
        HandleAnimalMove();
        HandleAnimalStrop();
        // Ground snapping is skipped for the dead, for riders on the rail, and whenever the local
        // player is mounted. The mount flag belongs to the local player, so while it is set no
        // creature is snapped to the ground.
        if (m_creatureGameState != CreatureGameState.CGS_Death
            && CreatureState != CreatureGameState.CGS_Strop
            && CreatureState != CreatureGameState.CGS_Strop_End
            && MountSys.Instance.m_selfOnMount == false)
        {
            CorrectHeight(m_currentTrans);
        }
    }

    /// <summary>
    /// Pausing stops the animator and zeroes m_speed. Resuming sets both to 1, whatever the speed
    /// was before the pause. The method reads m_animMgr without a null check.
    /// </summary>
    protected override void HandlePause(bool isPause)
    {
        if (isPause && m_animMgr.m_animator != null)
        {
            m_animMgr.m_animator.speed = 0;
            m_speed = 0;
        }
        else if (m_animMgr.m_animator != null)
        {
            m_animMgr.m_animator.speed = 1;
            m_speed = 1;
        }
    }


    protected virtual void UpdateRandomAnimalState()
    {

    }

    /// <summary>
    /// Plays a clip only when the creature state and the animation manager's state differ. This
    /// method never writes AnimState itself, except that UpdateResurrect sets it to keep the
    /// resurrection clip running.
    /// </summary>
    protected void UpdateAnim()
    {
        if (m_creatureGameState != m_animMgr.AnimState)
        {
            switch (m_creatureGameState)
            {
                case CreatureGameState.CGS_Idle:
                    // Players use the mount animations while the local player is mounted. The
                    // casual case below uses them for any creature while the local player is
                    // mounted.
                    if (MountSys.Instance.m_selfOnMount && this is CPlayer)
                    {
                        m_animMgr.PlayIdleInMount(MountSys.Instance.GetSelfAnimalNamePre(), 1f);
                    }
                    else
                    {
                        m_animMgr.PlayIdle(1f);
                    }
                    break;

                case CreatureGameState.CGS_Casual:
                    if (MountSys.Instance.m_selfOnMount)
                    {
                        m_animMgr.PlayCasualInMount(MountSys.Instance.GetSelfAnimalNamePre(), 1f);
                    }
                    else
                    {
                        m_animMgr.PlayCasual(1f); 
                    }
                    break;

                case CreatureGameState.CGS_Move:
                    if (MountSys.Instance.m_selfOnMount && this is CPlayer)
                    {
                        m_animMgr.PlayMoveInMount(MountSys.Instance.GetSelfAnimalNamePre(), 1f);
                    }
                    else
                    {
                        m_animMgr.PlayMove(1f);
                    }
                    break;

                case CreatureGameState.CGS_Death:
                    HandleDieAnim();
                    break;

                // A player coming back to life starts with every skill cooldown cleared.
                case CreatureGameState.CGS_Resurrect:
                    m_animMgr.PlayResurrection(1f);
                    if (m_fightLogic is PlayerController)
                    {
                        ((PlayerController)m_fightLogic).m_coolDownSkillDic.Clear();
                    }
                    break;

                // In PVP only the own player celebrates. The camera path is a base name chosen by
                // the account's sex and two weapon types, followed by the weapon set number, so
                // weapon set 5 appends "5" to the base name.
                case CreatureGameState.CGS_Victory:
                    if (m_fightLogic.m_isPVP && type != PointType.PT_Player)
                    {
                        break;
                    }
                    m_fightLogic.ClearAttack(false);
                    m_animMgr.PlayVictory(1f);
                    m_animMgr.PlayVictoryEnd = PlayVictoryEnd;

                    int weaponSet = EquipSys.Instance.GetCurMainWeaponSet();
                    int sex = CAccMgr.Instance.Sex;
                    string cameraPath = "";
                    if (sex == (int)EnumSex.ES_Woman && (weaponSet == (int)EnumWeaponType.ET_MetalHammer || weaponSet == (int)EnumWeaponType.ET_Eastern_Spear))
                    {
                        cameraPath = "nv_shengli";
                    }
                    else
                    {
                        cameraPath = "shengli";
                    }

                    m_eventSystem.AddEventNow(EEventType.MoveCamera, cameraPath + weaponSet, false);
                    HandleWeaponAnim(weaponSet);
                    ((AudioSource)SoundManager.instance.GetComponent<AudioSource>()).Stop();
                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Victory);
                    MoveCameraEvent.m_callBack = ResetCamera;
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);

                    // The skip-victory tips window appears only when the level allows skipping and
                    // no boss-death plot is waiting to play or already playing.
                    if (!GameState.instance.m_currentGame.m_canJump)
                    {
                        break;
                    }
                    if (CPlotSys.Instance.CheckTriggetNeedPlay(CPlotSys.PlotTriggerType.PTT_BossDie))
                    {
                        break;
                    }
                    if (CPlotSys.Instance.CheckIsPlayingPlot())
                    {
                        break;
                    }

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.victory_jumptips_ui_window, true);
                    break;

                case CreatureGameState.CGS_Collapse:
                    m_animMgr.PlayCollapse1(1f);
                    break;

                case CreatureGameState.CGS_InScene:
                    m_animMgr.PlayInsceneEnd = PlayInseneEnd;
                    m_animMgr.PlayInscene(1f);
                    break;

                case CreatureGameState.CGS_QTE:
                    m_animMgr.PlayIdle(1f);
                    break;

                case CreatureGameState.CGS_Dizziness:
                    m_animMgr.PlayDizziness(1f);
                    break;

                // The animator is simply halted. SetFrozen restores the speed when the freeze
                // ends.
                case CreatureGameState.CGS_Frozen:
                    m_animMgr.m_animator.speed = 0;
                    break;

                case CreatureGameState.CGS_Strop:
                    m_animMgr.playStrop(1f);
                    break;

                case CreatureGameState.CGS_Strop_End:
                    m_animMgr.PlayStropEndEnd = PlayStropEnd;
                    m_animMgr.playStropDown(1f);
                    break;

                case CreatureGameState.CGS_Transfering:
                    m_animMgr.PlayIdle(1f);
                    break;

                // Only hide monsters play the disappear clip. Its end callback deactivates the
                // object and removes it from target lists. Other creature types stay in this state
                // with no clip.
                case CreatureGameState.CGS_Dispapper:
                    if (type != PointType.PT_HideMonster)
                    {
                        break;
                    }
                    m_animMgr.PlayDisapearEndEnd = PlayDisapearEnd;
                    m_animMgr.PlayDisapper(1f);
                    break;

                // Reseeds Unity's shared random generator from the current time, then picks an
                // index. Integer Random.Range excludes its upper bound, so with three names
                // randPos is 0, 1 or 2.
                case CreatureGameState.CGS_RandomAnimal:
                    if (m_randomAninLs.Count > 0)
                    {
                        UnityEngine.Random.seed = (int)TimerSys.Instance.GetCurrentDateTime();
                        int randPos = UnityEngine.Random.Range(0, m_randomAninLs.Count);
                        if (randPos < m_randomAninLs.Count)
                        {
                            m_curRandomAnimalName = m_randomAninLs[randPos];
                            m_animMgr.PlayRandomAnimation(CreatureGameState.CGS_RandomAnimal, m_randomAninLs[randPos], 1f);
                        }
                    }
                    break;

                case CreatureGameState.CGS_Kneel:
                    m_animMgr.PlayKneel1(1f);
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the weapon animations of the victory skill for the given weapon set, weapon set * 1000
    /// + 1 (set 2 gives skill 2001). Each one is stamped with the current game time as a non-charge
    /// animation and given to the fight logic to play.
    /// </summary>
    private void HandleWeaponAnim(int weaponSet)
    {
        int skillId = weaponSet * weaponAnimIndex + 1;

        CSkill curSkill = new CSkill(skillId, 0);
        for (int i = 0; i < curSkill.m_skillWeaponAnim.Count; i++)
        {
            SkillWeaponAnim weaponAnim = curSkill.m_skillWeaponAnim[i];
            weaponAnim.m_skillStartPlayTime = GameRoot.m_gameTime;
            weaponAnim.m_isChargeSkill = false;
            m_fightLogic.AddWeaponAnim(weaponAnim);
        }
    }

    /// <summary>
    /// While the creature is in CGS_Resurrect, in tower mode it may start the victory slowdown if
    /// the fight can already finish. The first pass makes the creature invincible and sets both the
    /// creature state and the animation state to idle. Because the two now match, UpdateAnim
    /// doesn't replace the resurrection clip started earlier this frame. A 3-second timer then ends
    /// the invincibility.
    /// </summary>
    private void UpdateResurrect()
    {
        if (m_creatureGameState == CreatureGameState.CGS_Resurrect)
        {
            if (GameState.GetGameType() == GameType.TYPE_Tower && TowerSys.Instance.CheckCanFinishFight())
            {
                StartBoomTime();
            }
            if (!m_isInvincible)
            {
                m_isInvincible = true;
                CreatureState = CreatureGameState.CGS_Idle;
                m_animMgr.AnimState = CreatureGameState.CGS_Idle;
                TimerSys.Instance.AddTimerEventByLeftTime(() => { WaitForResurrect(); }, 3f);
            }
        }
    }

    /// <summary>
    /// Timer callback that ends the 3-second invincibility granted on resurrection.
    /// </summary>
    void WaitForResurrect()
    {
        m_isInvincible = false;
    }

    /// <summary>
    /// Called by the animation manager at the end of the rail drop-down clip. It puts the level
    /// back into monster standby, idles this creature, re-enables its character controller and
    /// restores the camera and weapons. It also clears the rail flag on the player found through
    /// the target manager, not necessarily on this creature.
    /// </summary>
    void PlayStropEnd()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        CreatureState = CreatureGameState.CGS_Idle;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI, true, true);
        m_currentTrans.GetComponent<CharacterController>().enabled = true;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 3, 0.0f);
        showWeapon(true);

        GameTargetManager.CreateInstance().GetPlayer().m_isInStrop = false;
    }

    /// <summary>
    /// Toggles the weapon nodes on the player found through the target manager, using the weapon
    /// object from this creature's change controller. Only the hands that hold a prefab are
    /// toggled. Hiding spawns a new object named "handle_wood" 2.5 units above the player, once per
    /// call. Showing deactivates the first child found by that name.
    /// </summary>
    public void showWeapon(bool isShow)
    {
        Transform playerTS = GameTargetManager.CreateInstance().GetPlayer().transform;
        Transform m_WeaponTSRightHand = TortaDorUITools.GetTrans(playerTS, "weaponNodeRight");
        Transform m_WeaponTSLeftHand = TortaDorUITools.GetTrans(playerTS, "weaponNodeLeft");

        var changeMgr = transform.GetComponent<ChangeControllerMgr>();
        WeaponObject wood = changeMgr.GetCurrentUseWeaponObject();
        if (wood.m_weaponLeftPrefab != null)
        {
            NGUITools.SetActive(m_WeaponTSLeftHand.gameObject, isShow);
        }
        if (wood.m_weaponRightPrefab != null)
        {
            NGUITools.SetActive(m_WeaponTSRightHand.gameObject, isShow);
        }
        if (isShow == false)
        {
            GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "handle_wood", RessStorgeType.RST_Never, false, false) as GameObject;
            go.transform.parent = playerTS;
            go.transform.localEulerAngles = new Vector3(0.0f, 90f, 0.0f);
            go.name = "handle_wood";
            go.transform.localPosition = new Vector3(0f, 2.5f, 0f);
            return;
        }

        var obj = TortaDorUITools.GetTrans(playerTS, "handle_wood");
        TortaDorUITools.SetActive(obj, false);
    }

    /// <summary>
    /// Restores normal time scale and opens the result window only when the current game allows it.
    /// The skip-tips window is closed in every case.
    /// </summary>
    void PlayVictoryEnd()
    {
        if (GameState.instance.m_currentGame.CheckCanPlayVictoryEnd())
        {
            Time.timeScale = 1;
            ShowLevelEndWindow();
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.victory_jumptips_ui_window, false);
    }

    /// <summary>
    /// Copies position, rotation and field of view from the scripted camera back onto the main
    /// camera after the victory camera move.
    /// </summary>
    void ResetCamera()
    {
        Camera.main.transform.position = MoveCameraEvent.GetCurrentCamera().transform.position;
        Camera.main.transform.rotation = MoveCameraEvent.GetCurrentCamera().transform.rotation;
        Camera.main.fieldOfView = MoveCameraEvent.GetCurrentCamera().fieldOfView;
    }

    /// <summary>
    /// Ends the entry animation by returning to idle. Players announce the entry and fire the scene
    /// trigger, then release the default skill buffs, except in guild war battles where they return
    /// first. Player-controlled enemies send the finished event of their own mode instead.
    /// </summary>
    void PlayInseneEnd()
    {
        CreatureState = CreatureGameState.CGS_Idle;
        if (this is CPlayer)
        {
            m_eventSystem.AddEventNow(EEventType.PlayerInSceneForXJ);
            if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                return;
            }
            // Scene trigger 0 is skipped in team dungeons and when a plot already handles the
            // player's entry.
            if(GameState.GetGameType() != GameType.TYPE_TeamFuBen && !CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
            {
                m_eventSystem.AddEventNow(EEventType.SceneTrigger, 0);
            }
            HandlePlayInSceneAnimEnd(this);
        }
        else if (this is CPlayerMonster)
        {
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                m_eventSystem.AddEventNow(EEventType.FriendInSceneOver, true);
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                m_eventSystem.AddEventNow(EEventType.GuildWar_EnemyInSceneOver);
            }
        }
    }


    /// <summary>
    /// Collects the default buffs of the key "7" combo for the current weapon set. The own team
    /// uses the equipped main weapon set. An enemy uses the set of the enemy's main weapon, falling
    /// back to set 1 and logging an error when there is none. Each buff id becomes a BuffData that
    /// HandleTriggerBuff sends on later. The skill's tree level overrides the buff level when it is
    /// non-zero.
    /// </summary>
    public void InitPlayerDefaultSkill(Creature creature)
    {
        if (creature is CPlayer)
        {
            CCombo curCombo = null;
           
            if (m_fightLogic.m_PVPTeamID == PVPTeam.self)
            {
                curCombo = CComboMgr.GetComboByWeaponAndKey(m_creatureData.m_skill_tree_list, EquipSys.Instance.GetCurMainWeaponSet(), "7", 0f, "self", false);
            }
            else
            {
                PVPSys.EnemyInfo data = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
                EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, data.data);
                int setValue = 1;
                if (weapon == null)
                {
                    Debug.LogError("Creature.cs : CalculateDamageValue :: enemy weapon is null!!!");
                }
                else
                {
                    setValue = weapon.m_tableData.set;
                }

                curCombo = CComboMgr.GetComboByWeaponAndKey(m_creatureData.m_skill_tree_list, setValue, "7", 0f, m_creatureData.m_name, false);
            }
            
            if (curCombo != null)
            {
                for (int i = 0; i < curCombo.m_skill.m_buffID.Count; i++)
                {
                    CBuff curBuff = new CBuff(curCombo.m_skill.m_buffID[i]);
                    int buffLevel;
                    if (curCombo.m_skill != null)
                    {
                        buffLevel = PSkillSys.Instance.GetSkillLvById(m_fightLogic.m_creature.m_creatureData.m_skill_tree_list, curCombo.m_skill.m_id);
                        if (buffLevel != 0)
                        {
                            curBuff.m_skillLevel = buffLevel;

                        }
                    }
                    BuffData curBuffData = new BuffData(this, this, curBuff);
                    m_defaultSkillList.Add(curBuffData);
                }
            }

        }
        
    }

    /// <summary>
    /// Sends every pending default buff to the buff system and then empties the list, so each one
    /// fires once per InitPlayerDefaultSkill call.
    /// </summary>
    public void HandleTriggerBuff()
    {
        for (int i = 0; i < m_defaultSkillList.Count; ++i)
        {
          m_eventSystem.AddEventNow(EEventType.BuffTrigger, m_defaultSkillList[i]);
        }
        m_defaultSkillList.Clear();
    }

    /// <summary>
    /// Fires the default buffs and then announces that the entry animation is over, using the PVP
    /// event when the fight logic is in PVP and the normal one otherwise.
    /// </summary>
    public void HandlePlayInSceneAnimEnd(Creature creature)
    {
        HandleTriggerBuff();
        if (m_fightLogic.m_isPVP)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerPVPInSceneOver);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInSceneOver);
        }
    }

    /// <summary>
    /// Runs each frame to drain the hit queue. Invincible creatures eat one hit per frame with a
    /// no-damage popup and stop any pending push. Other creatures update their knockback motion,
    /// end the attacked state when the clip is nearly done, and apply one queued hit through
    /// DealAttInfoList. Several early exits throw the whole queue away.
    /// </summary>
    void UpdateAttacked()
    {
        // Hide monsters keep processing hits even when dead. Every other creature drops all hits
        // once dead, and pets never process hits.
        if (type != PointType.PT_HideMonster)
        {
            // 伙伴死后，不在处理受攻击逻辑，清掉攻击的相关属性
            if (m_creatureGameState == CreatureGameState.CGS_Death
               || this is CPet)
            {
                ClearAttackedInfo();
                return;
            }
        }
        // The && binds tighter than ||, so the cutscene check qualifies only the monster-standby
        // state. After a player or NPC death or a timeout, every creature drops its hits.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && GameState.m_currentGameType != GameType.TYPE_CutScene)
        {

            // During monster standby, breakable no-bone props, players, traps and hidden-AI
            // creatures keep processing hits; all others drop them.
            if (!(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && this is NoBoneCreatureBroken)
                && !(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && this is CPlayer)
                && !(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && this is CTrapCreature)
                && !(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && m_fightLogic != null && m_fightLogic is HiddenAIController))
            {
                ClearAttackedInfo();
                return;
            }
        }

        if (this is CMonster)
        {
            // A sealed tombstone drops every hit until the game allows the next tombstone to be
            // attacked.
            if (!CBaseGameType.m_isCanAttackNextTombStone && CBaseGameType.m_sealTombStoneList.Contains(this as CMonster))
            {
                ClearAttackedInfo();
                return;
            }
            else
            {
                // Peeks at the front hit without removing it, so a monster struck by a player can
                // turn its AI toward the player before the hit is applied.
                if (m_attackedInfoList.Count > 0)
                {
                    m_currAttackedInfo = m_attackedInfoList[0];
                    if (m_currAttackedInfo.m_AttackerCreature is CPlayer && m_fightLogic is AIController)
                    {
                        ((AIController)m_fightLogic).CheckNeedFocusPlayer();
                    }
                }
            }
        }

        // Invincibility takes one hit off the queue per frame and shows a popup with -1 as the
        // value instead of damage. The popup flags depend on whether the target is a player, a
        // player-controlled enemy, a summoned invincible boss, or an ordinary monster split by the
        // equipped damage type.
        if (m_isInvincible || m_isCallEnemyInvincible)
        {
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.ToArray()[0];
                m_attackedInfoList.Remove(m_attackedInfoList.ToArray()[0]);

                if (this is CPlayer || this is CRTPVPPlayer)
                {
                    DamagePopup damagePopup = new DamagePopup(-1, false, false, false, false, 1, false, false, false,
                                                              m_currAttackedInfo.m_AttackerCreature, false, true);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
                }
                else if (this is CPlayerMonster)
                {
                    DamagePopup damagePopup = new DamagePopup(-1, false, false, false, false, 1, false, false, false,
                                              m_currAttackedInfo.m_AttackerCreature, false, true);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
                }
                else if (m_isCallEnemyInvincible)// 召敌无敌-无碰撞大圈，但是外层圈存在
                {
                    DamagePopup damagePopup = new DamagePopup(-1, false, true, false, false, 1, false, false, true,
                                                              m_currAttackedInfo.m_AttackerCreature, false, false);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
                }
                else if (EquipSys.Instance.GetCurrentDamageType() == 1)
                {
                    DamagePopup damagePopup = new DamagePopup(-1, false, this.m_creatureData is MonsterData,
                                                              m_creatureGameState == CreatureGameState.CGS_Collapse, false, (int)EnumWeaponDamageType.EWDT_Magic, false, false, false, m_currAttackedInfo.m_AttackerCreature);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
                }
                else
                {
                    DamagePopup damagePopup = new DamagePopup(-1, false, this.m_creatureData is MonsterData,
                                                              m_creatureGameState == CreatureGameState.CGS_Collapse, false, (int)EnumWeaponDamageType.EWDT_Physics, false, false, false, m_currAttackedInfo.m_AttackerCreature);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
                }
            }

            // Zeroing the pending push, rotation and pull means a knockback already in progress
            // stops at once when invincibility begins.
            m_leftMoveDistance = 0;
            m_leftRotateTime = 0;
            m_leftRotateAbsorbDown = 0;
            if (m_creatureGameState == CreatureGameState.CGS_Attacked)
            {
                HandleAttackedEndWhenPeerless();
                CreatureState = CreatureGameState.CGS_Idle;

                if (m_hasBeenBeatFloating)
                {
                    m_hasBeenBeatFloating = false;
                    // After being knocked into the air, the creature waits a random 0.3 to 1.0
                    // seconds of game time before its stand-up behaviour.
                    m_standUpBehaviourTime = GameRoot.m_gameTime + UnityEngine.Random.Range(0.3f, 1.0f);
                }
            }
        }
        else
        {
            // Breakable props and doors get no knockback motion and no attacked-state timeout, but
            // still take damage through DealAttInfoList.
            if (!(this is CBeautyGrilBroken) && !(this is ShanZhaiDoorCreature) && !(this is NoBoneCreatureBroken))
            {
                HandleHitType();
                if (m_creatureGameState == CreatureGameState.CGS_Attacked)
                {
                    var stateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                    // Ends the attacked state once the clip has played past 90% of its length, for
                    // example after 0.9 seconds of a 1-second clip. It waits while any push,
                    // rotation or pull remains above 0.1, or while the creature is dizzy.
                    if (m_animMgr.m_playAnimTime > stateInfo.length*0.9f && !IsMovingBack() && !IsRotate() && !IsIdleRotate() && !m_isDizziness)
                    {
                        HandleAttackedEndWhenPeerless();
                        CreatureState = CreatureGameState.CGS_Idle;

                        if (m_hasBeenBeatFloating)
                        {
                            m_hasBeenBeatFloating = false;
                            m_standUpBehaviourTime = GameRoot.m_gameTime + UnityEngine.Random.Range(0.3f, 1.0f);
                        }
                    }
                }
            }

            DealAttInfoList();
        }
    }


    /// <summary>
    /// Takes the front hit off the queue once per frame, except in QTE, and computes its damage
    /// along game-mode branches. It then applies the damage to HP, plays popups, sounds and
    /// effects, and fires hit buffs, HP buffs, QTE checks and the hit reaction, ending in death
    /// handling. -1 is the no-damage result and stops processing right after the damage step.
    /// </summary>
    void DealAttInfoList()
    {
        if (m_attackedInfoList.Count > 0 && !m_isQTEState)
        {
            m_currAttackedInfo = m_attackedInfoList.ToArray()[0];
            m_attackedInfoList.Remove(m_attackedInfoList.ToArray()[0]);
            HandleAttackedWhenPeerless();

            //add for fight result
            if (this is CPlayer)
            {
                // During peerless time the player returns here, after the hit is taken off the
                // queue but before any damage, so hits on the player in that window have no
                // effect.
                if (m_isPeerlessTime)
                {
                    //not add hitted trapid 
                    return;
                }

                // Traps that hurt the player are recorded for the fight result.
                if (m_currAttackedInfo.m_AttackerCreatureData is MonsterData &&
                    (m_currAttackedInfo.m_AttackerCreatureData as MonsterData).m_aiType == (int)EnumCreatureType.T_Trap)
                {
                    GameRoot.GetGameSystem<CFightInfoSys>().AddHurtTrapID((m_currAttackedInfo.m_AttackerCreatureData as MonsterData).m_ID);
                }
            }

            long damageValue = -1;

            // True when the attacker's data isn't PlayerData and the attacker is a card creature,
            // or when the attacker has PlayerData that isn't PlayerMonsterData. The protect-girl
            // branches use it to pick hits from the own side.
            System.Func<bool> act2 = delegate ()
            {
                return !(m_currAttackedInfo.m_AttackerCreatureData is PlayerData) ? m_currAttackedInfo.m_AttackerCreature is CCardCreture : !(m_currAttackedInfo.m_AttackerCreatureData is PlayerMonsterData);
            };

            // In the protect-girl activity, item type 3 blocks own-side hits while the equipped
            // damage type is 1, and item type 4 blocks them while it is 0. Both show an immune
            // popup with damage type 2 or 1 and end with -1.
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl && GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_type == 3 && EquipSys.Instance.GetCurrentDamageType() == 1 && act2.Invoke())
            {
                damageValue = -1;
                DamagePopup damagePopup = new DamagePopup(-1L, false, this.m_creatureData is MonsterData, this.m_creatureGameState == CreatureGameState.CGS_Collapse, false, 2, false, false, false, null, false, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
            }
            else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl && GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_type == 4 && EquipSys.Instance.GetCurrentDamageType() == 0 && act2.Invoke())
            {
                damageValue = -1;
                DamagePopup damagePopup = new DamagePopup(-1L, false, this.m_creatureData is MonsterData, this.m_creatureGameState == CreatureGameState.CGS_Collapse, false, 1, false, false, false, null, false, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
            }
            else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl && GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_type == 5 && m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !(m_currAttackedInfo.m_AttackerCreatureData is PlayerMonsterData) && GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
            {
                // Counts the own fight cards whose country field is 4. Damage is then multiplied
                // by that count plus one, so two such cards triple the hit.
                int tempRealationNum = 0;
                for (int i = 0; i < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count; ++i)
                {
                    CCardSys.CCard tempCard = CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[i]);
                    if (tempCard.m_country == 4)
                    {
                        ++tempRealationNum;
                    }
                }
                damageValue = (tempRealationNum + 1) * CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this);
            }
            else if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                DamagePopup damagePopup = null;
                if (m_currAttackedInfo.m_AttackerCreature is CRTMonster)
                {
                    damageValue = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this);
                    m_creatureData.m_currentHP -= damageValue;

                }
                else
                {
                    damageValue = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this, ref damagePopup, true);

                    if (!RealTimePVPSys.Instance.CheckIsPveTeamBoss())
                    {
                        m_creatureData.m_currentHP -= damageValue;

                    }
                }
                

                // Damage dealt by the local side is recorded for the battlefield tally and the
                // target's HP bar is refreshed. Damage that a realtime monster deals to the local
                // player is recorded against that monster. When HP reaches 0, the damage is pushed
                // to the server at once.
                if (m_currAttackedInfo.m_AttackerCreatureData is PlayerData
                    && !(m_currAttackedInfo.m_AttackerCreatureData is RTPVPPlayerData))
                {
                    CBattleFieldData.Instance.AddAttDamage(m_rid, damageValue, CBattleFieldData.GetCreatureRTType(this));
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, this);
                    if (m_creatureData.m_currentHP <= 0)
                    {
                        EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage);
                    }
                }
                else if(m_currAttackedInfo.m_AttackerCreature is CRTMonster
                    && m_rid == CAccMgr.Instance.RID)
                {
                    CBattleFieldData.Instance.AddMonsterDamage((m_currAttackedInfo.m_AttackerCreature as CRTMonster).m_rid,
                        m_rid, damageValue, CBattleFieldData.GetCreatureRTType(this));
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                    if (m_creatureData.m_currentHP <= 0)
                    {
                        EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage);
                    }
                }
                else if (m_currAttackedInfo.m_AttackerCreatureData is RTPVPPlayerData)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, this);
                }
                else
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                }
            }
            else
            {
                damageValue = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this);
            }

            // A -1 result stops here, so no combo popup, buff trigger, HP change or death check
            // follows.
            if (damageValue == -1)
            {
                return;
            }
            // A hit from a player on a monster, or on a player who isn't the own player, adds to
            // the attacker's combo popup (false). A hit on the own player sends true instead.
            if (!(this is CNpcPeople))
            {
                if (m_currAttackedInfo.m_AttackerCreatureData is PlayerData)
                {
                    if (this is CMonster || (this is CPlayer && type != PointType.PT_Player))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddComboPopup, false);
                    }
                }

                if (this is CPlayer && type == PointType.PT_Player)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddComboPopup, true);
                }
            }
            
            if (this is CPlayer)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().addHeroHurtedTime();
            }

            SendHitBuffEvt(m_currAttackedInfo);
            // Each monster loses HP according to the mode. In guild destroy and guild boss modes,
            // boss damage also adds to the shared boss tally. World bosses only report the damage
            // and lose no local HP. In guild war city attacks, damage is scaled by AttackRatio
            // first, so 1000 damage at a ratio of 0.5 removes 500.
            if (this is CMonster)
            {
                switch (GameState.GetGameType())
                {
                    case GameType.TYPE_GuildDestroy:
                    case GameType.TYPE_GuildKillBoss:
                        if (((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
                        {
                            GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(damageValue);
                        }
                        m_creatureData.m_currentHP -= damageValue;
                        break;

                    case GameType.TYPE_WorldBoss:
                        WorldBossSys.Instance.AddSelfDamamge(damageValue);
                        break;
                    case GameType.TYPE_GuildWarAttackCity:
                        long finalDamageValue = (long)(CGuildWarSys.Instance.AttackRatio * damageValue);
                        if (((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
                        {
                            CGuildWarSys.Instance.AddSelfDamamge(finalDamageValue);
                        }
                        m_creatureData.m_currentHP -= finalDamageValue;
                        break;
                    default:
                        m_creatureData.m_currentHP -= damageValue;
                        break;
                }
              }
            else
            {
                // Non-monsters lose no HP here in realtime PVP, since it was already subtracted
                // above, and a player loses none once the level is complete.
                if (!RealTimePVPSys.Instance.CheckIsRTPVPState()
                    && (!(this is CPlayer) || GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete))
                {
                    m_creatureData.m_currentHP -= damageValue;
                }
            }
            // HP-threshold and HP-change buffs are checked after the new HP is set, so they see
            // the value after the hit.
            HandleTriggerHPBuff();
            HandleTriggerHPModifiedBuff(this);

            // In a cutscene fight, neither the player nor a boss can drop below 20% of max HP.
            // With a max of 1000 HP, both stop at 200, and the player reaching that floor ends the
            // cutscene.
            if (GameState.m_currentGameType == GameType.TYPE_CutScene && GameRoot.Instance.CheckNowIsInFight())
            {
                if (this is CPlayer)
                {
                    if (m_creatureData.m_currentHP <= (int)(m_creatureData.m_maxHP.m_totalValue * 0.2f))
                    {
                        m_creatureData.m_currentHP = (int)(m_creatureData.m_maxHP.m_totalValue * 0.2f);
                        m_eventSystem.AddEventNow(EEventType.CutSceneEnd);
                    }
                }
                else if (this is CMonster)
                {
                    if (m_fightLogic is BossAIController && (m_creatureData.m_currentHP <= (int)(m_creatureData.m_maxHP.m_totalValue * 0.2f)))
                        m_creatureData.m_currentHP = (int)(m_creatureData.m_maxHP.m_totalValue * 0.2f);
                }
            }

            if (!(this is ShanZhaiDoorCreature))
            {
                OpenHighLight();
            }
            if (this is CPlayer)
            {
                if (string.IsNullOrEmpty(m_currAttackedInfo.m_attInfo.m_hitSound))
                {
                    // With no hit sound on the attack, the player gets the default male or female
                    // hurt sound. The sex comes from the account, or from the PVP opponent when
                    // this player is on the enemy team.
                    int sex = 1;
                    if (!m_fightLogic.m_isPVP ||
                        m_fightLogic.m_PVPTeamID == PVPTeam.self)
                    {
                        sex = CAccMgr.Instance.Sex;
                    }
                    else
                    {
                        sex = GameRoot.GetGameSystem<PVPSys>().getPVPPlayerSex();
                    }
                    if (sex == (int)EnumSex.ES_Man)
                    {
                        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Attacked);
                    }
                    else if (sex == (int)EnumSex.ES_Woman)
                    {
                        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_FemaleAttacked);
                    }
                }
                else
                {
                    SoundManager.instance.PlayGameStateSound(m_currAttackedInfo.m_attInfo.m_hitSound);
                }
                // The camera shakes whenever the player is hit, with or without a custom sound.
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ShakeCamera, 0.33f, 0.41f);

            }
            else
            {
                SoundManager.instance.PlayGameStateSound(m_currAttackedInfo.m_attInfo.m_hitSound, -1, false, m_currentTrans);
            }

            // The QTE can start only on monsters hit by player data, outside cutscenes and team
            // PVE, and once the own player has reached the opening level.
            if (this is CMonster
                && m_currAttackedInfo.m_AttackerCreatureData is PlayerData
                && GameState.m_currentGameType != GameType.TYPE_CutScene
                && CPlayer.GetSelf().m_level >= ConstantsData.GetValue(EnumConstants.EC_QTEOpenLevel)
                && GameState.m_currentGameType != GameType.TYPE_PveTeam)
            {
                MonsterData monsterData = (MonsterData)m_creatureData;
                // The window is HP strictly between 0 and 60% of max, for example 1 to 599 with a
                // max of 1000. A pending tutorial forces the trigger. Otherwise it fires by the
                // table chance, except in the two beauty-girl modes.
                int qte_max_hp = (int)(monsterData.m_maxHP.m_totalValue * 0.6f);
                int qte_min_hp = (int)(monsterData.m_maxHP.m_totalValue * 0f);
                if (monsterData.m_isTriggerQTE && monsterData.m_currentHP < qte_max_hp && monsterData.m_currentHP > qte_min_hp)
                {
                    if (NewPlayerGuideSys.Instance.IsNeedTriggerSp(NewPlayerGuideConditionSpType.TriggerQTE))
                    {
                        m_eventSystem.AddEventNow(EEventType.QTETrigger, this);
                    }
                    else if (!(GameState.GetGameType() == GameType.TYPE_BeautyGirl1
                        || GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
                        && IsInRate(ConstantsData.GetValue(EnumConstants.EC_QteTrggerRate)))
                    {
                        m_eventSystem.AddEventNow(EEventType.QTETrigger, this);
                    }
                }

            }

            UpdateHard();
            UpdateHurt();
            // Body-break damage is the attack's base value scaled by one plus the attacker's
            // bonus, so a base of 10 with a bonus of 0.5 gives 15.
            UpdateHurtPABodyValue(m_currAttackedInfo.m_attInfo.m_PABodyDamage *
                                  (1 + m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_paBodyDamage.m_totalValue));

            // Outside realtime PVP, death first tries a resurrect buff, and HandleDeath runs only
            // when none fires. Realtime PVP leaves death to the server sync.
            if (m_creatureData.m_currentHP <= 0)
            {
                if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    if (!HandleResubuff())
                    {
                        HandleDeath();        
                    }           
                }
            }

            // Boss-quality monsters update their door model after every damaging hit.
            if (this is CMonster && ((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                CheckGuildFuBenCityDoor();
            }
        }
    }

    /// <summary>
    /// Returns true when a resurrection is used, or when one already fired in the last two frames.
    /// That guard makes several lethal hits in one frame use a single resurrection. The first
    /// template with an activatable resurrect condition is fired on this creature while the count
    /// is above 0, outside guild war city attacks and realtime PVP. AddBuffToBuffSys then removes
    /// that template.
    /// </summary>
    bool HandleResubuff()
    {
        if (m_hasTriggeredResuBuffThisFrame)
        {
            return true;//如果同帧内受到多次攻击， 就还是被重生一次
        }

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Resurrect) && m_resurrectBuffNum > 0 && GameState.GetGameType() != GameType.TYPE_GuildWarAttackCity &&!RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                m_resurrectBuffNum--;
                AddWaitBuff(m_initBuffList[i], this, this);

                if (m_fightLogic != null)
                {
                    m_fightLogic.ClearAttack(false);
                }

                m_hasTriggeredResuBuffThisFrame = true;
                // The guard is cleared two frames later by the timer system, not at the next
                // Update.
                TimerSys.Instance.AddFrameEvtByLeftFrame(() => { m_hasTriggeredResuBuffThisFrame = false; }, 2);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns null rather than an empty list when no resurrect buff is carried, so callers must
    /// check for null.
    /// </summary>
    public List<BuffData> GetResubuffs()
    {
        List<BuffData> ret = null;
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Resurrect))
            {
                if (null == ret)
                {
                    ret = new List<BuffData>();
                }
                ret.Add(m_initBuffList[i]);
            }
        }

        return ret;
    }

    public virtual void HandleBuffResurrect(float percent = 0f, bool isBuff = false)
    {
    }

    /// <summary>
    /// Picks the hit reaction from GetDamageHard and applies it. Realtime PVP skips this, and doors
    /// and traps never react. Dizzy, frozen or large-super-armored creatures keep their current
    /// state.
    /// </summary>
    void UpdateHard()
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        CDamageInfo.CHard damageHardData = GetDamageHard(m_currAttackedInfo.m_attInfo,
                                                         m_currAttackedInfo.m_AttackerCreature);
        if (!(this is ShanZhaiDoorCreature) && !(this is CTrapCreature))
        {
            if (m_creatureGameState != CreatureGameState.CGS_Dizziness && m_creatureGameState != CreatureGameState.CGS_Frozen && !m_isLargetSuperArmor)
            {
                switch ((HitType)damageHardData.m_hardType)
                {
                    case HitType.HT_None:
                        break;

                    // A plain hit reaction is ignored while the creature is spinning or being
                    // pulled. The clip is skipped while falling from the air or for tombstone AI,
                    // but the state still becomes attacked.
                    case HitType.HT_ShowAttackedAnim:

                        if (IsInRotateState())
                        {
                            break;
                        }
                        else
                        {
                            if (!m_animMgr.m_currentStateName.Contains("floatingdown") && !(m_fightLogic is SealTombStoneAIController))
                            {
                                m_animMgr.PlayNoramlAttacked(true, 1f);
                            }

                            CreatureState = CreatureGameState.CGS_Attacked;
                            m_fightLogic.ClearAttack(false);
                        }

                        break;

                    // Sets the knockback distance that HandleMove uses up over the next frames.
                    // During a spin or pull the push is cancelled instead.
                    case HitType.HT_BeatBack:
                    case HitType.HT_BossBeatBack:
                        if (IsInRotateState())
                        {
                            m_leftMoveDistance = 0;
                            break;
                        }
                        else
                        {
                            m_leftMoveDistance = damageHardData.m_hardValue;

                            /* 受到击飞动作播放 */
                            if (!m_animMgr.m_currentStateName.Contains("floatingup") && !m_animMgr.m_currentStateName.Contains("floatingdown") && !(m_fightLogic is SealTombStoneAIController))
                            {
                                m_animMgr.PlayNoramlAttacked(true, 1f);
                            }

                            CreatureState = CreatureGameState.CGS_Attacked;
                            m_fightLogic.ClearAttack(false);
                        }

                        break;

                    // A creature already falling replays the fall. Otherwise it is launched up,
                    // turned to face against the attack direction, and flagged so a stand-up delay
                    // follows. Wood targets and tombstones get the push but no launch clip.
                    case HitType.HT_BossBeatFloating:
                    case HitType.HT_BeatFloating:
                    case HitType.HT_Adsorption:
                        if (IsInRotateState())
                        {
                            m_leftMoveDistance = 0;
                            break;
                        }
                        else
                        {
                            m_leftMoveDistance = damageHardData.m_hardValue;
                            if (m_animMgr.m_currentStateName.Contains("floatingdown"))
                            {
                                m_animMgr.PlayFloatingDown(1f);
                            }
                            else
                            {
                                /* 虚拟出来的石墙 暂时不播受击动作 */
                                if (!(m_fightLogic is WoodTargetAIController) && !(m_fightLogic is SealTombStoneAIController))
                                {
                                    m_animMgr.PlayFloatingUp(1f);
                                    m_currentTrans.LookAt(m_currentTrans.position - m_currAttackedInfo.m_attackDir);
                                    m_hasBeenBeatFloating = true; //只有向上浮才设为true
                                }

                            }

                            CreatureState = CreatureGameState.CGS_Attacked;
                            m_fightLogic.ClearAttack(false);
                        }

                        break;

                    // A spin is applied even while already spinning, resetting the remaining spin
                    // time to the new value.
                    case HitType.HT_Rotate:
                        m_leftRotateTime = damageHardData.m_hardValue;
                        if (m_animMgr.m_currentStateName.Contains("floatingdown"))
                        {
                            m_animMgr.PlayFloatingDown(1f);
                        }
                        else
                        {
                            if (!(m_fightLogic is WoodTargetAIController) && !(m_fightLogic is SealTombStoneAIController))
                            {
                                m_animMgr.PlayFloatingUp(1f);

                                m_hasBeenBeatFloating = true;
                            }
                        }

                        CreatureState = CreatureGameState.CGS_Attacked;
                        m_fightLogic.ClearAttack(false);
                        break;
                    // A pull already in progress cancels the new one. Otherwise the pull time is
                    // set and the attack's rotation transform becomes the pull center.
                    case HitType.HT_RotateMoveDown:
                        if (IsIdleRotate())
                        {
                            m_leftRotateAbsorbDown = 0.0f;
                            break;
                        }
                        else
                        {
                            m_leftRotateAbsorbDown = damageHardData.m_hardValue;
                            m_animMgr.PlayNoramlAttacked(true, 1f);
                            CreatureState = CreatureGameState.CGS_Attacked;
                            m_fightLogic.ClearAttack(false);
                            if (m_currAttackedInfo.m_rotateTran != null)
                            {
                                m_skillRotateAbsorbCenter = m_currAttackedInfo.m_rotateTran;
                            }
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Switches between three door models by HP ratio in the guild destroy mode. At 70% or more the
    /// first model shows. The second shows, with a two-second effect, in the frame the ratio drops
    /// below 0.7 from at or above it, and the third the same way at 0.3. For example, a previous
    /// ratio of 0.75 and a current one of 0.65 shows the second model. The ratio is then saved for
    /// the next call.
    /// </summary>
    public void CheckGuildFuBenCityDoor()
    {
        if (GameState.GetGameType() == GameType.TYPE_GuildDestroy)// 损毁城门
        {
            if (m_creatureData.m_currentHP / m_creatureData.m_maxHP.m_totalValue >= 0.7)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor1").gameObject,
                                                         true);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor2").gameObject,
                                                         false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor3").gameObject,
                                                         false);
            }
            else if (m_creatureData.m_currentHP / m_creatureData.m_maxHP.m_totalValue < 0.7
                     && m_lastDoorHPRatio >= 0.7f)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor1").gameObject,
                                                         false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor2").gameObject,
                                                         true);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor3").gameObject,
                                                         false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "fx_attackdoor").gameObject,
                                                         true);
                // Invoke calls the method by name after 2 seconds of scaled time, which hides the
                // burst effect.
                Invoke("closeAttackDoorEffect", 2.0f);
            }
            else if (m_creatureData.m_currentHP / m_creatureData.m_maxHP.m_totalValue < 0.3
                     && m_lastDoorHPRatio >= 0.3f)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor1").gameObject,
                                                         false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor2").gameObject,
                                                         false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "Citygate_Attackdoor3").gameObject,
                                                         true);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
                                                          "fx_attackdoor").gameObject,
                                                         true);
                Invoke("closeAttackDoorEffect", 2.0f);
            }
            m_lastDoorHPRatio = (float)(m_creatureData.m_currentHP / m_creatureData.m_maxHP.m_totalValue);
        }
    }

    void closeAttackDoorEffect()
    {
        NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans,
            "fx_attackdoor").gameObject,
            false);
    }

    /// <summary>
    /// Drops every queued hit and any pending push, spin or pull, so nothing carries over into the
    /// next hit.
    /// </summary>
    protected void ClearAttackedInfo()
    {
        m_attackedInfoList.Clear();
        m_leftMoveDistance = 0;
        m_leftRotateTime = 0;
        m_leftRotateAbsorbDown = 0;
    }

    protected virtual void UpdateHurt()
    {

    }

    protected virtual void UpdateHurtPABodyValue(float value)
    {

    }

    protected virtual void HandleDieAnimEnd()
    {

    }

    protected virtual void HandleResurrect()
    {

    }

    /// <summary>
    /// True for the local player, friends and player-controlled enemies.
    /// </summary>
    bool CheckIsPlayer(Creature creature)
    {
        if (creature is CPlayer || creature is CFriend || creature is CPlayerMonster)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Player-like creatures hit by other player-like creatures use the PVP super armor flag; every
    /// other pairing uses the normal flag.
    /// </summary>
    bool CheckIsSuperArmor(Creature attackerCreature)
    {
        if (CheckIsPlayer(this) && CheckIsPlayer(attackerCreature))
        {
            return m_fightLogic.m_isPvpSuperArmor;
        }
        return m_fightLogic.m_isNormalSuperArmor;
    }

    /// <summary>
    /// Returns a fresh default CHard, meaning no reaction read from the attack, for plant monsters,
    /// cutscene bosses, super-armored, enraged or frozen creatures, creatures in collapse, and any
    /// shape not listed below. In PVP the PVP values are kept but the type is forced to none.
    /// Player-versus-player hits outside PVP use the PVP values unchanged. Some AI types and props
    /// get a fixed plain hit.
    /// </summary>
    CDamageInfo.CHard GetDamageHard(CDamageInfo damageInfo, Creature attackerCreature)
    {
        CDamageInfo.CHard ret = new CDamageInfo.CHard();

        if (this is CMonster && ((CMonster)this).m_monsterData.m_shape == (int)MonsterShapeType.MST_Plantism)
        {
            return ret;
        }

        if (m_fightLogic is BossAIController && GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return ret;
        }

        if (CheckIsSuperArmor(attackerCreature))
        {
            return ret;
        }

        //强化状态 全身发红光时
        if (m_rageType != (int)SkillOfRageType.RageNone)
        {
            return ret;
        }

        if (m_isFrozen)
        {
            return ret;
        }

        if (m_fightLogic.m_isPVP)
        {
            ret = damageInfo.m_PVPHard;
            ret.m_hardType = (int)HitType.HT_None;
            return ret;
        }


        if (CheckIsPlayer(this) && CheckIsPlayer(attackerCreature))
        {
            ret = damageInfo.m_PVPHard;
            return ret;
        }

        if (this is CMonster)
        {
            if (m_fightLogic is StoneThrowerAIController)
            {
                ret.m_hardType = (int)HitType.HT_ShowAttackedAnim;
                return ret;
            }
            else if (((MonsterData)m_creatureData).m_type == (int)MonsterType.MT_Plantism)
            {
                ret.m_hardType = (int)HitType.HT_None;
                return ret;
            }
            else if (m_fightLogic is WoodTargetAIController)
            {
                ret.m_hardType = (int)HitType.HT_ShowAttackedAnim;
                return ret;
            }
        }
        else if (this is CBeautyGrilBroken || this is NoBoneCreatureBroken)
        {
            ret.m_hardType = (int)HitType.HT_ShowAttackedAnim;
            return ret;
        }

        if (m_creatureGameState == CreatureGameState.CGS_Collapse)
        {
            return ret;
        }

        // Tiny and barrel shapes use the small table, and middle and large use their own.
        if (m_creatureData.m_shape == (int)MonsterShapeType.MST_Tiny)
        {
            ret = damageInfo.m_smallHard;
        }
        else if (m_creatureData.m_shape == (int)MonsterShapeType.MST_Middle)
        {
            ret = damageInfo.m_middleHard;
        }
        else if (m_creatureData.m_shape == (int)MonsterShapeType.MST_Large)
        {
            ret = damageInfo.m_largeHard;
        }
        else if (m_creatureData.m_shape == (int)MonsterShapeType.MST_Barrel)
        {
            ret = damageInfo.m_smallHard;
        }

        return ret;
    }

    /// <summary>
    /// Runs death for every kind of creature. It tries a resurrect buff first, ends a QTE aimed at
    /// this creature, and clears control flags and the current attack. It then branches on the data
    /// type: the local player fails the level, NPCs fail the level, monsters drop items and may
    /// start the victory when the last boss dies, and player-controlled enemies drop items.
    /// Mode-specific kill counting follows, and buffs are cleared on most paths.
    /// </summary>
    public virtual void HandleDeath()
    {
        if (HandleResubuff())
        {
            return;
        }
        Creature creature = CQTESys.Instance.GetTriggeredCreature();

        if (creature == this)
        {
            m_eventSystem.AddEventNow(EEventType.QTEEnd);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Qte);
        }
        
        m_isDizziness = false;
        m_isFrozen = false;
        m_fightLogic.ClearAttack(true);
        m_immuneBuffTypDic.Clear();

        /* 主角 */
        if (m_creatureData is PlayerData && (!(m_creatureData is PlayerMonsterData)))
        {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                return; //如果已经打死boss，主角需要延隔3秒出胜利界面 血量小于等于0时会一直调用，导致协成延时重新计算无法同步
            }

            CreatureState = CreatureGameState.CGS_Death;
            // A PVP enemy's death starts the victory slowdown and returns before any death sound,
            // UI change or buff clearing.
            if (m_fightLogic.m_isPVP)
            {
                if (type == PointType.PT_PlayerEnemy)
                {
                    StartBoomTime();
                    return;
                }
            }
            int sex = 1;
            if (!m_fightLogic.m_isPVP ||
                m_fightLogic.m_PVPTeamID == PVPTeam.self)
            {
                sex = CAccMgr.Instance.Sex;
            }
            else
            {
                sex = GameRoot.GetGameSystem<PVPSys>().getPVPPlayerSex();
            }
            if (sex == (int)EnumSex.ES_Man)
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Death);
            }
            else if (sex == (int)EnumSex.ES_Woman)
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_FemaleDeath);
            }

            // The UI-hiding coroutine is started by name and only on an active object, since Unity
            // can't run a coroutine on an inactive one.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("WairForDeathNum");
            }

            // Outside the battlefield and tiger-versus-dragon realtime modes, the player's death
            // sets the level to player-dead, opens the timed revive prompt, moves the camera and
            // plays the lose sound after a delay.
            if (!RealTimePVPSys.Instance.CheckIsRTPVPState() 
                || (RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_BattleField
                && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.EPPT_TigerVsDragon))
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "body_siwang", false);
                StartCoroutine("PlayLoseSounds");  
            }
            // In realtime PVP, except guild war, the dead player's character controller is
            // disabled, so it no longer blocks or moves.
            if(RealTimePVPSys.Instance.CheckIsRTPVPState() && !RealTimePVPSys.Instance.CheckIsRTGuildWar())
            {
                m_characterController.enabled = false;
            }
        }
        /* 怪物 */
        else if (m_creatureData is MonsterData)
        {
            // An NPC's death fails the level. The death voice is played both before and after the
            // level-complete check.
            if (((MonsterData)m_creatureData).m_isNpc)
            {
                //NPC
                SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise);
                if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
                {
                    return;
                }

                CreatureState = CreatureGameState.CGS_Death;
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_NPCDie, true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.NPCMoveCamera, "body_siwang", false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise);
                EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_NPCDie);
                StartCoroutine("PlayLoseSounds");
            }
            else
            {
                SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise);
                //Monster
                if (GameState.GetGameType() != GameType.TYPE_Expedition
                    && GameState.GetGameType() != GameType.TYPE_TeamFuBen
                    && GameState.GetGameType() != GameType.TYPE_Tower
                    && !(this is CBeautyGrilBroken)
                    && !(this is CTrapCreature))
                {
                    CMonster monsterComp = this as CMonster;
                    // Skill-summoned enemies give no kill credit and no drop. The drop also needs
                    // addKillMonsterID to return true for this monster id and hide flag, and boss
                    // monsters in the guild city attack never drop.
                    if (monsterComp != null && !monsterComp.IsSkillCallEnemy()) // 技能召唤的敌人死亡，不掉落
                    {
                        if (GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID(((m_creatureData as MonsterData).m_ID)
                            , type == PointType.PT_HideMonster))
                        {
                            if (GameState.GetGameType() == GameType.TYPE_GuildAttackCity
                                && ((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
                            {
                                CDebug.Log("guild fuben attack city boss no drop");
                            }
                            else
                            {
                                GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(
                                    ((MonsterData)m_creatureData).m_ID, ((MonsterData)m_creatureData).m_level, m_currentTrans.position);
                            }

                        }
                        CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
                    }
                }

                bool isBossMonster = ((MonsterData)m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY;
                if (isBossMonster)
                {
                    // Once the player is dead, a dying boss returns here before being removed or
                    // set to the death state.
                    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
                    {
                        return;
                    }
                    GameTargetManager.CreateInstance().RemoveBoss((CMonster)this);
                    // Buffs are cleared for everyone when a mode that handles boss death has no
                    // boss left. In such modes the victory slowdown starts then, or when every
                    // remaining boss was summoned by a skill.
                    if (CheckHandleBossDie() && GameTargetManager.CreateInstance().GetBoss().Count <= 0)
                    {
                        EventSys.Instance.AddEventNow(EEventType.BuffClearAfterBossDie);
                    }

                    if (CheckHandleBossDie())
                    {
                        if (GameTargetManager.CreateInstance().GetBoss().Count <= 0)
                        {
                            StartBoomTime();
                            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                        }
                        else
                        {
                            List<Creature> list = GameTargetManager.CreateInstance().GetBoss();
                            bool isCallEnemy = true;
                            for (int i = 0; i < list.Count; i++)
                            {
                                var t = (CMonster)list[i];
                                if (!t.IsSkillCallEnemy())
                                {
                                    isCallEnemy = false;
                                }
                            }
                            // When every remaining boss was summoned by a skill, victory starts as
                            // if no boss were left. Any real boss still alive keeps it from
                            // starting.
                            if (isCallEnemy)
                            {
                                StartBoomTime();
                                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                            }
                        }
                    }

                }
                // Boss kills report guide type 1 and other kills type 2, together with the monster
                // id.
                CreatureState = CreatureGameState.CGS_Death;
                TriggerNewPlayerKillMonsterGuide(isBossMonster ? 1 : 2, ((m_creatureData as MonsterData).m_ID));
            }

        }
        /* 主角的主怪 */
        else if (m_creatureData is PlayerMonsterData 
            && !(m_creatureData is RTPVPPlayerData))
        {
            // Player-controlled enemies drop items from their own id and level, except in
            // expeditions. The death state isn't entered once the player is dead.
            SoundManager.instance.PlayGameStateSound(((PlayerMonsterData)m_creatureData).m_deadVoise);
            if (GameState.GetGameType() != GameType.TYPE_Expedition)
            {
                GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(
                    (int)((PlayerMonsterData)m_creatureData).m_ID, ((PlayerMonsterData)m_creatureData).m_level, m_currentTrans.position);
            }

            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
            {
                return;
            }

            CreatureState = CreatureGameState.CGS_Death;
        }
        // Reached by every branch that didn't return early, so these deaths clear the creature's
        // buffs.
        ClearCurrrentBuffList();


        // In expeditions and the tower, the own player's death stops here. Other deaths add kill
        // credit, skipping summons, and may start the victory slowdown when the mode reports the
        // fight can end.
        if (GameState.GetGameType() == GameType.TYPE_Expedition)
        {
            if (m_creatureData is PlayerData && (!(m_creatureData is PlayerMonsterData)))
            {
                return;
            }
            else if (m_creatureData is PlayerMonsterData)
            {
                CFightInfoSys.Instance.addKillMonsterID((int)((PlayerMonsterData)m_creatureData).m_ID);
            }
            else if (m_creatureData is MonsterData)
            {
                CMonster monsterComp = gameObject.GetComponent<CMonster>();
                if (monsterComp != null && !monsterComp.IsSkillCallEnemy())
                {
                    CFightInfoSys.Instance.addKillMonsterID(((MonsterData)m_creatureData).m_ID);
                }
            }
            if (ExpeditionSys.Instance.CheckCanEnd())
            {
                StartBoomTime();
            }
        }
        else if (GameState.GetGameType() == GameType.TYPE_Tower)
        {
            if (m_creatureData is PlayerData && (!(m_creatureData is PlayerMonsterData)))
            {
                return;
            }
            if (m_creatureData is MonsterData)
            {
                CMonster monsterComp = gameObject.GetComponent<CMonster>();
                if (monsterComp != null && !monsterComp.IsSkillCallEnemy())
                {
                    TowerSys.Instance.MonsterDeath(((MonsterData)m_creatureData).m_ID);
                }
            }
            if (TowerSys.Instance.CheckCanFinishFight())
            {
                if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie)
                {
                    StartBoomTime();
                }
            }
        }

        // In snatch mode a dead monster's colliders are all disabled, so rays and hits pass
        // through the corpse.
        if (GameState.GetGameType() == GameType.TYPE_Snatch && m_creatureData is MonsterData)
        {
            Collider[] collidersAr = GetComponentsInChildren<Collider>();
            foreach (Collider col in collidersAr)
            {
                col.enabled = false;
            }
        }

        // In team dungeons each monster death adds score by the monster's quality.
        if (this is CMonster && GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            GameRoot.GetGameSystem<CTeamFuBenSys>().AddKillMosnterScore(((MonsterData)m_creatureData).m_quality);
        }
    }


    /// <summary>
    /// Lists the modes where a boss death drives the victory directly; the others end the fight
    /// through their own systems.
    /// </summary>
    public bool CheckHandleBossDie()
    {
        return
            GameState.GetGameType() != GameType.TYPE_Expedition
            && GameState.GetGameType() != GameType.TYPE_BeautyGirl2
            && GameState.GetGameType() != GameType.TYPE_Snatch
            && GameState.GetGameType() != GameType.TYPE_Tower && GameState.GetGameType() != GameType.TYPE_TeamFuBen &&
            GameState.GetGameType() != GameType.TYPE_PveTeam;
    }

    public void ClearCurrentBuff()
    {
        ClearCurrrentBuffList();
    }

    /// <summary>
    /// Unity's == reports a destroyed component as null, so this returns quietly after destruction.
    /// Otherwise it tells the buff system to clear this creature's buffs, empties the templates,
    /// and removes buff attributes from a player's data.
    /// </summary>
    protected void ClearCurrrentBuffList()
    {
        if (this == null)
        {
            return;
        }
        if (m_eventSystem != null)
        {
            m_eventSystem.AddEventNow(EEventType.BuffClear, this, 0);
        }

        if (m_initBuffList != null)
        {
            m_initBuffList.Clear();
        }

        if (this is CPlayer && m_creatureData != null)
        {
            PlayerData pd = (PlayerData)m_creatureData;
            CAttributeDataMgr.RemoveBuff(pd);
        }
    }

    void TriggerNewPlayerKillMonsterGuide(int type, int id)
    {
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.KillMonster))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.KillMonster, type.ToString(), id.ToString());
        }
    }

    /// <summary>
    /// Hides the normal and PVP fight UI 0.2 seconds of scaled time after death, except in realtime
    /// guild war.
    /// </summary>
    IEnumerator WairForDeathNum()
    {
        yield return new WaitForSeconds(0.2f);
        if (!RealTimePVPSys.Instance.CheckIsRTGuildWar())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, false);
        }
    }

    /// <summary>
    /// Plays the lose sound after one second of scaled time.
    /// </summary>
    IEnumerator PlayLoseSounds()
    {
        yield return new WaitForSeconds(1.0f);
        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
    }

    /// <summary>
    /// Decides whether the death clip plays with HandleDieAnimEnd as its callback, or whether
    /// HandleDieAnimEnd runs at once. NPCs, snatch and escort creatures, realtime PVP players,
    /// players and many listed types play the clip. Ordinary monsters skip it. Non-players are also
    /// taken out of the focus and target lists.
    /// </summary>
    void HandleDieAnim()
    {
        if (this is CNpcPeople)
        {
            m_animMgr.PlayDeathEnd = HandleDieAnimEnd;
            m_animMgr.PlayDeath(1f);
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_Snatch
            || GameState.GetGameType() == GameType.TYPE_YunBiao)
        {
            CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
            // key identifies this creature in the target manager, so it must still be the value
            // the creature was registered with.
            GameTargetManager.CreateInstance().erase(key);
            m_animMgr.PlayDeathEnd = HandleDieAnimEnd;
            m_animMgr.PlayDeath(1f);
            return;
        }

        /** 战场里的TA不播动作 */
        if (this is CRTPVPPlayer)
        {
            // Realtime PVP players play the clip without a callback, so HandleDieAnimEnd isn't
            // called for them from here.
            m_animMgr.PlayDeath(1f);
            return;
        }

        if (!(this is CPlayer))
        {
            if (CAutoFocusTarget.m_monsterTarget.GetTargetList().Contains(gameObject))
            {
                CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
            }

            GameTargetManager.CreateInstance().erase(key);
        }

        // Bosses play the death clip unless they are seal tombs or plant monsters. Together with
        // the listed types and point types, this decides who gets a visible death.
        if (type == PointType.PT_Player ||
            type == PointType.PT_PlayerEnemy ||
            type == PointType.PT_Trap ||
            this is CPlayer || this is CBroken || (this is CMonster && (this as CMonster).m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY &&
            (this as CMonster).m_monsterData.m_aiType != (int)EnumCreatureType.T_SealTomb && (this as CMonster).m_monsterData.m_type != (int)MonsterType.MT_Plantism) ||
            this is CPlayerMonster || this is CCutSceneCreature || this is CRTMonster)
        {
            if (m_animMgr != null)
            {
                m_animMgr.PlayDeathEnd = HandleDieAnimEnd;
                m_animMgr.PlayDeath(1f);
            }
            

            if (GameState.GetGameType() == GameType.TYPE_WorldBoss && this is CPlayer)
            {
                EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDie);
            }
            if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && this is CPlayer)
            {
                EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDie);
            }
        }
        else
        {
            HandleDieAnimEnd();
        }
    }

    /// <summary>
    /// The facing HandleAnimalMove applies while the creature moves under its own control.
    /// </summary>
    public Quaternion m_quaternion
    {
        get { return _quaternion; }
        set
        {
            if (this is CPlayer)
            {
                _quaternion = value;
            }
            _quaternion = value;
        }
    }

    Quaternion _quaternion;

    /// <summary>
    /// Forward speed in units per second, multiplied by m_speedBonus while moving. Pause and
    /// peerless time set it to 0.
    /// </summary>
    public float m_speed;

    /// <summary>
    /// Returns true when the creature moved this frame in CGS_Move. Facing is set by control type
    /// and the body is moved forward by speed times bonus times frame time. Skill moves of a player
    /// controller outside PVP also move the creature in CGS_Fight, but the method then returns
    /// false.
    /// </summary>
    protected virtual bool HandleAnimalMove()
    {
        /** 通关后主角停止移动  宠物用自己选择目标时的速度 */
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            // After the level is complete, pets stop only when their animator is paused, and every
            // other creature stops.
            if (this is CPet)
            {
                if (m_animMgr.m_animator.speed == 0)
                {
                    m_speed = 0;
                }
            }
            else
            {
                m_speed = 0;
            }
        }

        if (!DontControlState() && (CreatureState == CreatureGameState.CGS_Move))
        {
            // An own player on nav-agent auto or half-auto, not mounted, takes the stored facing
            // unless it is turning toward a door.
            if (m_fightLogic is PlayerController
                && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent
                && this is CPlayer &&
                !MountSys.Instance.m_selfOnMount
                && (GameRoot.GetGameSystem<AutoAttackSys>().m_currentAAT == AutoAttackSys.AutoAttackType.AAT_HalfAuto
                    || GameRoot.GetGameSystem<AutoAttackSys>().m_currentAAT == AutoAttackSys.AutoAttackType.AAT_Auto))
            {
                if (!GameRoot.GetGameSystem<AutoAttackSys>().m_lookingDoor)
                {
                    m_currentTrans.rotation = m_quaternion;
                }
            }
            else if (m_fightLogic is PetAIController)
            {
                if(((!((PetAIController)m_fightLogic).m_isInAgentMove&&GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete))||!((PetAIController)m_fightLogic).m_useNavMeshAgent)
                {
                    m_currentTrans.rotation = m_quaternion;
                }
            }
            else
            {
                // In 3v3, turns of up to 22.5 degrees are smoothed at 20 times the frame time per
                // frame, and larger ones snap. Outside 3v3 the facing snaps, except while the
                // local player is mounted.
                if (RealTimePVPSys.Instance.CheckIs3V3()
                    && Quaternion.Angle(m_currentTrans.rotation, m_quaternion) <= 45f / 2)
                {
                    m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation,
                        m_quaternion, Time.deltaTime * 20);
                }
                else if(!MountSys.Instance.m_selfOnMount)
                {
                    m_currentTrans.rotation = m_quaternion;
                }
            }
            
            if(!MountSys.Instance.m_selfOnMount)
            {
                // For example, speed 5, bonus 1.2 and a 0.02-second frame move the creature 0.12
                // units forward.
                Vector3 forward = m_currentTrans.TransformDirection(Vector3.forward * m_speed * m_speedBonus);
                HandleMove(forward * Time.deltaTime);
            }

            return true;
        }
        else if (m_fightLogic is PlayerControllerBase)
        {
            PlayerControllerBase temPlayerController = (PlayerControllerBase)m_fightLogic;
            if (temPlayerController.m_isSkillMove
                && m_creatureGameState == CreatureGameState.CGS_Fight
                && !temPlayerController.m_isPVP)
            {
                Vector3 forward = m_currentTrans.TransformDirection(Vector3.forward * m_speed);
                HandleMove(forward * Time.deltaTime);
                m_currentTrans.rotation = m_quaternion;
            }
        }

        return false;
    }

    /// <summary>
    /// Stops rail movement after level completion and advances the rail ride at a base speed of 10.
    /// </summary>
    protected void HandleAnimalStrop()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            m_speed = 0;
        }

        HandleStrop(10f);
    }

    /// <summary>
    /// Casts down from GameState's check height above the transform, over at most 100 units and
    /// against the Ground layer only, and sets y to the hit point plus deltaHeight. With no ground
    /// hit, the position is left unchanged.
    /// </summary>
    public static void CorrectHeight(Transform trans, float deltaHeight = 0.0f)
    {
        Vector3 point = trans.position + new Vector3(0.0f, GameState.instance.m_checkHeight, 0.0f);
        Ray ray = new Ray(point, Vector3.down);
        RaycastHit hit;
        hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Ground")))
        {
            Vector3 posOffset = trans.position;
            posOffset.y = hit.point.y + deltaHeight;
            trans.position = posOffset;
        }
    }


    float GetFriction()
    {
        return -50f;
    }

    /// <summary>
    /// Applies the knockback motion left over from UpdateHard. Plant monsters, seal tombs and
    /// creatures in QTE skip it. Pushes and pulls act while their remainder is at least 0.1. Wood
    /// targets, tombstones and traps never float.
    /// </summary>
    void HandleHitType()
    {
        /* 南瓜怪不浮空 */
        if (this.m_creatureData is MonsterData)
        {
            if (((MonsterData)this.m_creatureData).m_type == (int)MonsterType.MT_Plantism
                || ((MonsterData)this.m_creatureData).m_aiType == (int)EnumCreatureType.T_SealTomb)
            {
                return;
            }
        }

        if (!m_isQTEState)
        {
            if (!(m_fightLogic is WoodTargetAIController) && !(m_fightLogic is SealTombStoneAIController) && m_leftMoveDistance >= 0.1f)
            {
                HandleMove();
            }

            if (m_leftRotateTime >= 0.1f)
            {
                HandleRotate();
            }

            if (m_leftRotateAbsorbDown >= 0.1f)
            {
                HandleRotateAbsorbDown();
            }

            if (!(m_fightLogic is WoodTargetAIController) && !(m_fightLogic is SealTombStoneAIController) && !(m_fightLogic is TrapAIController))
            {
                HandleFloating();
            }
        }
    }

    /// <summary>
    /// Counts the pull time down and drags the creature 0.01 toward the pull center each call. When
    /// a ColliderBox is within 0.5 units afterwards, the same step is applied away from the center,
    /// so the creature doesn't end up inside a wall.
    /// </summary>
    void HandleRotateAbsorbDown()
    {
        m_leftRotateAbsorbDown -= Time.fixedDeltaTime;

        if (m_skillRotateAbsorbCenter != null)
        {
            Vector3 newdir = (m_skillRotateAbsorbCenter.position - m_currentTrans.transform.position);
            MoveDir(newdir, 0.01f);

            Collider[] cols = Physics.OverlapSphere(m_currentTrans.position, 0.5f);
            bool find = false;
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].tag == "ColliderBox")
                {
                    find = true;
                }
            }
            if (find)
            {
                MoveDir(newdir, -0.01f);
            }

        }

    }

    /// <summary>
    /// Pull center stored from the attack in UpdateHard; HandleRotateAbsorbDown does nothing while
    /// it is null.
    /// </summary>
    private Transform m_skillRotateAbsorbCenter;

    /// <summary>
    /// Counts the spin time down and orbits the creature 5 degrees around the attack's rotation
    /// transform each call, while drawing it 0.02 inward. A ColliderBox within 1 unit undoes the
    /// orbit step but not the inward step.
    /// </summary>
    void HandleRotate()
    {
        m_leftRotateTime -= Time.fixedDeltaTime;

        if (m_currAttackedInfo.m_rotateTran != null)
        {
            m_currentTrans.RotateAround(m_currAttackedInfo.m_rotateTran.position, Vector3.up, 5f);
            Vector3 newdir = (m_currAttackedInfo.m_rotateTran.transform.position - m_currentTrans.transform.position);
            MoveDir(newdir, 0.02f);

            Collider[] cols = Physics.OverlapSphere(m_currentTrans.position, 1f);
            bool find = false;
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].tag == "ColliderBox")
                {
                    find = true;
                }
            }
            if (find)
            {
                m_currentTrans.RotateAround(m_currAttackedInfo.m_rotateTran.position, Vector3.up, -5f);
            }

        }
    }

    private Transform m_skillRotateCenterTransform;


    /// <summary>
    /// Reads the hit type again from the current attack and picks its direction and rate. Back
    /// knockbacks use rate 10 and float knockbacks rate 3. Each frame moves the remainder times
    /// frame time times rate, so the push slows as it ends. With 2 units left, a 0.02-second frame
    /// and rate 10, it moves 0.4 and leaves 1.6. For types not listed, the direction stays zero, so
    /// the remainder drains without moving the creature.
    /// </summary>
    void HandleMove()
    {
        Vector3 vec = Vector3.zero;

        float time = 1f;

        switch (GetDamageHard(m_currAttackedInfo.m_attInfo, m_currAttackedInfo.m_AttackerCreature).m_hardType)
        {
            case (int)HitType.HT_BeatBack:
                {
                    vec = m_currAttackedInfo.m_attackDir;
                    time = 10f;
                    break;
                }

            case (int)HitType.HT_BeatFloating:
                {
                    vec = m_currAttackedInfo.m_attackDir;
                    time = 3f;
                    break;
                }

            case (int)HitType.HT_Adsorption:
                {
                    vec = m_currAttackedInfo.m_adsorptionDir;
                    time = 10f;
                    break;
                }
            case (int)HitType.HT_BossBeatBack:
                {
                    vec = m_currAttackedInfo.m_dirFromAttToDefenser;
                    time = 10f;
                    break;
                }
            case (int)HitType.HT_BossBeatFloating:
                {
                    vec = m_currAttackedInfo.m_dirFromAttToDefenser;
                    time = 3f;
                    break;
                }
        }

        float distance = Mathf.Lerp(0, m_leftMoveDistance, Time.deltaTime * time);
        m_leftMoveDistance -= distance;


        MoveDir(vec, distance);
    }

    /// <summary>
    /// Rotates the x and z of moveDir by the transform's local yaw in radians, turns that local
    /// vector into world space with TransformDirection, and moves by it times distance. At a yaw of
    /// 0 the direction passes through the rotation unchanged.
    /// </summary>
    public void MoveDir(Vector3 moveDir, float distance)
    {
        float ang = m_currentTrans.localEulerAngles.y * Mathf.PI / 180;
        float x = moveDir.x;
        float z = moveDir.z;
        Vector3 local = new Vector3(x * Mathf.Cos(ang) - z * Mathf.Sin(ang), 0, x * Mathf.Sin(ang) + z * Mathf.Cos(ang));

        Vector3 gDir = m_currentTrans.TransformDirection(local);
        HandleMove(gDir * distance);
    }

    /// <summary>
    /// Rail path for the current pass. The lists are refilled when a ride starts, and
    /// m_lastDistance and m_lastPos track the guide between frames.
    /// </summary>
    public List<Transform> m_pointTransList = new List<Transform>();
    public List<float> m_moveTimeList = new List<float>();
    public float m_lastDistance = 100f;
    public Vector3 m_lastPos = Vector3.zero;
    public void ClearStropPara()
    {
        m_pointTransList.Clear();
        m_moveTimeList.Clear();
    }

    /// <summary>
    /// Runs only in the two rail states. The first call of a ride finds the line points of the
    /// first batch that has any and, with at least two points, marks the ride as started. Each
    /// frame the body is then steered along the points by StropOneLine. Reaching the last segment
    /// switches the player into the drop-down state.
    /// </summary>
    public void HandleStrop(float speed)
    {
        if (!(CreatureState == CreatureGameState.CGS_Strop || CreatureState == CreatureGameState.CGS_Strop_End))
        {
            return;
        }


        if (!m_isInStrop)
        {
            curLinePointNum = 0;
            m_pointTransList.Clear();
            m_moveTimeList.Clear();
            startTime = 0;

            GameObject obj;
            if (TortaDorUITools.GetTrans(m_currentTrans.parent, "tempTans") == null)
            {
                // Creates the guide transform that runs ahead of the body, under the same parent
                // and with identity local placement.
                obj = new GameObject();
                tempTrans = obj.transform;
                tempTrans.parent = m_currentTrans.parent;
                tempTrans.name = "tempTrans";
                tempTrans.localScale = Vector3.one;
                tempTrans.localPosition = Vector3.zero;
            }

            GameState gs = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
            CBaseGameType.state gameState = gs.getCurrentState();
            // The game state's pass is used minus one as an index, so pass 1 reads index 0.
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(gameState.pass - 1);

            for (int temBatch = 0; temBatch < maxBatch; temBatch++)
            {
                m_pointTransList = gs.m_currentGame.m_gameTool.getLinePointByPassBatch(gameState.pass - 1, temBatch);
                if (m_pointTransList.Count > 0)
                {
                    break;
                }
            }


            // With fewer than two points the ride isn't marked as started, so the search repeats
            // on the next frame.
            if (m_pointTransList.Count > 1)
            {
                m_isInStrop = true;

                for (int i = 0; i < m_pointTransList.Count - 1; i++)
                {
                    float tem = Vector3.Magnitude(this.transform.position - m_pointTransList[curLinePointNum].position) / (speed * (1 + i / 10));

                    m_moveTimeList.Add(tem);
                }
            }
        }


        if (m_pointTransList.Count > 1 && curLinePointNum < m_pointTransList.Count)
        {
            // On the first frame the body snaps to the first point and turns toward the second,
            // and the guide copies that placement. The turn is skipped when the two points
            // coincide.
            if (curLinePointNum <= 0)
            {
                
                curLinePointNum = 1;
                m_currentTrans.position = m_pointTransList[curLinePointNum - 1].position;

                if ((m_pointTransList[curLinePointNum].position - m_currentTrans.position).sqrMagnitude > 0.00001)
                {
                    m_currentTrans.rotation = Quaternion.LookRotation(m_pointTransList[curLinePointNum].position - m_currentTrans.position);
                }
                m_lastPos = m_currentTrans.position;

                tempTrans.position = new Vector3(m_currentTrans.position.x, m_currentTrans.position.y,
                                                 m_currentTrans.position.z);

                tempTrans.rotation = new Quaternion(m_currentTrans.rotation.x, m_currentTrans.rotation.y, m_currentTrans.rotation.z, m_currentTrans.rotation.w);
            }
            else
            {
                float distanceToCurrentPos = Vector3.Magnitude(tempTrans.position - m_pointTransList[curLinePointNum].position);

                // Moves to the next point when the guide is within 0.2 units or starts moving
                // away, which catches an overshoot. Resetting to 100 makes the first reading
                // toward the new point count as getting closer.
                if (distanceToCurrentPos <= Min_DistanceToChangePoint || m_lastDistance < distanceToCurrentPos)
                {
                    curLinePointNum++;
                    m_lastDistance = 100;
                }
                else
                {
                    m_lastDistance = distanceToCurrentPos;
                }

                // Once the guide is more than 5 units past the start while heading for the second
                // point, the character controller is disabled, so its collisions can't stop the
                // ride.
                if (curLinePointNum == 1)
                {
                    float distanceBetweenTemAndBeginPos = Vector3.Magnitude(tempTrans.position - m_pointTransList[curLinePointNum - 1].position);
                    if (distanceBetweenTemAndBeginPos > 5f)
                    {
                        m_currentTrans.GetComponent<CharacterController>().enabled = false;
                    }
                }
            }

            if (curLinePointNum >= m_pointTransList.Count)
            {
                return;
            }

            // Reaching the last segment while the player is still riding switches it to
            // CGS_Strop_End. That plays the drop-down clip, whose end callback is PlayStropEnd.
            if (curLinePointNum == m_pointTransList.Count - 1 && GameTargetManager.CreateInstance().GetPlayer().CreatureState == CreatureGameState.CGS_Strop)
            {
                EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false);
                GameTargetManager.CreateInstance().GetPlayer().SetCreatureState(CreatureGameState.CGS_Strop_End);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 4, 7.0f);

                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(GameTargetManager.CreateInstance().GetPlayer().transform, "handle_wood"), false);
            }
            StropOneLine(tempTrans.position, m_pointTransList[curLinePointNum].position, 0, speed);
            startTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Index of the line point being approached, seconds spent riding, and the guide transform; all
    /// three are reset when a new ride starts.
    /// </summary>
    public int curLinePointNum = 0;
    public float startTime = 0f;
    public Transform tempTrans;
    /// <summary>
    /// The guide moves at acce along its own facing and turns toward the target point. The body
    /// moves along the current segment, or along its own forward on the final segment, and copies
    /// the guide's rotation. The body stops within 1 unit of the last point while the guide keeps
    /// going.
    /// </summary>
    public void StropOneLine(Vector3 fromVect, Vector3 toVect, int speedRatio, float speed)
    {
        if (tempTrans == null)
        {
            return;
        }
        float acce;
        Quaternion rotation = tempTrans.rotation;

        if ((toVect - fromVect).sqrMagnitude > 0.00001)
        {
            rotation = Quaternion.LookRotation(toVect - fromVect);
        }

        // True while the guide is at least the final segment's length minus 1 from the last point.
        // With a final segment of 10 units, the guide accelerates at 9.5 units away and moves at a
        // fixed 8 units per second with quick turning at 8 units away.
        if (Vector3.Magnitude(tempTrans.position - m_pointTransList[m_pointTransList.Count - 1].position)>=(Vector3.Magnitude(m_pointTransList[m_pointTransList.Count - 2].position - m_pointTransList[m_pointTransList.Count-1].position)-1))
        {
            acce = speed + stropAccelation * startTime;
            float startAngle = 0;
            Vector3 sVector = Vector3.zero;
            float endAngle = 0;
            Vector3 eVector = Vector3.zero;
            tempTrans.rotation.ToAngleAxis(out startAngle, out sVector);
            rotation.ToAngleAxis(out endAngle, out eVector);
            // Rotation differences above 5 degrees turn at 15 times the frame time per frame,
            // smaller ones at 3 times. Both rates grow by 1% per second of ride time.
            if (Mathf.Abs(endAngle - startAngle) > 5)
            {
                tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, rotation, Time.deltaTime * 15 * (1+stropAccelation*startTime/100));
            }
            else
            {
                tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, rotation, Time.deltaTime * 3 * (1+stropAccelation*startTime/100));
            }
        }
        else
        {
            acce = 8f;
            tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, rotation, Time.deltaTime * 20);
        }
        

        Vector3 forward = m_currentTrans.TransformDirection(Vector3.forward * acce);

        if (curLinePointNum < m_pointTransList.Count - 1)
        {
            Vector3 Cuvectorg1tog2 = (m_pointTransList[curLinePointNum].position - m_pointTransList[curLinePointNum - 1].position);

            forward = Cuvectorg1tog2.normalized * acce;
        }
        if (Vector3.Magnitude(m_currentTrans.position - m_pointTransList[m_pointTransList.Count - 1].position) > 1)
        {
            m_currentTrans.rotation = tempTrans.rotation;

            m_currentTrans.position = m_currentTrans.position + forward * Time.deltaTime;
        }


        tempTrans.position = tempTrans.position + tempTrans.TransformDirection(Vector3.forward * acce) * Time.deltaTime;

    }

    /// <summary>
    /// Shifts the parent down for a ride and back up afterwards by the controller height times the
    /// x scale plus 0.5. A height of 2 at scale 1 gives 2.5 units. Calls must come in matching
    /// pairs or the parent drifts.
    /// </summary>
    public void setHeightWhenStrop(bool isStrop)
    {
        float distance = this.transform.GetComponent<CharacterController>().height * this.transform.localScale.x + 0.5f;

        if (isStrop)
        {
            this.transform.parent.localPosition = this.transform.parent.localPosition + new Vector3(0, -1 * distance, 0);
        }
        else
        {
            this.transform.parent.localPosition = this.transform.parent.localPosition + new Vector3(0, distance, 0);
        }

    }

    /// <summary>
    /// Moves by pos unless a ray cast from 1 unit above the feet, along pos, over its length plus
    /// 1, finds a blocker. Players, NPCs and realtime PVP players are blocked by enemy monsters and
    /// solid ColliderBoxes, and the ray check is skipped on the SkillIngoreBlock layer. Card
    /// creatures are blocked only by solid walls. Pets move through their controller unchecked.
    /// Other creatures are blocked by walls and, for enemy types, by Player-tagged objects.
    /// </summary>
    public void HandleMove(Vector3 pos)
    {
        if (this is CPlayer || this is CNpcPeople || this is CRTPVPPlayer)
        {
            bool hitWall = false;
            bool hitWall2 = false;
            Transform hitTarget = null;
            if (this.gameObject.layer != LayerMask.NameToLayer("SkillIngoreBlock"))
            {
                float distance = Vector3.Magnitude(pos);
                RaycastHit[] hitInfo = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0),
                                     pos, distance + 1);
                for (int i = 0; hitInfo != null && i < hitInfo.Length; i++)
                {
                    RaycastHit hit = hitInfo[i];
                    if (hit.transform.CompareTag("Enemy") && hit.transform.GetComponent<CMonster>() != null ||
                        (hit.transform.CompareTag("ColliderBox") && !(hit.transform.GetComponent<Collider>().isTrigger)))
                    {
                        if (hit.transform.CompareTag("ColliderBox") && !(hit.transform.GetComponent<Collider>().isTrigger))
                        {
                            hitWall2 = true;
                        }

                        hitWall = true;
                        hitTarget = hit.transform;
                        break;
                    }

                }
            }
            if (!hitWall)
            {
                m_characterController.Move(pos);
            }
            else
            {
                // An auto-moving player that bumps into something drops to idle and returns to the
                // search state. A solid wall also flags the current pass to be ignored. In team
                // dungeons outside the normal level state, bumps are ignored.
                if (this is CPlayer)
                {
                    // avoid auto move hitted
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen &&
                        GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)

                    {
                        return;
                    }

                    if (m_creatureGameState == CreatureGameState.CGS_Move
                        && AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_Manual
                        && !AutoAttackStateAttack.m_isInSkillAction)
                    {
                        if (hitWall2)
                        {
                            GameTargetManager.CreateInstance().m_ignoreCurrPass = true;
                        }
                        CreatureState = CreatureGameState.CGS_Idle;
                        AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                    }                        
                }
                else if (GetComponent<AIController>() != null)
                {
                    GetComponent<AIController>().HandleHitCollider(hitTarget);
                }

            }
        }
        else if (this is CCardCreture)
        {
            float distance = Vector3.Magnitude(pos);
            RaycastHit[] hitInfo = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0),
                                 pos, distance + 1);

            bool hitWall = false;
            Transform hitTarget = null;
            for (int i = 0; hitInfo != null && i < hitInfo.Length; i++)
            {
                RaycastHit hit = hitInfo[i];
                if (hit.transform.CompareTag("ColliderBox") && !(hit.transform.GetComponent<Collider>().isTrigger))
                {
                    hitWall = true;
                    hitTarget = hit.transform;
                    break;
                }

            }
            if (!hitWall)
            {
                m_currentTrans.position += pos;

                if (GetComponent<AIController>() != null)
                {
                    GetComponent<AIController>().HandleHitCollider(null);
                }
            }
            else
            {
                if (m_creatureGameState == CreatureGameState.CGS_Move
                    && GetComponent<AIController>() != null)
                {
                    GetComponent<AIController>().HandleHitCollider(hitTarget);
                }
            }
        }
        else
        {
            // Pets go straight through their character controller without any ray check.
            if (this is CPet)
            {
                m_characterController.Move(pos);
                return;
            }

            float distance = Vector3.Magnitude(pos);

            RaycastHit[] hitInfo = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0),
                                 pos, distance + 1);

            bool hitWall = false;
            Transform hitTarget = null;
            for (int i = 0; hitInfo != null && i < hitInfo.Length; i++)
            {
                RaycastHit hit = hitInfo[i];
                if (hit.transform.CompareTag("ColliderBox") && !(hit.transform.GetComponent<Collider>().isTrigger))
                {
                    hitWall = true;
                    hitTarget = hit.transform;
                    break;
                }
                // Enemy types stop at Player-tagged objects, except saboteur AI, which passes
                // them.
                if (hit.transform.CompareTag("Player"))
                {
                    if (this is CMonster || this is CPlayerMonster || this is CRTMonster)
                    {
                        if (!(m_fightLogic is SaboteursAIController))
                        {
                            hitWall = true;
                            hitTarget = hit.transform;
                            break;
                        }
                    }
                }

            }
            if (!hitWall)
            {
                m_currentTrans.position += pos;
                if (GetComponent<AIController>() != null)
                {
                    GetComponent<AIController>().HandleHitCollider(null);
                }
            }
            else
            {
                // Bumps are reported to the AI only while in CGS_Move. In the listed modes, a
                // player-monster AI gets the report when one is present.
                if (m_creatureGameState == CreatureGameState.CGS_Move)
                {
                    if (GameState.GetGameType() == GameType.TYPE_Expedition
                        || GameState.GetGameType() == GameType.TYPE_Snatch
                        || GameState.GetGameType() == GameType.TYPE_GuildWarBattle
                        || GameState.GetGameType() == GameType.TYPE_YunBiao)
                    {
                        PlayerMonsterAIController playerMonsterAIController = GetComponent<PlayerMonsterAIController>();
                        if (playerMonsterAIController)
                        {
                            playerMonsterAIController.HandleHitCollider(hitTarget);
                        }
                        else
                        {
                            GetComponent<AIController>().HandleHitCollider(hitTarget);
                        }
                    }
                    else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        PlayerMonsterAIController playerMonsterAIController = GetComponent<PlayerMonsterAIController>();
                        if (playerMonsterAIController)
                        {
                            playerMonsterAIController.HandleHitCollider(hitTarget);
                        }
                        else
                        {
                            GetComponent<AIController>().HandleHitCollider(hitTarget);
                        }
                    }
                    else
                    {
                        AIController ai = GetComponent<AIController>();
                        if (ai != null)
                        {
                            ai.HandleHitCollider(hitTarget);
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// After 70% of the float-up clip the creature starts falling, and after 70% of the fall it
    /// stands up. With a 1-second clip, each switch comes after 0.7 seconds.
    /// </summary>
    protected void HandleFloating()
    {
        AnimatorStateInfo stateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);

        if (m_animMgr.m_currentStateName.Contains("floatingup"))
        {
            if (m_animMgr.m_playAnimTime >= stateInfo.length * 0.7f)
            {
                m_animMgr.PlayFloatingDown(1f);
            }
        }

        if (m_animMgr.m_currentStateName.Contains("floatingdown"))
        {           
            if (m_animMgr.m_playAnimTime >= stateInfo.length * 0.7f)
            {
                m_animMgr.PlayStandUp(1f);
            }
        }
    }

    /// <summary>
    /// States in which HandleAnimalMove ignores the creature's own movement and facing control.
    /// </summary>
    public bool DontControlState()
    {
        return CreatureState == CreatureGameState.CGS_Fight ||
            CreatureState == CreatureGameState.CGS_Death ||
            CreatureState == CreatureGameState.CGS_Attacked ||
            CreatureState == CreatureGameState.CGS_Collapse ||
            CreatureState == CreatureGameState.CGS_Dodge ||
            CreatureState == CreatureGameState.CGS_Victory ||
            CreatureState == CreatureGameState.CGS_Dizziness ||
            CreatureState == CreatureGameState.CGS_Frozen ||
            CreatureState == CreatureGameState.CGS_Strop ||
            CreatureState == CreatureGameState.CGS_Strop_End ||
            CreatureState == CreatureGameState.CGS_Transfering ||
            CreatureState == CreatureGameState.CGS_Kneel;
    }

    /// <summary>
    /// Smaller set used for PVP, where fighting, being hit and dodging don't block control.
    /// </summary>
    public bool PVPDontControlState()
    {
        return CreatureState == CreatureGameState.CGS_Death ||
            CreatureState == CreatureGameState.CGS_Victory ||
            CreatureState == CreatureGameState.CGS_Dizziness ||
            CreatureState == CreatureGameState.CGS_Frozen;
    }

    /// <summary>
    /// The 0.1 threshold matches the one HandleHitType uses, so a smaller remainder counts as
    /// finished.
    /// </summary>
    public bool IsMovingBack()
    {
        return m_leftMoveDistance > 0.1f;
    }
    public bool IsRotate()
    {
        return m_leftRotateTime > 0.1f;
    }
    public bool IsIdleRotate()
    {
        return m_leftRotateAbsorbDown > 0.1f;
    }

    bool IsInRotateState()
    {
        if (IsRotate() || IsIdleRotate())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts the end-of-fight slowdown. It marks the fight as skippable before any early return.
    /// Outside guild destroy, time slows to 0.1 and the real start time is stored for
    /// CheckShowVictory. Outside PVP, and except in tower and expedition, each remaining non-boss
    /// monster that isn't a summon is credited and may drop items, the focus list is cleared and
    /// the level is completed.
    /// </summary>
    protected void StartBoomTime()
    {
        GameState.instance.m_currentGame.m_canJump = true;
        if (RealTimePVPSys.Instance.CheckIsTianTi())
        {
            return;
        }
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            CGuildWarSys.Instance.SendAttackCitySyncBossHPReq();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_AttackCityGameEnd);
            return;
        }
        // A level that is already complete, lost or timed out keeps its result, so a second call
        // does nothing more.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            return;
        }

        if (GameState.m_currentGameType != GameType.TYPE_GuildDestroy)
        {
            m_boomTimeBegin = Time.realtimeSinceStartup;
            Time.timeScale = 0.1f;
            m_eventSystem.AddEventNow(EEventType.MoveCamera, "boss_siwang", false);
        }

        if (!m_fightLogic.m_isPVP)
        {
            if (GameState.GetGameType() != GameType.TYPE_Tower && GameState.GetGameType() != GameType.TYPE_Expedition)
            {
                CreatureData cd;
                foreach (var target in CAutoFocusTarget.m_monsterTarget.GetTargetList())
                {
                    cd = target.GetComponent<Creature>().m_creatureData;
                    CMonster m = target.GetComponent<CMonster>();
                    if (m == null || m.IsSkillCallEnemy())
                    {
                        continue;
                    }

                    if (((MonsterData)cd).m_quality < Constants.BOSS_MIN_QUALITY
                        && GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID(((cd as MonsterData).m_ID)
                            , type == PointType.PT_HideMonster))
                    {
                        GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(
                                                        ((MonsterData)cd).m_ID, ((MonsterData)cd).m_level, m_currentTrans.position);
                    }
                }
                CAutoFocusTarget.m_monsterTarget.Clear();

                if (GameState.GetGameType() == GameType.TYPE_ActivityGold
                    || GameState.GetGameType() == GameType.TYPE_ActivityExp)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowKillMonsterNum);
                }

                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            }

            if (GameState.GetGameType() == GameType.TYPE_GuildKillBoss
                || GameState.GetGameType() == GameType.TYPE_GuildAttackCity
                || GameState.GetGameType() == GameType.TYPE_GuildDestroy)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().SetDamageToBossHP(
                    GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_BossRemainHP);
            }
            GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
            if (GameState.GetGameType() == GameType.TYPE_Expedition)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_BoomTimeUI);
                EventSys.Instance.AddEventNow(EEventType.ExpeditionFinish, true);
                EventSys.Instance.AddEventNow(EEventType.BuffClearAfterBossDie);
                EventSys.Instance.AddEventNow(EEventType.ClearMeshDisapper);
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            }
            else if (GameState.GetGameType() == GameType.TYPE_Tower)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_BoomTimeUI);
                EventSys.Instance.AddEventNow(EEventType.TowerFightFinish, true, false);
                EventSys.Instance.AddEventNow(EEventType.BuffClearAfterBossDie);
                EventSys.Instance.AddEventNow(EEventType.ClearMeshDisapper);
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            }
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
        }
    }

    /// <summary>
    /// Runs only for the player and not for a PVP enemy, and only once the level is complete.
    /// Expeditions and the tower ask their own systems whether the fight can end. World boss and
    /// team PVE never show the victory from here.
    /// </summary>
    protected void UpdateBoomTime()
    {
        //怪物不需处理
        if (!(this is CPlayer) || (m_fightLogic.m_isPVP && type == PointType.PT_PlayerEnemy))
        {
            return;
        }

        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
        {
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_Expedition)
        {
            CheckShowVictory(ExpeditionSys.Instance.CheckIsEnd());
        }
        else if (GameState.GetGameType() == GameType.TYPE_Tower)
        {
            CheckShowVictory(TowerSys.Instance.CheckCanFinishFight());
        }
        else if (GameState.GetGameType() != GameType.TYPE_WorldBoss && GameState.GetGameType() != GameType.TYPE_PveTeam)
        {
            CheckShowVictory(true);
        }
    }

    /// <summary>
    /// Waits 4 seconds of real time after the slowdown began, unaffected by the 0.1 time scale,
    /// unless the game skips the victory animation. For example, with a start at 100.0 and a
    /// current time of 102.5, 1.5 seconds remain. The victory coroutine then starts once, guarded
    /// by m_hasStartCoroutine.
    /// </summary>
    void CheckShowVictory(bool checkCanFinsih)
    {
        if (m_hasStartCoroutine)
        {
            return;
        }

        float reduceTime = (Time.realtimeSinceStartup - m_boomTimeBegin);
        float remainTime = 4 - reduceTime;

        if (remainTime > 0 && !GameState.instance.m_currentGame.m_jumpVictoryAnim)
        {
            return;
        }

        if (checkCanFinsih)
        {
            Time.timeScale = 1;
            m_hasStartCoroutine = true;
            StartCoroutine("DelayShowVictory");
        }
    }

    bool m_hasStartCoroutine = false;
    /// <summary>
    /// Waits up to 3 seconds of summed frame time, or less when skipping. Outside realtime PVP it
    /// lets a boss-death plot run and waits for it to finish, then hides the fight UI. Entering
    /// CGS_Victory makes UpdateAnim play the celebration, and a skip goes straight to the end
    /// screen.
    /// </summary>
    IEnumerator DelayShowVictory()
    {
        float delayTime = 0.0f;
        while (delayTime < 3 && !GameState.instance.m_currentGame.m_jumpVictoryAnim)
        {
            delayTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, false);
        }
        else
        {
            if (!m_fightLogic.m_isPVP)
            {
                EventSys.Instance.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossDie);
            }

            while (CPlotSys.Instance.CheckIsPlayingPlot())
            {
                yield return new WaitForSeconds(0.1f);
            }

            if (m_fightLogic.m_isPVP)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, false);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, false);
            }
        }

        CreatureState = CreatureGameState.CGS_Victory;
        if (GameState.instance.m_currentGame.m_jumpVictoryAnim)
        {
            PlayVictoryEnd();
        }

    }

    /// <summary>
    /// Opens the end-of-level window of the current mode. PVP opens none. The tower only flags that
    /// the victory animation has ended, and the ranked realtime mode opens none. All other modes
    /// clear value drops and show the fight info result.
    /// </summary>
    void ShowLevelEndWindow()
    {
        if (m_fightLogic.m_isPVP)
        {
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_ActivityGold
            || GameState.GetGameType() == GameType.TYPE_ActivityExp)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.money_victory_ui_window, RessType.RT_FightWindow, true);
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_Expedition)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, true, (int)ExpeditionResultType.ERT_Win);
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_Snatch)
        {
            CDebug.Log("抢夺++  TODO  胜利应该弹出的界面");
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.qiangduo_victory_ui_window, RessType.RT_FightWindow, true, (int)EnumQiangDuoEndType.EQDET_Victory);
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, true,
               (int)ExpeditionResultType.ERT_TeamFuBen);
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_Tower)
        {
            TowerSys.Instance.m_playVictoryEnd = true;
            return;
        }
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (!RealTimePVPSys.Instance.CheckIsTianTi())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 0);
            }
            return;
        }
        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
        GameRoot.GetGameSystem<CFightInfoSys>().showLevelEndWindow();
    }

    /// <summary>
    /// Static, so every creature shares one slowdown start time and the latest StartBoomTime call
    /// sets it.
    /// </summary>
    private static float m_boomTimeBegin;

    public List<ShaderController> m_highLightList = new List<ShaderController>();

    public void UpdateHighLightList()
    {
        m_highLightList.Clear();
        InitHighLightList();
    }

    /// <summary>
    /// Adds every shader controller under the transform that isn't already in the list.
    /// UpdateHighLightList clears the list first, to drop controllers from replaced models.
    /// </summary>
    public void InitHighLightList()
    {
        ShaderController[] shaderC = transform.GetComponentsInChildren<ShaderController>();
        for (int i = 0; i < shaderC.Length; ++i)
        {
            if (!m_highLightList.Contains(shaderC[i]))
            {
                m_highLightList.Add(shaderC[i]);
            }
        }
    }

    /// <summary>
    /// Flashes every highlight controller on each damaging hit. A hit effect plays only when the
    /// attack names one: tombstones and breakable beauty props use a fixed stone effect at a set
    /// point, and others play the attack's effect on the spine bone when it exists.
    /// </summary>
    private void OpenHighLight()
    {
        for (int i = 0; i < m_highLightList.Count; ++i)
        {
            m_highLightList[i].HightLightOn();
        }

        if(!string.IsNullOrEmpty(m_currAttackedInfo.m_attInfo.m_hitFx))
        {
            
            if (m_fightLogic is SealTombStoneAIController)
            {
                AddFx("fx_shitouhit_effect", 0.5f, TortaDorUITools.GetTrans(m_currentTrans, "fyt_stone_hushi_01"), Vector3.zero);
            }
            else if (m_fightLogic is BeautyGrilBrokenAIController)
            {
                AddFx("fx_shitouhit_effect", 0.5f, m_currentTrans, new Vector3(0, 1, 0));
            }
            else
            {
                Transform hitfxParent =  TortaDorUITools.GetTrans(m_currentTrans, "Bip001 Spine1");
                if (hitfxParent != null)
                {
                    AddFx(m_currAttackedInfo.m_attInfo.m_hitFx, 0.5f, hitfxParent, Vector3.zero);
                }
            }
        }
    }

    protected void TurnOffHighLight()
    {
        for (int i = 0; i < m_highLightList.Count; ++i)
        {
            m_highLightList[i].HightLightDown();
        }

    }

    /// <summary>
    /// Returns null when the asset can't be made. The effect is placed relative to parent, then
    /// detached unless follow is set, so it stays in the world where it spawned. The time value is
    /// passed to the effect's control component.
    /// </summary>
    public AttackItemCtrl AddFx(string name, float time, Transform parent, Vector3 postion, bool follow = false)
    {
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, false);
        if (go == null)
        {
            return null;
        }
        go.SetActive(true);
        Transform temp = go.transform;
        temp.parent = parent;
        temp.localPosition = postion;
        temp.localEulerAngles = Vector3.zero;
        if (!follow)
        {
            temp.parent = null;
        }
        TortaDorTools.SetActive(go, true);
        var ctrl = temp.GetComponent<AttackItemCtrl>();
        if (ctrl == null)
        {
            ctrl = go.AddComponent<AttackItemCtrl>();
        }
        ctrl.Init(null, time);
        return ctrl;
    }

    /// <summary>
    /// At the start of peerless time, monsters, NPCs, cards, player-controlled enemies and traps
    /// freeze: the animator stops, the speed is saved and zeroed, and fog is turned off. For a
    /// friend's peerless time the local player is frozen too, its attack is cleared and its saved
    /// speed is set to 0, so it doesn't resume moving afterwards.
    /// </summary>
    void HandPeerless(bool friendHelp = false)
    {
        if (this is CMonster || this is CNpcPeople || this is CCardCreture || this is CPlayerMonster || this is CTrapCreature || (friendHelp && this is CPlayer))
        {
            m_isPeerlessTime = true;
            m_animMgr.m_animator.speed = 0;
            m_lastSpeed = m_speed;
            m_speed = 0;
            RenderSettings.fog = false;
        }

        if (friendHelp && this is CPlayer)
        {
            CreatureState = CreatureGameState.CGS_Idle;
            m_fightLogic.m_isSkillInterrupt = true;
            m_fightLogic.m_currAttInfoList.Clear();
            m_fightLogic.ClearAttack(false);
            m_lastSpeed = 0;
        }

        if (this is CMonster)
        {
            m_fightLogic.HandleMeshDisappear(true, 1);
        }
    }

    /// <summary>
    /// Restores these creatures and the player at the end of peerless time. The saved speed comes
    /// back only for creatures still in CGS_Move, and fog is turned back on.
    /// </summary>
    void HandPeerlessEnd(bool friendHelp = false)
    {
        if (this is CMonster || this is CNpcPeople || this is CCardCreture || this is CPlayerMonster || this is CTrapCreature || this is CPlayer)
        {
            m_isPeerlessTime = false;
            m_animMgr.m_animator.speed = 1;
            if (CreatureState == CreatureGameState.CGS_Move)
            {
                m_speed = m_lastSpeed;
            }
            if (this is CMonster)
            {
                m_fightLogic.HandleMeshDisappear(true, 1);
            }
            if (this is CPlayer)
            {
                EventSys.Instance.AddEventNow(EEventType.ClearMeshDisapper);
            }
            m_fightLogic.HandleMeshDisappear(true, 2);
            RenderSettings.fog = true;
        }
    }

    /// <summary>
    /// A monster, player-controlled enemy or NPC hit during peerless time has its skill interrupted
    /// and push dropped, and its animator resumes so the hit reaction is visible.
    /// HandleAttackedEndWhenPeerless freezes it again when the reaction ends. World boss fights
    /// skip this.
    /// </summary>
    void HandleAttackedWhenPeerless()
    {
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            return;
        }
        if ((this is CMonster || this is CPlayerMonster) && m_isPeerlessTime || (this is CNpcPeople) && m_isPeerlessTime)
        {
            m_fightLogic.m_isSkillInterrupt = true;
            m_fightLogic.m_currAttInfoList.Clear();
            m_fightLogic.ClearAttack(false);
            m_leftMoveDistance = 0;
            m_animMgr.m_animator.speed = 1;
        }

    }

    void HandleAttackedEndWhenPeerless()
    {
        if ((this is CMonster || this is CPlayerMonster) && m_isPeerlessTime || (this is CNpcPeople) && m_isPeerlessTime)
        {
            m_animMgr.m_animator.speed = 0;
        }
    }

    /// <summary>
    /// Returns true with a chance of about rate: a rate of 0.3 passes for about 30% of the draws.
    /// </summary>
    bool IsInRate(float rate)
    {
        float rand = UnityEngine.Random.Range(0.0f, 1.0f);
        if (rand <= rate)
        {
            return true;
        }
        return false;
    }

    #region QTE

    /// <summary>
    /// Spawns the QTE prompt above the targeted creature at its collider height times its y scale
    /// plus 0.7. A collider 2 units tall at scale 1.5 puts it 3.7 units above the feet. The prompt
    /// is then parented to the creature and moved to the Enemy layer.
    /// </summary>
    void HandleQTEStart(Creature creature)
    {
        if (creature == this)
        {
            var go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_qte_tishi_juese_01", RessStorgeType.RST_Never, false, false);
            if (go != null)
            {
                var temp = go.transform;
                float height = collider.bounds.size.y;
                float scaleRate = transform.localScale.y;
                float actualHeight = height * scaleRate;

                Vector3 postion = new Vector3(transform.position.x, transform.position.y + actualHeight + 0.7f, transform.position.z);
                temp.position = postion;
                temp.localEulerAngles = Vector3.zero;
                temp.parent = m_currentTrans;

                EffectController effectController = null;
                effectController = TortaDorTools.GetOrAddComponent<EffectController>(go);
                effectController.Init(this);

                NGUITools.SetLayer(go, LayerMask.NameToLayer("Enemy"));
                NGUITools.SetActive(go, true);

                ParticleSystem[] ps = go.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < ps.Length; i++)
                {
                    if (ps[i].gameObject != null)
                    {
                        TortaDorTools.GetOrAddComponent<RenderQueueController>(ps[i].gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Puts the QTE target into CGS_QTE and clears its attack and hit queue. It also starts the
    /// timer that HandleQTEAnim reads, and sets both animation flags.
    /// </summary>
    void HandleQTESkillStart()
    {
        Creature c = CQTESys.Instance.GetTriggeredCreature();
        if (c != null && c == this)
        {
            CreatureState = CreatureGameState.CGS_QTE;
            m_animMgr.PlayIdle(1.0f);
            m_fightLogic.ClearAttack(false);
            m_qteStartTime = GameRoot.m_gameTime;
            m_attackedInfoList.Clear();
            m_isQTEState = true;
            m_isQTEAnimStart = true;
            b_qteAnimStart = true;
        }
    }

    /// <summary>
    /// Moves the target to the SkillIngoreBlock layer, turns it to face the player and lets the
    /// player's data handle rage for the QTE.
    /// </summary>
    void HandleQTEAttacked(Creature playerCreature, Creature creature)
    {
        if (creature == this)
        {
            creature.transform.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
            SetQuaterniton(creature.m_currentTrans.position, playerCreature.m_currentTrans.position);
             ((PlayerData)playerCreature.m_creatureData).DealRageWhenQte();
        }
    }

    /// <summary>
    /// Called from the cutscene timer after the QTE hit. It puts the target back on the Enemy layer
    /// and then kills it.
    /// </summary>
    void HandleResetQTEState()
    {
        transform.gameObject.layer = LayerMask.NameToLayer("Enemy");
        HandleQTEDeathEnd();
    }

    /// <summary>
    /// Plays the QTE hit once, QTEEnemyTime seconds after the skill started, and schedules the
    /// reset 1.83 seconds later. Until the reset, any state other than attacked or idle is forced
    /// back to idle.
    /// </summary>
    void HandleQTEAnim()
    {
        if (m_isQTEAnimStart && (GameRoot.m_gameTime - m_qteStartTime) > QTEEnemyTime)
        {
            m_animMgr.PlayQTEAttaked("qte01", 1f);
            CreatureState = CreatureGameState.CGS_Attacked;
            m_isQTEAnimStart = false;
            CCutSceneTimer.instance.AddCutSceneTimerData(
                    new CutSceneTimeDate(new CutSceneTimeDate.CallBack(HandleResetQTEState), GameRoot.m_gameTime, 1.83f));
        }

        if (b_qteAnimStart && m_creatureGameState != CreatureGameState.CGS_Attacked && m_creatureGameState != CreatureGameState.CGS_Idle)
        {
            CreatureState = CreatureGameState.CGS_Idle;
            m_animMgr.PlayIdle(1);
            b_qteAnimStart = false;
        }
    }

    /// <summary>
    /// Runs death on the QTE target whatever its HP, then clears the QTE timer and flag.
    /// </summary>
    void HandleQTEDeathEnd()
    {
        HandleDeath();
        m_qteStartTime = 0f;
        b_qteAnimStart = false;
    }

    /// <summary>
    /// Zeroes the height of both points so only the yaw changes. Nearly identical points leave the
    /// rotation unchanged.
    /// </summary>
    void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0;
        toVect.y = 0;
        if ((toVect - fromVect).sqrMagnitude > 0.00001)
        {
            transform.rotation = Quaternion.LookRotation(toVect - fromVect);
        }
    }
    #endregion

    public Transform GetCurrentTransform()
    {
        return m_currentTrans;
    }
    #region Buff
    /// <summary>
    /// Fires the matching summon-card buff template when this creature is the one named by the
    /// event.
    /// </summary>
    private void HandleTriggerCallCardBuff(Creature creature, int id)
    {
        if (this == creature)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffData = m_initBuffList[i];

                if (buffData.m_buff.m_id == id
                    && buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_SummonCard))
                {
                    AddWaitBuff(buffData, this, this);
                }
            }
        }
    }

    /// <summary>
    /// As the attacker of a reported hit, fires its own on-hit templates, targeting the defender.
    /// Templates carried by another creature are skipped.
    /// </summary>
    void HandleHitBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (attCreature == this)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffData = m_initBuffList[i];
                if (buffData.m_carrierCreature != this)
                {
                    continue;
                }

                if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Hit))
                {
                    AddWaitBuff(buffData, this, defCreature);
                }
            }
        }

    }

    /// <summary>
    /// As the defender, announces the hit with attacker and defender, then fires its own
    /// on-attacked templates, targeting the attacker.
    /// </summary>
    private void SendHitBuffEvt(CAttackedInfo currAttackedInfo)
    {
		m_eventSystem.AddEventNow(EEventType.TiggerHitBuff, currAttackedInfo.m_AttackerCreature, this);
		for (int i = 0; i < m_initBuffList.Count; ++i)
		{
			if (m_initBuffList[i].m_carrierCreature != this)
			{
				continue;
			}
			CBuff tempCBuff = m_initBuffList[i].m_buff;
			if (tempCBuff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Attacked))
			{
				AddWaitBuff(m_initBuffList[i], this, currAttackedInfo.m_AttackerCreature);
			}
		}
    }

    public void HandleTriggeredAttackBuff()
	{
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != this)
            {
                continue;
            }
            CBuff tempCBuff = m_initBuffList[i].m_buff;
            if (tempCBuff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Attack))
            {
                AddWaitBuff(m_initBuffList[i], this, this);
            }
        }
    }

    public void HandleTriggerHPBuff()
    {
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != this)
            {
                continue;
            }

            HandleTriggerHPBuff(m_initBuffList[i]);
        }
    }

    /// <summary>
    /// Thresholds are stored as a fraction of max HP. With 0.3 and a max of 1000, the at-or-below
    /// buff fires at 300 HP or less. Rising above the threshold resets the condition, so the buff
    /// can fire again after HP falls back. The at-or-above condition works the same way.
    /// </summary>
    public void HandleTriggerHPBuff(BuffData buffData)
    {
        CBuff tempCBuff = buffData.m_buff;
        var descBuff = CBuffSys.BuffConditionType.BCT_HPLequal;
        if (tempCBuff.HasCondition(descBuff))
        {
            if (m_creatureData.m_currentHP <= (tempCBuff.m_dicEffectCondition[(int)descBuff] * m_creatureData.m_maxHP.m_totalValue))
            {
                if (tempCBuff.CanActiveConditions(descBuff))
                {
                    AddWaitBuff(buffData, this, this);
                }
            }
            else
            {
                tempCBuff.SetNotActiveConditions(descBuff);
            }
        }

        var ascBuff = CBuffSys.BuffConditionType.BCT_HPOverPrecent;
        if (tempCBuff.HasCondition(ascBuff))
        {
            if (m_creatureData.m_currentHP >= (tempCBuff.m_dicEffectCondition[(int)ascBuff] * m_creatureData.m_maxHP.m_totalValue))
            {
                if (tempCBuff.CanActiveConditions(ascBuff))
                {
                    AddWaitBuff(buffData, this, this);
                }
            }
            else
            {
                tempCBuff.SetNotActiveConditions(ascBuff);
            }
        }
    }

    /// <summary>
    /// Fires when the HP fraction has moved by at least the step since the last snapped value, then
    /// snaps the new value to the nearest multiple of the step. With a step of 0.1, a last value of
    /// 1.0 and a current 0.84, the move is 0.16: the value becomes (int)(8.4 + 0.5) * 0.1 = 0.8 and
    /// the buff fires with no target.
    /// </summary>
    public void HandleTriggerHPModifiedBuff(Creature creature)
    {
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != creature)
            {
                continue;
            }

            BuffData buffData = m_initBuffList[i];
            CBuff tempCBuff = buffData.m_buff;
            var type = CBuffSys.BuffConditionType.BCT_HPModified;
            if (tempCBuff.HasCondition(type))
            {
                float currHp = (float)(creature.m_creatureData.m_currentHP / creature.m_creatureData.m_maxHP.m_totalValue);
                if (Mathf.Abs(currHp - buffData.m_currentEffectValue) >= tempCBuff.m_dicEffectCondition[(int)type] &&
                    tempCBuff.CanActiveConditions(type))
                {
                    buffData.m_lastEffectValue = buffData.m_currentEffectValue;
                    buffData.m_currentEffectValue = (float)((int)(currHp / tempCBuff.m_dicEffectCondition[(int)type] + 0.5f) * tempCBuff.m_dicEffectCondition[(int)type]);
                    AddWaitBuff(buffData, this, null);
                }
            }
        }
    }

    public void HandleTriggerHpReturnBuff()
    {
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != this)
            {
                continue;
            }

            BuffData buffData = m_initBuffList[i];
            CBuff tempCBuff = buffData.m_buff;
            var type = CBuffSys.BuffConditionType.BCT_HPReturn;
            if (tempCBuff.CanActiveConditions(type))
            {
                AddWaitBuff(m_initBuffList[i], this, this);
            }
        }
    }

    /// <summary>
    /// As the attacker of a crit, fires its own crit templates at the defender; SendCritBuffEvt
    /// below covers the defender's side.
    /// </summary>
    void HandleCritBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (attCreature == this)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffData = m_initBuffList[i];
                if (buffData.m_carrierCreature != this)
                {
                    continue;
                }

                if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Critical))
                {
                    AddWaitBuff(buffData, this, defCreature);
                }
            }
        }
    }

    public void SendCritBuffEvt(CAttackedInfo currAttackedInfo)
    {
		m_eventSystem.AddEventNow(EEventType.TriggetCritBuff, currAttackedInfo.m_AttackerCreature, this);
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffData = m_initBuffList[i];
            if (buffData.m_carrierCreature != this)
            {
                continue;
            }

            if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Criticaled))
            {
                AddWaitBuff(buffData, this, currAttackedInfo.m_AttackerCreature);
            }
        }
    }

    /// <summary>
    /// Fires every time-reached template when the event names this creature, whoever carries the
    /// template.
    /// </summary>
    void HandleTimeReachBuff(Creature targetCreature)
    {
        if (targetCreature != this)
        {
            return;
        }
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffData = m_initBuffList[i];

            if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BTC_TimeReach))
            {
                AddWaitBuff(buffData, this, this);
            }
        }
    }

    void HandleDodgeBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (attCreature == this)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffData = m_initBuffList[i];
                if (buffData.m_carrierCreature != this)
                {
                    continue;
                }

                if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Miss))
                {
                    AddWaitBuff(buffData, this, defCreature);
                }
            }
        }
    }

    /// <summary>
    /// As the defender who dodged, announces it and fires its own dodge templates at the attacker.
    /// HandleDodgeBuffEvt covers the attacker's miss side.
    /// </summary>
    public void SendDodgeBuffEvt(CAttackedInfo currAttackedInfo)
    {
		m_eventSystem.AddEventNow(EEventType.TriggerDodgeBuff, currAttackedInfo.m_AttackerCreature, this);
		for (int i = 0; i < m_initBuffList.Count; ++i)
		{
			BuffData buffData = m_initBuffList[i];
			if (buffData.m_carrierCreature != this)
			{
				continue;
			}

			if (buffData.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Dodge))
			{
				AddWaitBuff(buffData, this, currAttackedInfo.m_AttackerCreature);
			}
		}
    }

    /// <summary>
    /// A buff with no damage type suits any weapon. Physical buffs need equipped damage type 0 and
    /// magic buffs need type 1.
    /// </summary>
    public bool IsPlayerBuffDamgeType(int damageType)
    {
        if ((damageType == (int)EnumWeaponDamageType.EWDT_None)
            || (damageType == (int)EnumWeaponDamageType.EWDT_Physics && EquipSys.Instance.GetCurrentDamageType() == 0)
            || (damageType == (int)EnumWeaponDamageType.EWDT_Magic && EquipSys.Instance.GetCurrentDamageType() == 1))
        {
            return true;
        }
        return false;
    }

    public bool IsEnemyBuffDamgeType(int damageType, int enemyType)
    {
        if (damageType == (int)EnumWeaponDamageType.EWDT_None
            || (damageType == (int)EnumWeaponDamageType.EWDT_Physics && enemyType == 0)
            || (damageType == (int)EnumWeaponDamageType.EWDT_Magic && enemyType == 1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Filters templates by creature kind before sending them on. The own player needs a matching
    /// damage type and the equipped weapon set, and a PVP enemy player only the enemy's weapon set.
    /// Player-controlled enemies check their weapon's damage type and set. Monsters check the
    /// carrier's attack type, and card creatures and other types pass. A weapon type of 0 accepts
    /// any set.
    /// </summary>
    public void AddWaitBuff(BuffData buffObj, Creature carrierCreature, Creature targetCreature, BuffCauseType causeType = BuffCauseType.None, int causeID = 0)
    {
        CBuff tempBuff = buffObj.m_buff;
        if (this is CPlayer)
        {
			if (IsPlayerBuffDamgeType(tempBuff.m_damageType) && type == PointType.PT_Player)
			{
				if (tempBuff.m_weaponType != 0)
				{
					if (tempBuff.m_weaponType == EquipSys.Instance.GetCurMainWeaponSet())
					{
						AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
					}
				}
				else
				{
					AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
				}
			}
			else if (type == PointType.PT_PlayerEnemy)
			{
				if (tempBuff.m_weaponType != 0)
				{
					EquipData enemyWeapon = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon();
					if (enemyWeapon != null && enemyWeapon.m_tableData != null && tempBuff.m_weaponType == enemyWeapon.m_tableData.set)
					{
						AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
					}
				}
				else
				{
					AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
				}
            }
        }
        else if (this is CPlayerMonster)
        {
            CPlayerMonster cpm = (CPlayerMonster)this;
            EquipData weapon = cpm.GetWeapon();
            if (weapon != null && weapon.m_tableData != null && IsEnemyBuffDamgeType(tempBuff.m_damageType, weapon.m_tableData.damtype))
            {
                if (tempBuff.m_weaponType != 0)
                {
                    if (tempBuff.m_weaponType == weapon.m_tableData.set)
                    {
                        AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
                    }
                }
                else
                {
                    AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
                }
            }
        }
        else if (this is CCardCreture)
        {
            AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
        }
        else if (this is CMonster)
        {
            Creature buffOwner = buffObj.m_carrierCreature;

            if (IsEnemyBuffDamgeType(tempBuff.m_damageType, ((MonsterData)buffOwner.m_creatureData).m_attackType))
            {
                AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
            }
        }
        else
        {
            AddBuffToBuffSys(buffObj, carrierCreature, targetCreature, causeType, causeID);
        }


        // Timed templates are staged for removal after any firing attempt, whether or not the
        // filter above let them through.
        if (buffObj.m_buff.m_fValidStartTime != 0 && buffObj.m_buff.m_fValidDuration >= 0)
        {
            m_needRemoveBuffList.Add(buffObj);
        }
    }

    /// <summary>
    /// Sends a copy of the template with the given carrier and target. The copy has its buff-effect
    /// condition reset, start time 0 and a triggered mark, and it keeps the template's effect
    /// values and source. Resurrect templates are then removed, and skill-triggering templates with
    /// the same id are removed so they fire once.
    /// </summary>
    void AddBuffToBuffSys(BuffData buffObj, Creature carrierCreature, Creature targetCreature, BuffCauseType causeType = BuffCauseType.None, int causeID = 0)
    {
        buffObj.UpdateSourceType();
        var data = new BuffData(carrierCreature, targetCreature, new CBuff(buffObj.m_buff), buffObj.m_fromCreature, causeType, causeID, buffObj.m_isRTPVP);

        data.m_buff.ResetCondition(CBuffSys.BuffConditionType.BCT_BuffEffect, 0);
        data.m_buff.m_fValidStartTime = 0.0f;
        data.m_buff.m_hasTrigger = true;
        data.m_currentEffectValue = buffObj.m_currentEffectValue;
        data.m_lastEffectValue = buffObj.m_currentEffectValue;
        data.SetSourceType(buffObj.m_eSourceType);
        m_eventSystem.AddEventNow(EEventType.BuffTrigger, data);

        if (buffObj.m_buff.CanActiveConditions(CBuffSys.BuffConditionType.BCT_Resurrect))
        {
            m_initBuffList.Remove(buffObj);
        }

        //非自动发动的技能buff，消耗掉以防无限循环发动技能
        if (buffObj.m_buff.m_triggerSkillId != 0)
        {
            RemoveSkillBuffById(buffObj.m_buff.m_id);
        }
    }

    private void RemoveSkillBuffById(int id)
    {
        for (var i = 0; i < m_initBuffList.Count; i++)
        {
            if (m_initBuffList[i].m_buff.m_id == id && m_initBuffList[i].m_buff.m_triggerSkillId != 0)
            {
                m_initBuffList.Remove(m_initBuffList[i]);
                //注意 list是引用类型 m_initBuffList[i]被干掉后该列表的索引往前进了
                i--;
            }
        }
    }

    /// <summary>
    /// End callback of the disappear clip: deactivates the object and removes it from the target
    /// manager and the focus list.
    /// </summary>
    void PlayDisapearEnd()
    {
        this.gameObject.SetActive(false);
        GameTargetManager.CreateInstance().erase(key);
        CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
    }

    /// <summary>
    /// Applies server damage: a non-zero relive id adds that synced buff. HP is set to the server
    /// value, not reduced, and both HP bars are refreshed.
    /// </summary>
    public void SyncDamage(Creature attCreture, tortador.DamageInfo di)
    {
        if (di.relive != 0)
        {
            CBuffSys.Instance.AddSyncBuff(di.relive, this);
        }
        m_creatureData.SetAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, di.curHP, AttrChangeType.Attack);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, this);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
    }

    /// <summary>
    /// Writes an attribute value pushed by the server, first adding the relive buff when one is
    /// named.
    /// </summary>
    public void SyncBuffChangeAttr(tortador.AttrChangedInfo aci)
    {
        TortaDorTools.PvpDebug("defenser rid", m_rid, "cat", aci.attrType, "cavt", aci.valueType, "curvalue", aci.curValue);
        if (aci.relive != 0)
        {
            CBuffSys.Instance.AddSyncBuff(aci.relive, this);
        }
        m_creatureData.SetAttrValue((CreatureAttributeType)aci.attrType, (CreatureAttributeValueType)aci.valueType, aci.curValue, AttrChangeType.None);
    }

    /// <summary>
    /// Templates with a non-zero start time are timed. Those past the absolute value of a non-zero
    /// duration are staged for removal: a start of 10 and a duration of -3 expires after 13. The
    /// rest that have a buff-effect condition are resent every frame. Every 0.5 seconds of game
    /// time, conditions that depend on other buffs or on HP thresholds are checked again.
    /// </summary>
    void UpdateNotActiveBuff()
    {
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            CBuff buff = m_initBuffList[i].m_buff;
            if (buff.m_fValidStartTime == 0)
            {
                continue;
            }

            if (buff.m_fValidDuration != 0 && GameRoot.m_gameTime - buff.m_fValidStartTime > Mathf.Abs(buff.m_fValidDuration))
            {
                m_needRemoveBuffList.Add(m_initBuffList[i]);
            }
            else if (buff.HasCondition(CBuffSys.BuffConditionType.BCT_BuffEffect))
            {
                AddWaitBuff(m_initBuffList[i], m_initBuffList[i].m_carrierCreature, m_initBuffList[i].m_targetCreature);
            }
        }

        UpdateBuffList();

        if (GameRoot.m_gameTime - m_lastCheckUnActiveBuffTime >= 0.5f)
        {
            m_lastCheckUnActiveBuffTime = GameRoot.m_gameTime;
            //对于互动造成的buffTarget-1 的特殊条件buff
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                CBuff buff = m_initBuffList[i].m_buff;
                if (buff.HasCondition(CBuffSys.BuffConditionType.BCT_HasBuffIDBegin)
                    || buff.HasCondition(CBuffSys.BuffConditionType.BCT_HasBuffTypeBegin))
                {
                    if (!buff.IsBuffActive())
                    {
                        UpdateSpecialConditionBuff(m_initBuffList[i]);
                    }
                }

                if (buff.HasCondition(CBuffSys.BuffConditionType.BCT_HPLequal) ||
                    buff.HasCondition(CBuffSys.BuffConditionType.BCT_HPOverPrecent))
                {
                    HandleTriggerHPBuff();
                }
            }
        }

    }



    /// <summary>
    /// Tries the buff-id conditions first and the buff-type conditions only when those fail, and
    /// fires the template once when either matches.
    /// </summary>
    void UpdateSpecialConditionBuff(BuffData buffData)
    {
        CBuff buff = buffData.m_buff;
        bool canAdd = false;
        if (buff.HasCondition(CBuffSys.BuffConditionType.BCT_HasBuffIDBegin))
        {
            if (CanActiveHaveConditions(buff, (int)CBuffSys.BuffConditionType.BCT_HasBuffIDBegin, (int)CBuffSys.BuffConditionType.BCT_HasBuffIDEnd, eHaveConditionValueType.HCVT_ID))
            {
                canAdd = true;
            }
        }

        if (!canAdd && buff.HasCondition(CBuffSys.BuffConditionType.BCT_HasBuffTypeBegin))
        {
            if (CanActiveHaveConditions(buff, (int)CBuffSys.BuffConditionType.BCT_HasBuffTypeBegin, (int)CBuffSys.BuffConditionType.BCT_HasBuffTypeEnd, eHaveConditionValueType.HCVT_Type))
            {
                canAdd = true;
            }
        }

        if (canAdd)
        {
            AddWaitBuff(buffData, buffData.m_carrierCreature, buffData.m_targetCreature);
        }
    }

    /// <summary>
    /// Scratch list reused by CanActiveHaveConditions to avoid allocating each check.
    /// </summary>
    List<BuffData> tempLs = new List<BuffData>();
    /// <summary>
    /// Treats this creature's own-target buff-effect templates as the buffs it has. For each
    /// condition slot from nBegin up to nEnd that the buff uses, the required value is compared
    /// with their id or clean type. A match whose condition can activate returns true. A missing
    /// one resets that condition so it can fire again later.
    /// </summary>
    bool CanActiveHaveConditions(CBuff buff, int nBegin, int nEnd, eHaveConditionValueType eType)
    {
        tempLs.Clear();
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_buff.HasCondition(CBuffSys.BuffConditionType.BCT_BuffEffect) && m_initBuffList[i].m_buff.m_effectTarget == 0)
            {
                tempLs.Add(m_initBuffList[i]);
            }
        }

        for (int temp = nBegin; temp < nEnd; ++temp)
        {
            if (buff.HasCondition((CBuffSys.BuffConditionType)temp))
            {
                bool find = false;
                for (int i = 0; i < tempLs.Count; ++i)
                {
                    int targetCondition = 0;
                    if (eType == eHaveConditionValueType.HCVT_ID)
                    {
                        targetCondition = tempLs[i].m_buff.m_id;
                    }
                    else if (eType == eHaveConditionValueType.HCVT_Type)
                    {
                        targetCondition = tempLs[i].m_buff.m_nCleanType;
                    }
                    else
                    {
                        Debug.LogError("CanActiveHaveConditions condition type error");
                    }

                    if (targetCondition == (int)buff.m_dicEffectCondition[temp])
                    {
                        find = true;
                        break;
                    }
                }

                if (find)
                {
                    if (buff.CanActiveConditions((CBuffSys.BuffConditionType)temp))
                    {
                        return true;
                    }
                }
                else
                {
                    buff.SetNotActiveConditions((CBuffSys.BuffConditionType)temp);
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Applies the staged removals and empties the staging list.
    /// </summary>
    void UpdateBuffList()
    {
        for (int i = 0; i < m_needRemoveBuffList.Count; ++i)
        {
            m_initBuffList.Remove(m_needRemoveBuffList[i]);
        }

        m_needRemoveBuffList.Clear();
    }

    /// <summary>
    /// Ignores entries with a zero immune type or start time. Otherwise it records the end time
    /// start + duration and keeps the later of old and new. With an existing end of 20, a new end
    /// of 25 replaces it and a new end of 18 doesn't.
    /// </summary>
    public void AddImmuneType(BuffData buffObject)
    {
        if (buffObject == null || buffObject.m_buff == null)
        {
            return;
        }

        if (buffObject.m_buff.m_effectMiscValue1 == 0 || buffObject.m_buff.m_startTime == 0)
        {
            return;
        }

        int type = (int)buffObject.m_buff.m_effectMiscValue1;
        double finishTime = buffObject.m_buff.m_startTime + buffObject.m_buff.m_duration;
        if (m_immuneBuffTypDic.ContainsKey(type))
        {
            double currTime = m_immuneBuffTypDic[type];
            if (currTime < finishTime)
            {
                m_immuneBuffTypDic[type] = finishTime;
            }
        }
        else
        {
            m_immuneBuffTypDic.Add(type, finishTime);
        }
    }

    /// <summary>
    /// True while the game time is at or before the stored end time. A query after the end deletes
    /// the entry and returns false.
    /// </summary>
    public bool CheckImmune(int tType)
    {
        bool isContain = false;
        if (m_immuneBuffTypDic.ContainsKey(tType))
        {
            if (GameRoot.m_gameTime <= m_immuneBuffTypDic[tType])
            {
                isContain = true;
            }
            else
            {
                m_immuneBuffTypDic.Remove(tType);
            }
        }

        return isContain;
    }
    #endregion

    #region 状态修改
    protected CreatureGameState m_creatureGameState = CreatureGameState.CGS_Idle;
    /// <summary>
    /// Hits are appended by others and taken from the front one per frame; ClearAttackedInfo and
    /// QTE start drop them all.
    /// </summary>
    protected List<CAttackedInfo> m_attackedInfoList = new List<CAttackedInfo>();
    /// <summary>
    /// The last hit taken off the queue. HandleMove, HandleRotate, UpdateHard and OpenHighLight
    /// read it, so its values stay in use until the next hit replaces it.
    /// </summary>
    protected CAttackedInfo m_currAttackedInfo;

    /// <summary>
    /// Id under which this creature is erased from the target manager on death or disappearance.
    /// </summary>
    public int key = -1;

    protected List<string> m_randomAninLs = new List<string>();
    protected string m_curRandomAnimalName = "";
    #endregion

    #region  状态
    /// <summary>
    /// Role of this creature, such as own player, PVP enemy, trap or hide monster, which many
    /// branches above test.
    /// </summary>
    public PointType type;
    public int batch = 0;
    public int pass = 0;

    public int m_cutSceneBatch = 0;

    /// <summary>
    /// Remaining knockback distance, spin time and pull time from the last hit; they count down in
    /// HandleMove, HandleRotate and HandleRotateAbsorbDown.
    /// </summary>
    protected float m_leftMoveDistance = 0;
    protected float m_leftRotateTime = 0;
    protected float m_leftRotateAbsorbDown = 0;



    /// <summary>
    /// Blocks damage in UpdateAttacked. It is set on resurrection for 3 seconds and by
    /// SetIsInvincible.
    /// </summary>
    protected bool m_isInvincible = false;
    protected bool m_isCallEnemyInvincible = false;//召唤boss是否无敌
    private bool m_isCriticaled = false;
    private bool m_isMiss = false;
    protected bool m_isFrozen = false;
    protected int m_dizzinessNum = 0;
    protected bool m_isDizziness = false;

    /// <summary>
    /// Set once a rail ride finds its points; PlayStropEnd clears it on the player.
    /// </summary>
    public bool m_isInStrop = false;
    public bool m_isTombInvincible = false;


    /// <summary>
    /// Compared with the account RID to tell the local account's own creature from others.
    /// </summary>
    public long m_rid = 0;
    public int m_fight = 0;//玩家战力
    #endregion

    public float m_attBuffCoef = 1;
    public float m_defBuffCoef = 1;
    /// <summary>
    /// Set once InitResurrectBuff has counted the resurrections. The BuffClearCD event with a false
    /// second argument clears it.
    /// </summary>
    public bool m_isInitResurrectBuff;

    /// <summary>
    /// Default skill buffs gathered by InitPlayerDefaultSkill and sent out once by
    /// HandleTriggerBuff.
    /// </summary>
    private List<BuffData> m_defaultSkillList = new List<BuffData>();

    public Creature m_cardOwnerCreature;
    public int m_hurtedDoubleWeaponSet;
    public FightLogic m_fightLogic;
    public int m_rageType;

    protected float m_bornTime;
    protected float m_lastCheckTime;
    public EnumDefIgnoreType m_currentDefIgnoreType = EnumDefIgnoreType.EDGT_None;

    /// <summary>
    /// Game time after which a knocked-up creature may start its stand-up behaviour, set to now
    /// plus 0.3 to 1.0 seconds.
    /// </summary>
    public float m_standUpBehaviourTime = 0.0f;
    private bool m_hasBeenBeatFloating = false;
    private int m_lastHitType;

    private int m_guildDoorHPLevel;
    /// <summary>
    /// Door HP ratio from the previous CheckGuildFuBenCityDoor call, used to detect crossings of
    /// 0.7 and 0.3.
    /// </summary>
    private float m_lastDoorHPRatio;

    #region aim_conf
    /// <summary>
    /// True during peerless time for creatures frozen by HandPeerless. It makes dizziness and
    /// freezing fail and changes how hits are applied.
    /// </summary>
    public bool m_isPeerlessTime = false;
    /// <summary>
    /// Movement speed saved at the start of peerless time and restored at its end for moving
    /// creatures.
    /// </summary>
    public float m_lastSpeed = 0.0f;
    #endregion

    private float m_Height;
    /// <summary>
    /// Set by QTE skill start. While true, DealAttInfoList ignores hits and HandleHitType skips
    /// knockback motion.
    /// </summary>
    protected bool m_isQTEState;
    private bool m_isQTEAnimStart;
    private float m_qteStartTime;
    private bool b_qteAnimStart;
    /// <summary>
    /// Game time of the last 0.5-second buff-condition check in UpdateNotActiveBuff.
    /// </summary>
    private float m_lastCheckUnActiveBuffTime;

    /// <summary>
    /// Set when a resurrect buff fires and cleared two frames later, so lethal hits in the same
    /// window don't use more resurrections.
    /// </summary>
    private bool m_hasTriggeredResuBuffThisFrame = false;
}
