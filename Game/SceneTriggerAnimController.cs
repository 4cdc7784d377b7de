/*
 * Plays a scene-trigger animation on its own object and, around it, uses EventSys messages to run
 * the camera move, place the player, hide and show fight UI and doors, and remove trigger entries.
 * Init stores the trigger data and subscribes to plot, camera, level-restart and pass events. It
 * then either plays at once or leaves the door animation to ScenePlotOver. For DoorHandle
 * triggers, PlayAnimation starts the SceneAnim state and calls PlayAnimationStartHandler, and
 * Update later calls PlayAnimtionEndHandler once that non-looping state has passed its end.
 * SceneTriggerObjectBinder wires these handlers to HandlePlayAnimStart and HandlePlayAnimEnd,
 * which end in HandleCameraAnimEnd either directly or when the matching MoveCameraEnd arrives.
 */
using UnityEngine;

public class SceneTriggerAnimController : SceneTriggerController
{
    public Animator m_animator;
    public BoxCollider m_boxCollider;
    /// <summary>
    /// True only while the door animation started by PlayAnimation is running; Update polls the
    /// animator only while this is set.
    /// </summary>
    public bool m_isStartPlayAnim;

    /// <summary>
    /// Both callbacks take no arguments and are assigned by SceneTriggerObjectBinder before Init,
    /// so a PlayAnimation call made inside Init already reaches them.
    /// </summary>
    public PlayAnimationStart PlayAnimationStartHandler;
    public PlayAnimationEnd PlayAnimtionEndHandler;

    /// <summary>
    /// Set once the door animation has run to its end; HandleScenePlotOver checks it so that a
    /// finished door is not started again.
    /// </summary>
    public bool m_isPlayed;
    public bool m_isCameraAnimEnd;
    /// <summary>
    /// Set by HandleLevelAgain; makes HandlePlayInSceneOver wait 0.5 s before resetting the monster
    /// state instead of doing it at once.
    /// </summary>
    public bool m_isLeveLAgain;

    public override void Init(int id, int type, int pass, int batch, int triggerTime)
    {
        base.Init(id, type, pass, batch, triggerTime);
        m_isStartPlayAnim = false;
        m_animator = GetComponent<Animator>();
        m_isPlayed = false;
        m_isCameraAnimEnd = false;

        // OnDestroy removes all of these subscriptions together through RemoveHander(this).
        EventSys.Instance.AddHander(EEventType.ScenePlotOver, (eventId, p1, p2) => { HandleScenePlotOver((int)p1); });
        EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (eventId, p1, p2) => { HandlePlayInSceneOver(); });
        EventSys.Instance.AddHander(EEventType.SceneTriggerHideEnemy, (eventId, p1, p2) => { HandleHideSceneObject((int)p1); });
        EventSys.Instance.AddHander(EEventType.MoveCameraEnd, (eventId, p1, p2) =>
        {
            // MoveCameraEnd is broadcast to every listener, so only the first camera-end event for
            // this trigger's camera animation is acted on for this object's lifetime.
            if (!m_isCameraAnimEnd && (string)p1 == m_targetCameraAnim)
            {
                m_isCameraAnimEnd = true;
                HandleCameraAnimEnd((string)p1);
            }
           
        });

        EventSys.Instance.AddHander(EEventType.LevelAgain, (eventId, p1, p2) => { HandleLevelAgain(); });
        EventSys.Instance.AddHander(EEventType.SceneTriggerExitDoor, (eventId, p1, p2) => { HandleSceneTriggerEnterDoor((int)p1); });

