/*
 * Drives the local player's automatic combat as a small state machine. Init subscribes EventSys
 * handlers, gives each of the four state objects this system, and starts in the stand state.
 * ReInit binds a player and clears per-player flags. SysUpdate runs the current state's
 * UpdateCheck each frame unless a blocking condition holds; in that case it disables the
 * NavMeshAgent when one is in use. ChangeAAT, SetCurrentATT, SetlookForValue and the interrupt
 * handler switch between the stand and search states based on m_currentAAT. Static flags on
 * AutoAttackStateMove and AutoAttackStateAttack are shared with the state classes, and this class
 * clears them when the agent is disabled or a charge ends.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class AutoAttackSys : ISystem
{
    /// <summary>
    /// Only AAT_None, AAT_HalfAuto and AAT_Auto are assigned or tested in this class. The switches
    /// here send any other value to a default branch that leaves the state unchanged.
    /// </summary>
    public enum AutoAttackType
    {
        AAT_None,//手动攻击
        AAT_HalfAuto,
        AAT_Auto,
        AAT_Num,
        AAT_Manual = 4,
        AAT_NONE = 5,
        AAT_NULL = 6,
    }

    /// <summary>
    /// Reset returns this to AAT_None. ChangeAAT(true) toggles between None and HalfAuto, and
    /// ChangeAAT(false) toggles between HalfAuto and Auto.
    /// </summary>
    public AutoAttackType m_currentAAT { get; set; }
    /// <summary>
    /// When false, no code path in this class adds, enables or disables a NavMeshAgent.
    /// </summary>
    public bool m_isUseNavAgent = true;

    public bool m_lookingDoor = false;  //只有护送模式里查找大门开关用
    public bool m_lookingStropTrigger = false;  //查找终止对话用
    public bool m_isPlayerCtrl = false; //是否是手动攻击

    /// <summary>
    /// Assigned in Init before the states are initialised, because InitState receives this
    /// reference.
    /// </summary>
    public static AutoAttackSys instance;

    /// <summary>
    /// Each frame, SysUpdate calls UpdateCheck on this state. It changes only through SetState.
    /// </summary>
    private AutoAttackState m_currentState = null;

    public AutoAttackStateStand m_stateStand = new AutoAttackStateStand();
    public AutoAttackStateSearch m_stateSearch = new AutoAttackStateSearch();
    public AutoAttackStateMove m_stateMove = new AutoAttackStateMove();
    public AutoAttackStateAttack m_stateAttack = new AutoAttackStateAttack();

    private CPlayer                         m_player            = null;
    private CharacterController m_charactorCtrl        = null;
    private NavMeshAgent                    m_navMeshAgent      = null;

    /// <summary>
    /// Set only when a positive charge starts in Auto mode. Cleared by the charge timer, by
    /// HandleInterruptAutoAttack when the player takes control, or by ReInit.
    /// </summary>
    private bool m_hasChargetStart = false; //是否有蓄力，有的话放完技能清空UI蓄力框
    private bool m_isFriendHelping = false; //是否好友助战中
    private bool m_isInCameraAnim = false;  //在演示动画状态中

    public override void Init()
    {
        base.Init();

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        
        // The handler payloads are cast directly, so an event raised with a payload of another
        // type throws InvalidCastException inside the handler.
        eventSys.AddHander(EEventType.InterruptAutoAttack, delegate(EEventType eventId, object p1, object p2)
        {
            HandleInterruptAutoAttack((bool)p1);
        });

        eventSys.AddHander(EEventType.ChangeAutoAttackType, delegate(EEventType eventId, object p1, object p2)
        {
            ChangeAAT((bool)p1);
        });

        eventSys.AddHander(EEventType.AutoAttackSearchDoor, delegate(EEventType eventId, object p1, object p2)
        {
            SetlookForValue((bool)p1);
        });

        eventSys.AddHander(EEventType.InitFindWayByRecord, delegate(EEventType eventId, object p1, object p2)
        {
            InitFindWayByRecord();
        });

        eventSys.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventid, object p1, object p2) { m_isFriendHelping = true; });
        eventSys.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventid, object p1, object p2) { m_isFriendHelping = false; });

        eventSys.AddHander(EEventType.SceneTriggerInCutSceneAnim, delegate(EEventType eventId, object p1, object p2) { m_isInCameraAnim = (bool)p1; });

        eventSys.AddHander(EEventType.ChargeSkillStart, delegate(EEventType eventId, object p1, object p2)
        {
            // Charges are auto-released only in full-auto mode; in other modes the player releases
            // them.
            if (m_currentAAT == AutoAttackType.AAT_Auto)
            {
                float chargeTime = (float)p1;
                if (chargeTime > 0)
                {
                    m_hasChargetStart = true;
                    AutoAttackStateAttack.m_isInSkillAction = true;

                    // The release fires after chargeTime scaled by the configured coefficient. For
                    // example, a charge time of 2 with a coefficient of 1.5 fires after 3. The
                    // callback re-checks both flags, so if the player took over and the charge was
                    // already released, the delayed release does nothing.
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        if (m_hasChargetStart && !m_isPlayerCtrl)
                        {
                            eventSys.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
                            AutoAttackStateAttack.m_isInSkillAction = false;
                            m_hasChargetStart = false;
                        }

                    }, chargeTime * ConstantsData.GetValue(EnumConstants.EC_ChargeTimeCoef));
                }
            }
        });

        eventSys.AddHander(EEventType.AutoAttackSearchStropTrigger, delegate(EEventType eventId, object p1, object p2) { m_lookingStropTrigger = (bool)p1;});


        instance = this;

        m_stateStand.InitState(instance);
        m_stateSearch.InitState(instance);
        m_stateMove.InitState(instance);
        m_stateAttack.InitState(instance);

        // The state stays stand until InitFindWayByRecord or a mode change moves it to search.
        m_currentState = m_stateStand;
     }

     public override void Reset()
     {
         base.Reset();

         m_currentAAT = AutoAttackType.AAT_None;
         m_lookingStropTrigger = false;
         m_isUseNavAgent = true;
     }

    /// <summary>
    /// m_currentAAT and m_navMeshAgent are not touched here, so the selected mode carries over to
    /// the newly bound player.
    /// </summary>
    public void ReInit(CPlayer player)
    {
        m_hasChargetStart = false;

        m_player            = player;
        m_charactorCtrl     = player.transform.GetComponent<CharacterController>();

        m_lookingDoor = false;
        m_isPlayerCtrl = false;
        m_isFriendHelping = false;

        m_stateMove.m_isWaitInFollow = false;
        AutoAttackStateAttack.m_isInSkillAction = false;

        SetState(m_stateStand);
    }

    /// <summary>
    /// In None mode this only clears the agent-move flag and keeps the current state. In HalfAuto
    /// or Auto it ensures the player has a NavMeshAgent, unless this is a world-boss game, the
    /// agent is disabled or there is no player, and then always enters the search state. Other
    /// modes do nothing.
    /// </summary>
    public void InitFindWayByRecord()
    {
        //不是自动挂机
        if(m_currentAAT == AutoAttackType.AAT_None)
        {
            AutoAttackStateMove.m_isInAgentMove = false;
        }
        else 
            if(m_currentAAT == AutoAttackType.AAT_HalfAuto || m_currentAAT == AutoAttackType.AAT_Auto)
        {
            if(GameState.GetGameType() == GameType.TYPE_WorldBoss)//世界boss，需要用自己的目标查找，不需要使用寻路出动自动攻击
            {
                AutoAttackStateMove.m_isInAgentMove = false;
            }
            else if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && (m_player != null) && (m_player.transform != null))
            {
                GameObject gobj = m_player.transform.gameObject;
                TortaDorTools.GetOrAddComponent<NavMeshAgent>(gobj);
                // GetOrAddComponent ensures the component exists; it is then fetched here so
                // m_navMeshAgent refers to it.
                m_navMeshAgent = m_player.transform.GetComponent<NavMeshAgent>();

                // 360 degrees per second lets the agent turn toward a new path direction within
                // about a second.
                m_navMeshAgent.angularSpeed = 360.0f;
                AutoAttackStateMove.m_isInAgentMove = false;
            }

            SetState(m_stateSearch);
        }
    }

    public override void SysUpdate()
    {
        // Nothing runs outside the in-game state, and the agent is left exactly as it is.
        if(GameRoot.Instance.GetCurStateType() != EGameStateType.GameState)
        {
            return;
        }

        if (m_isPlayerCtrl || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Ready 
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause 
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie 
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver 
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving 
            || m_player == false 
            || m_player.CreatureState == Creature.CreatureGameState.CGS_Transfering
            || m_isFriendHelping
            || m_isInCameraAnim)
        {
            // Manual control, non-playing level phases, transfer, friend help and camera
            // animations all pause automation. The agent is disabled so it stops steering the
            // player while the states are not updated.
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;
                AutoAttackStateMove.m_isInAgentMove = false;
            }
            return;
        }

        // This branch does not return, so the stand state's UpdateCheck still runs this frame
        // unless a wait window is open.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            SetState(m_stateStand);

            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;
                AutoAttackStateMove.m_isInAgentMove = false;
            }
        }

        // While either wait window is open, neither the base update nor the state update runs, but
        // the agent keeps its current enabled setting.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_attackcity_wait_ui_window) ||
            TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldbossWait_ui_window))
        {
            return;
        }

        base.SysUpdate();
        m_currentState.UpdateCheck();
    }

    public override void Release()
    {
        base.Release();
    }

    public void SetState(AutoAttackState state)
    {
        m_currentState = state;
    }

    public CPlayer GetPlayer()
    {
        return m_player;
    }

    public NavMeshAgent GetNavMeshAgent()
    {
        return m_navMeshAgent;
    }

    public PlayerController GetPlayerCtrl()
    {
        // The cast throws if m_fightLogic is not a PlayerController, and a null m_player throws
        // NullReferenceException.
        PlayerController ctrl = (PlayerController)m_player.m_fightLogic;
        return ctrl;
    }

    //eventhandler
    private void HandleInterruptAutoAttack(bool playCtrl)
    {
        // The agent is disabled whether control is being taken or returned.
        m_isPlayerCtrl = playCtrl;

        if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
        {
            m_navMeshAgent.enabled = false;
            AutoAttackStateMove.m_isInAgentMove = false;
        }
        // Leaving any non-stand state for search clears the attack UI and makes the search restart
        // cleanly when automation resumes.
        if (m_currentState != m_stateStand)
        {
            SetState(m_stateSearch);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
        }
        // The pending charge is released only when the player is taking control, not when control
        // is being returned.
        if (m_isPlayerCtrl && m_hasChargetStart)       //手动操作过程中放技能要清除蓄力
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
            AutoAttackStateAttack.m_isInSkillAction = false;
            m_hasChargetStart = false;
        }
    }

    /// <summary>
    /// Setting true only enables the agent and keeps the current state for the door search. Setting
    /// false disables the agent and picks stand or search from the mode.
    /// </summary>
    private void SetlookForValue(bool value)
    {
        m_lookingDoor = value;

        if (m_lookingDoor)
        {
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = true;
            }
            return;
        }
        else
        {
            if (m_navMeshAgent != null && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                m_navMeshAgent.enabled = false;
            }

            switch (m_currentAAT)
            {
                case AutoAttackType.AAT_None:
                    SetState(m_stateStand);
                    break;
                case AutoAttackType.AAT_HalfAuto:
                case AutoAttackType.AAT_Auto:
                    SetState(m_stateSearch);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// With isAuto true, None becomes HalfAuto: the agent is prepared, door searching may be
    /// requested, and the stand or search state is chosen afterwards. Any other mode becomes None.
    /// With isAuto false, HalfAuto and Auto swap. The real-time PVP check afterwards overrides the
    /// swap.
    /// </summary>
    private void ChangeAAT(bool isAuto)
    {
        if (isAuto)
        {
            if (m_currentAAT == AutoAttackType.AAT_None)
            {
                m_currentAAT = AutoAttackType.AAT_HalfAuto;

                if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
                {
                    GameObject gobj = m_player.transform.gameObject;
                    TortaDorTools.GetOrAddComponent<NavMeshAgent>(gobj);
                    m_navMeshAgent = m_player.transform.GetComponent<NavMeshAgent>();

                    m_navMeshAgent.angularSpeed = 360.0f;
                    AutoAttackStateMove.m_isInAgentMove = false;
                }

                if (GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    GameState currState = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
                    currState.getCurrentState();

                    // In convoy, door searching is requested until the level is complete, after
                    // which a stop request is sent instead.
                    if(GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.AutoAttackSearchDoor, false);
                    }
                }

                if(SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(6, true))
                {
                    SetlookForValue(true);
                }
            }
            else
            {
                if (GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    // Turning automation off in convoy also stops door searching.
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false);
                }

                m_currentAAT = AutoAttackType.AAT_None;

                if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && m_navMeshAgent != null)
                {
                    m_navMeshAgent.enabled = false;
                    AutoAttackStateMove.m_isInAgentMove = false;
                }
            }
        }
        else
        {
            if (m_currentAAT == AutoAttackType.AAT_HalfAuto)
            {
                m_currentAAT = AutoAttackType.AAT_Auto;
            }  
            else if(m_currentAAT == AutoAttackType.AAT_Auto)
            {
                m_currentAAT = AutoAttackType.AAT_HalfAuto;
            }
            // In real-time PVP, the false branch therefore always ends in None and the stand
            // state.
            if(RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                m_currentAAT = AutoAttackType.AAT_None;
            }
        }

        switch (m_currentAAT)
        {
            case AutoAttackType.AAT_None:

                CPlayer mplayer = GetPlayer();

                // The player is set idle only when its current state may be overridden.
                if (mplayer != null &&
                    !mplayer.DontControlState())
                {
                    mplayer.CreatureState = Creature.CreatureGameState.CGS_Idle;
                }

                SetState(m_stateStand);
                break;
            case AutoAttackType.AAT_HalfAuto:
            case AutoAttackType.AAT_Auto:
                // Clearing manual control is needed because SysUpdate skips all state updates
                // while m_isPlayerCtrl is true.
                m_isPlayerCtrl = false;
                SetState(m_stateSearch);
                break;
            default:
                break;
        }

    }

    //设置AAT类
    public void SetCurrentATT(AutoAttackType att)
    {
        // Unlike ChangeAAT, this sets the mode directly and does not touch the NavMeshAgent.
        if(att == AutoAttackType.AAT_None)
        {
            m_currentAAT = AutoAttackType.AAT_None;
            SetState(m_stateStand);
        }
        else
        {
            // HalfAuto is used only when both checks fail, so either a passing VIP check or enough
            // level grants Auto. For example, with a required level of 30, a level-25 player
            // without the VIP allowance gets HalfAuto, while the same player with it gets Auto.
            if(!VipSys.Instance.CheckCanAutoRelease() &&
               OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FullyAutomaticCombat) > CPlayer.GetSelf().m_level)
            {
                m_currentAAT = AutoAttackType.AAT_HalfAuto;
            }
            else
            {
                m_currentAAT = AutoAttackType.AAT_Auto;
            }
            SetState(m_stateSearch);
        }
    }
}