        // Plays at once unless all of these hold: a PTT_PlayerInscene plot trigger is current,
        // this trigger needs the plot, and no scene trigger of type 3 or 4 is registered for this
        // pass. When they all hold, the door animation waits for ScenePlotOver. Passing an int
        // second argument selects the pass overload of HasCurrentTypeSceneTrigger, not the bool
        // one.
        if (!CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene) 
            || !m_isNeedPlot 
            || SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(3, m_pass)
            || SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(4, m_pass))
        {
            PlayAnimation();
        }
    }

    /// <summary>
    /// On a level restart, sets the animator speed to -1, restarts SceneAnim from normalized time 0
    /// and deactivates the explode effect that HandlePlayAnimEnd turned on; without an Animator
    /// nothing happens, and m_isLeveLAgain also stays false.
    /// </summary>
    private void HandleLevelAgain()
    {
        if (m_animator != null)
        {
            m_isLeveLAgain = true;

            m_animator.speed = -1;
            m_animator.Play("SceneAnim", 0, 0.0f);
            HandleTriggerExplode(false);
        }    
    }

    /// <summary>
    /// The three checks are independent, so a single ScenePlotOver can schedule the monster reset,
    /// start the door animation and clean up the in-animation state together.
    /// </summary>
    private void HandleScenePlotOver(int type)
    {
        if (type == (int)ELevelPlotMark.ELPM_OffStage && m_needRemoveTriggerType == (int)ESceneTriggerType.StaticObjectBin)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                ResetMonsterState();
            }, 0.5f);
        }

        // Only a DoorHandle that has not yet finished its animation is started, and only 0.5 s
        // after the plot ends.
        if (m_type == (int)ESceneTriggerType.DoorHandle && !m_isPlayed)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                PlayAnimation();
            }, 0.5f);
        }

        // While the trigger is in animation, the stop message goes out 1 s later and the
        // CHIBI_INCUTSCENE entry for this pass is removed from SceneTriggerSys.
        if (m_isInAnim)
        {
            SendPlayAnimMsg(false);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, ESceneTriggerRemoveType.CHIBI_INCUTSCENE, m_pass);
        }
    }

    /// <summary>
    /// Only DoorHandle triggers play here. The start handler runs before the animator starts, and
    /// without an Animator m_isStartPlayAnim stays false, so Update never calls the end handler.
    /// </summary>
    protected override void PlayAnimation()
    {
        base.PlayAnimation();

        if (m_type == (int)ESceneTriggerType.DoorHandle)
        {
            if (PlayAnimationStartHandler != null)
            {
                PlayAnimationStartHandler.Invoke();
            }
            if (m_animator != null)
            {
                m_animator.speed = 1;
                m_animator.Play("SceneAnim", 0, 0.0f);
                m_isStartPlayAnim = true;
            }
        }
    }

    /// <summary>
    /// For a non-looping state, normalizedTime passes 1.0 after one full play; for example, 1.02 on
    /// the frame after the clip ends. The flag is cleared before the end handler is invoked, so the
    /// handler runs only once per play.
    /// </summary>
    void Update()
    {
        if (m_isStartPlayAnim)
        {
            AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
            if (!info.loop && info.normalizedTime > 1.0f)
            {
                m_isStartPlayAnim = false;
                m_isPlayed = true;
                if (PlayAnimtionEndHandler != null)
                {
                    PlayAnimtionEndHandler.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// Moves the player to the start position and starts the camera move before hiding fight UI and
    /// doors. SceneTriggerInCutSceneAnim(true) is sent only when
    /// AutoAttackSys.instance.m_currentAAT is non-zero.
    /// </summary>
    public void HandlePlayAnimStart()
    {
        SetPlayStartPosition();
        PlayCameraAnim();

        HandleHideFightUI(true);
        HandleHideDoor(true);
        if ((int)AutoAttackSys.instance.m_currentAAT != 0)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, true);
        }

        if (m_isInAnim)
        {
            SendPlayAnimMsg(true);
        }
    }

    /// <summary>
    /// A start message (true) is sent at once; a stop message (false) is sent 1 s later through
    /// TimerSys.
    /// </summary>
    private void SendPlayAnimMsg(bool playAnim)
    {
        if (!playAnim)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerPlayAnim, playAnim);
            }, 1.0f);
        }
        else
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerPlayAnim, playAnim);
        }
    }

    /// <summary>
    /// Turns the explode effect on, then finishes the trigger at once unless it must wait for the
    /// camera, in which case the MoveCameraEnd subscription in Init finishes it. The
    /// played-animation message is sent in either case.
    /// </summary>
    public void HandlePlayAnimEnd()
    {
        HandleTriggerExplode(true);
        if (!m_isWaitForCameraAnimEnd)
        {
            HandleCameraAnimEnd("");
        }
        HandleSendMsg();
    }

    /// <summary>
    /// The finishing steps run only when animName equals m_targetCameraAnim; HandlePlayAnimEnd
    /// passes an empty name. When m_isWaitForDoor is set, removal is left to
    /// HandleSceneTriggerEnterDoor.
    /// </summary>
    void HandleCameraAnimEnd(string animName)
    {
        if (animName != m_targetCameraAnim)
            return;

        if (!m_isWaitForDoor)
        {
            RemoveSceneTrigger();
        }

        if (m_isEnableDoor)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerEnableDoor, m_pass, true);
        }

        HandlePlayerInScene();
        SetPlayEndPosition();
        HandleHideFightUI(false);
        HandleHideDoor(false);
        SeneHideSceneObjectEvent();
        HandleDontPlayInScene();

        // If no PTT_PlayerInscene plot trigger is pending, the in-cutscene entry is removed here;
        // otherwise HandleScenePlotOver removes it when the plot ends.
        if (m_isInAnim)
        {
            SendPlayAnimMsg(false);
            if (!CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
            {
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, ESceneTriggerRemoveType.CHIBI_INCUTSCENE, m_pass);
            }
        }
    }

    void HandleSceneTriggerEnterDoor(int pass)
    {
        if (m_pass == pass && m_isWaitForDoor)
        {
            RemoveSceneTrigger();
        }
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// When m_hideSceneObjectType is 0, broadcasts this pass so that every
    /// SceneTriggerAnimController on the same pass, this one included, runs HandleHideSceneObject.
    /// </summary>
    void SeneHideSceneObjectEvent()
    {
        if (m_hideSceneObjectType == 0)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideEnemy, m_pass);
        }
    }

    /// <summary>
    /// Deactivates every active object in the scene tagged hidesceneobject; the pass only decides
    /// whether this runs, not which objects are affected.
    /// </summary>
    void HandleHideSceneObject(int pass)
    {
        if (m_pass == pass)
        {
            GameObject[] others = GameObject.FindGameObjectsWithTag("hidesceneobject");

            for (int i = 0; i < others.Length; i++)
            {
                if (others[i] != null && others[i].gameObject != null)
                    NGUITools.SetActive(others[i].gameObject, false);
            }
        }
    }

    /// <summary>
    /// After a level restart the monster reset waits 0.5 s, otherwise it runs at once; auto-door
    /// search is then switched off, and the cut-scene flag is cleared when m_currentAAT is
    /// non-zero.
    /// </summary>
    void HandlePlayInSceneOver()
    {
        EventSys.Instance.AddEventNow(EEventType.DragCamera, 3, 0.0f);
        if (m_isLeveLAgain)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                ResetMonsterState();
            }, 0.5f);
        }
        else
        {
            ResetMonsterState();
        }
       
        ResetAutoAttackState();

        if ((int)AutoAttackSys.instance.m_currentAAT != 0)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
        }
    }

    void PlayCameraAnim()
    {
        if (m_targetCameraAnim != "")
        {
            EventSys.Instance.AddEventNow(EEventType.MoveCamera, m_targetCameraAnim, false);
        }
    }

    void SetPlayStartPosition()
    {
        if (m_startAnimPos != "")
        {
            SceneTriggerSys.Instance.SetPlayerTransform(m_startAnimPos);
        }
    }

    /// <summary>
    /// Reparents the player under the end position object. When m_isResetAutoAdd is set, it then
    /// reparents the player under AutoAdd, and because that step runs last it decides the final
    /// parent.
    /// </summary>
    void SetPlayEndPosition()
    {
        if (m_endAnimPos != "")
        {
            SceneTriggerSys.Instance.SetPlayerTransform(m_endAnimPos);
        }

        if (m_isResetAutoAdd)
        {
            SceneTriggerSys.Instance.SetPlayerStartPos();
        }
    }

    /// <summary>
    /// Only moves Level_MonsterStandBy to Level_Normal; any other level state is left alone, and
    /// nothing changes unless m_needResetMonsterState is set.
    /// </summary>
    void ResetMonsterState()
    {
        if (m_needResetMonsterState && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        }
    }

    /// <summary>
    /// With -1 nothing is removed; otherwise SceneTriggerSys drops every entry of that type for
    /// this pass.
    /// </summary>
    void RemoveSceneTrigger()
    {
        if (m_needRemoveTriggerType != -1)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, m_needRemoveTriggerType, m_pass);
        }
    }

    void ResetAutoAttackState()
    {
        if (m_isNeedTriggerAutoDoor)
        {
            EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, false);
        }
    }

    /// <summary>
    /// For a StaticObjectBin removal type, switches the camera to FOLLOW with -5 and announces
    /// PlayerInScene. For every other type, the auto-attack cleanup that HandlePlayInSceneOver
    /// would do is done here directly.
    /// </summary>
    void HandlePlayerInScene()
    {
        if (m_needRemoveTriggerType == (int)ESceneTriggerType.StaticObjectBin)
        {
            EventSys.Instance.AddEventNow(EEventType.DragCamera, CAMERA_MODE.FOLLOW, -5.0f);
            EventSys.Instance.AddEventNow(EEventType.PlayerInScene);
        }
        else
        {
            ResetAutoAttackState();
            if ((int)AutoAttackSys.instance.m_currentAAT != 0)
            {
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
            }
        }
    }

    void HandleSendMsg()
    {
        if (m_isSendPlayAnimEnd)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerPlayedAnim, m_pass);
        }
    }

    /// <summary>
    /// Modes of m_hideFightUIType: 0 sends false at the start only, 1 sends true at the end only,
    /// and 2 sends false at the start and true at the end; any other value sends nothing.
    /// </summary>
    void HandleHideFightUI(bool isStart)
    {
        switch (m_hideFightUIType)
        {
            case 0:
                if (isStart)
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, false);
                }
                break;
            case 1:
                if (!isStart)
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
                }
                break;
            case 2:
                if (isStart)
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, false);
                }
                else
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
                }
                break;
        }
    }

    /// <summary>
    /// Switches on the same m_hideFightUIType modes as HandleHideFightUI, but the end-side event
    /// (true) is sent 0.5 s later.
    /// </summary>
    void HandleHideDoor(bool isStart)
    {
        switch (m_hideFightUIType)
        {
            case 0:
                if (isStart)
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, false, m_pass);
                }
                break;
            case 1:
                if (!isStart)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, true, m_pass);
                    }, 0.5f);
                   
                }
                break;
            case 2:
                if (isStart)
                {
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, false, m_pass);
                }
                else
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, true, m_pass);
                    }, 0.5f);
                }
                break;
        }
    }

    void HandleDontPlayInScene()
    {
        if (m_isDontPlayInScene)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerInScene);
        }
    }

    /// <summary>
    /// Looks up the child named m_explodeFxName under this transform and sets it active or
    /// inactive; a null or empty name, or a missing child, does nothing.
    /// </summary>
    void HandleTriggerExplode(bool isEnable = true)
    {
        if (m_explodeFxName != null && m_explodeFxName != "")
        {
            Transform cutScene = TortaDorUITools.GetTrans(transform, m_explodeFxName);
            if (cutScene != null)
                NGUITools.SetActive(cutScene.gameObject, isEnable);
        }
    }

    public delegate void PlayAnimationEnd();
    public delegate void PlayAnimationStart();
}
