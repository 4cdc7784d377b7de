/*
 * Base for everything placed in the scene. It runs one behaviour at a time from a table of
 * behaviour slots and decides the next one each frame: UpdateObject and LateUpdateObject both feed
 * UpdateBehavior, which updates the current behaviour in its own phase, finishes it with
 * LastExcute and its callback, then starts the oldest queued activation or, when none is queued,
 * the highest-priority behaviour the transition table allows. ActivationBehavior queues;
 * ActivationBehaviorImmediate ends the current behaviour and switches at once. Init resets all of
 * this state, so slots and transitions must be filled after it. The class also holds click
 * highlighting, joystick movement helpers shared by subclasses, and leader-following in a running
 * map.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class SceneObject : TortaDorMonoBehaviour
{
    /// <summary>
    /// One behaviour instance per type; a type with no slot is ignored by both activation methods.
    /// </summary>
    protected Dictionary<SceneObjectBehaviorType, SceneObjectBehavior> m_behaviorSlots = new Dictionary<SceneObjectBehaviorType, SceneObjectBehavior>();
    /// <summary>
    /// Transition table: each key lists the behaviour types from which the value type may be
    /// entered.
    /// </summary>
    protected Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> m_behaviorTransQueue = new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>();
    /// <summary>
    /// FIFO of activations requested through ActivationBehavior; UpdateBehavior starts at most one
    /// per call.
    /// </summary>
    private List<ExcuteObject> m_behaviorWaitForActive = new List<ExcuteObject>();
    /// <summary>
    /// Scratch list reused by UpdateBehavior to collect transition candidates without allocating
    /// each frame.
    /// </summary>
    protected List<SceneObjectBehavior> m_tempCanExecBehavior = new List<SceneObjectBehavior>();
    /// <summary>
    /// The running behaviour's type and completion callback; its type is None after Init until
    /// something is activated.
    /// </summary>
    private ExcuteObject m_curExcuteObj = new ExcuteObject();
    /// <summary>
    /// True once the current behaviour's end was handled inside Update, so the ended branch does
    /// not run LastExcute and the callback a second time.
    /// </summary>
    private bool m_curEndHandled = false;
    private List<ShaderController> m_highLightList = new List<ShaderController>();
    /// <summary>
    /// Left null here; ClearPosition skips it while null.
    /// </summary>
    protected internal List<Vector3> m_positions;

    private SceneObjectID m_objId;

    private AnimMgr _m_animMgr;
    /// <summary>
    /// Looked up lazily, so the null that Init sets is refilled on the next read.
    /// </summary>
    public AnimMgr m_animMgr
    {
        get
        {
            if (_m_animMgr == null)
            {
                _m_animMgr = GetComponent<AnimMgr>();
            }
            return _m_animMgr;
        }
        set
        {
            _m_animMgr = value;
        }
    }

    private bool m_canBeClicked; //是否可以被点击
    protected SceneObjectType m_type;
    public SceneObjectType SceneObjectType
    {
        get
        {
            return m_type;
        }
    }

    protected long m_CurplayerId = 0;

    protected void Start()
    {
        base.Start();
        // Every object except SceneSelf and ScenePet gets a UIButtonMessage, with its scale tween
        // turned off.
        if (!(this is SceneSelf) && !(this is ScenePet))
        {
            var buttonMessage = TortaDorTools.GetOrAddComponent<UIButtonMessage>(gameObject);
            buttonMessage.mTweenScaleOpen = false;
        }

        _m_animMgr = GetComponent<AnimMgr>();
    }

    public virtual void Init(SceneObjectID objId)
    {
        // Clears slots, transitions, queued activations and highlights, so InsertBehaviorToSlot
        // and AddBehaviorTransToQueue must be called after Init, not before. Clicking stays
        // disabled until SetCanBeClicked(true).
        m_objId = objId;
        m_behaviorSlots.Clear();
        m_behaviorTransQueue.Clear();
        m_behaviorWaitForActive.Clear();
        m_highLightList.Clear();
        m_curExcuteObj = new ExcuteObject();
        m_curEndHandled = false;
        m_animMgr = null;
        m_canBeClicked = false;
    }

    public virtual void Release()
    {
    }

    public virtual void Release(Action cb)
    {
    }

    public virtual SceneObjectID GetID()
    {
        return m_objId;
    }

    public virtual string GetName()
    {
        return "";
    }

    public virtual zenrelin.ResChengHao GetTitleData()
    {
        return null;
    }

    public virtual bool GetHideTitleFlag()
    {
        return false;
    }

    public virtual int GetVipLevel()
    {
        return 0;
    }

    public virtual string GetGuildName()
    {
        return "";
    }

    public virtual string GetOwnerName()
    {
        return "";
    }

    public void InsertBehaviorsToSlot(Dictionary<SceneObjectBehaviorType, int> types)
    {
        foreach (KeyValuePair<SceneObjectBehaviorType, int> pair in types)
        {
            InsertBehaviorToSlot(pair.Key, pair.Value);
        }
    }

    public void InsertBehaviorToSlot(SceneObjectBehaviorType type, int priority = 0)
    {
        SceneObjectBehavior behavior = SceneObjectBehaviorTypeUtil.ToSceneObjectBehavior(type);
        // The behaviour gets its priority and owner before its own Init runs.
        behavior.m_priority = priority;
        behavior.m_so = this;
        behavior.Init();
        // Dictionary.Add throws ArgumentException if the type already has a slot, so each type can
        // be inserted only once per Init.
        m_behaviorSlots.Add(type, behavior);
    }

    public void AddBehaviorTransToQueue(Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> dict)
    {
        // Keeps the caller's dictionary itself, not a copy, so later changes the caller makes to
        // it show up here.
        m_behaviorTransQueue = dict;
    }

    public void ActivationBehavior(SceneObjectBehaviorType sobmt, Action action = null)
    {
        if (!m_behaviorSlots.ContainsKey(sobmt))
        {
            return;
        }
        // A type already waiting is not queued twice; its first callback is kept and later ones
        // are dropped.
        if (IsWaitListHasBehaviour(sobmt))
        {
            return;
        }
        ExcuteObject excObj = new ExcuteObject();
        excObj.type = sobmt;
        excObj.cb = action;
        m_behaviorWaitForActive.Add(excObj);
    }

    private bool IsWaitListHasBehaviour(SceneObjectBehaviorType sobmt)
    {
        if (!m_behaviorSlots.ContainsKey(sobmt))
            return false;
        for (int i = 0; i < m_behaviorWaitForActive.Count; i++)
        {
            if (m_behaviorWaitForActive[i].type == sobmt)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The outgoing behaviour gets LastExcute and ForceEndExecute, but its callback is not invoked.
    /// centerAction runs after the old behaviour ends and before the new one executes, which lets a
    /// caller reset state the new behaviour reads when it starts. With clear left true, every
    /// queued activation is discarded.
    /// </summary>
    public void ActivationBehaviorImmediate(SceneObjectBehaviorType sobmt, Action action = null, bool clear = true, Action centerAction = null)
    {
        if (!m_behaviorSlots.ContainsKey(sobmt))
        {
            return;
        }
        // Skipped when the current type has no slot, as with None unless a slot was inserted for
        // it.
        if (m_behaviorSlots.ContainsKey(m_curExcuteObj.type))
        {
            m_behaviorSlots[m_curExcuteObj.type].LastExcute();
            m_behaviorSlots[m_curExcuteObj.type].ForceEndExecute();
        }
        if (!NullUtil.IsNull(centerAction))
        {
            centerAction();
        }
        SceneObjectBehavior behavior = m_behaviorSlots[sobmt];
        behavior.Execute();
        m_curExcuteObj = new ExcuteObject();
        m_curExcuteObj.type = sobmt;
        m_curExcuteObj.cb = action;
        m_curEndHandled = false;
        if (clear)
        {
            m_behaviorWaitForActive.Clear();
        }
    }


    public virtual void UpdateObject()
    {
        UpdateBehavior(false);
    }

    public virtual void LateUpdateObject()
    {
        UpdateBehavior(true);
    }

    /// <summary>
    /// Each call updates only a behaviour whose m_isLateUpdate matches isLate. A running matching
    /// behaviour ends the call right after its Update, so nothing queued or transitioned starts
    /// until it ends. When the behaviour belongs to the other phase, control falls through to the
    /// wait list and the transition table in this call.
    /// </summary>
    private void UpdateBehavior(bool isLate)
    {
        if (m_behaviorSlots.ContainsKey(m_curExcuteObj.type))
        {
            if (m_behaviorSlots[m_curExcuteObj.type].m_isLateUpdate == isLate)
            {
                if (!m_behaviorSlots[m_curExcuteObj.type].m_isEnd)
                {
                    m_behaviorSlots[m_curExcuteObj.type].Update();
                    if (m_behaviorSlots[m_curExcuteObj.type].m_isEnd)
                    {
                        // Ending during Update marks it handled, runs LastExcute and the callback,
                        // then returns, so the next behaviour starts on a later call.
                        m_curEndHandled = true;
                        m_behaviorSlots[m_curExcuteObj.type].LastExcute();
                        if (!NullUtil.IsNull(m_curExcuteObj.cb))
                        {
                            m_curExcuteObj.cb();
                        }
                    }
                    return;
                }
                else
                {
                    // A behaviour that ended outside Update gets LastExcute and its callback again
                    // on every call until something replaces it. That replacement happens below in
                    // this same call.
                    if (!m_curEndHandled)
                    {
                        m_behaviorSlots[m_curExcuteObj.type].LastExcute();
                        if (!NullUtil.IsNull(m_curExcuteObj.cb))
                        {
                            m_curExcuteObj.cb();
                        }
                    }
                }
            }
        }
        if (m_behaviorWaitForActive.Count > 0)
        {
            ExcuteObject excObj = m_behaviorWaitForActive[0];
            // Queued types were checked against the slots when queued, and Init clears both
            // together, so this lookup finds a slot.
            m_behaviorSlots[excObj.type].Execute();
            // The queued ExcuteObject itself becomes current, carrying its callback.
            m_curExcuteObj = m_behaviorWaitForActive[0];
            m_curEndHandled = false;
            m_behaviorWaitForActive.RemoveAt(0);
            return;
        }

        // Reached only when no activation is queued. For each key that contains the current type,
        // the value's behaviour becomes a candidate if CanExecute allows it; the break stops after
        // the first match in that key.
        m_tempCanExecBehavior.Clear();
        foreach (List<SceneObjectBehaviorType> key in m_behaviorTransQueue.Keys)
        {
            for (int j = 0; j < key.Count; j++)
            {
                SceneObjectBehaviorType type = key[j];
                if (type == m_curExcuteObj.type)
                {
                    // Every target type in the table needs a slot, or this indexer throws
                    // KeyNotFoundException.
                    SceneObjectBehavior behavior = m_behaviorSlots[m_behaviorTransQueue[key]];
                    if (behavior.CanExecute())
                    {
                        m_tempCanExecBehavior.Add(behavior);
                        break;
                    }
                }
            }
        }
        if (m_tempCanExecBehavior.Count > 0)
        {
            // Sorted by descending priority, so priority 5 beats 2. List.Sort is not stable, so
            // among equal priorities the table order does not decide the winner.
            m_tempCanExecBehavior.Sort(delegate(SceneObjectBehavior sob1, SceneObjectBehavior sob2)
                {
                    if (sob1.m_priority > sob2.m_priority)
                    {
                        return -1;
                    }
                    if (sob1.m_priority < sob2.m_priority)
                    {
                        return 1;
                    }
                    return 0;
                });
            SceneObjectBehavior behvier = m_tempCanExecBehavior[0];
            behvier.Execute();
            m_curExcuteObj.type = behvier.m_behaviorType;
            // Transitions carry no callback.
            m_curExcuteObj.cb = null;
            m_curEndHandled = false;
        }
    }

    public virtual void OnClicked()
    {
        // m_canBeClicked is false after Init, so clicks are ignored until SetCanBeClicked(true).
        if (!m_canBeClicked)
        {
            return;
        }

        for (int i = 0; i < m_highLightList.Count; i++)
        {
            ShaderController shader = m_highLightList[i];
            shader.HightLightOn();
        }
    }

    public void AddShaderController()
    {
        try
        {
            // Makes sure the child found as MeshRenderer has a ShaderController, then appends
            // every active ShaderController under this object to the highlight list; each call
            // appends without clearing.
            Transform t_node = TortaDorUITools.GetTrans(transform, "MeshRenderer");
            TortaDorTools.GetOrAddComponent<ShaderController>(t_node.gameObject);
            ShaderController[] shaderList = transform.GetComponentsInChildren<ShaderController>();
            for (int i = 0; i < shaderList.Length; i++)
            {
                m_highLightList.Add(shaderList[i]);
            }
        }
        catch
        { //容错处理
        }
    }

    public void SetCanBeClicked(bool can)
    {
        m_canBeClicked = can;
    }

    protected void BaseJoystickEnableOrNot(object param1, SceneObjectData data)
    {
        // param1 must be a bool or the cast throws. Disabling zeroes m_moveSpeed; enabling changes
        // nothing, so speed stays 0 until the next stick move restores it.
        bool isEnable = (bool)param1;
        if (!isEnable)
        {
            data.m_moveSpeed = 0;
        }
    }

    protected void BaseOn_JoystickTouchUp(MovingJoystick move, SceneObjectData data, System.Action cb = null)
    {
        // Only the joystick named Move Joystick is handled. Speed is zeroed and this object
        // switches at once to SelfIdle1 for player data or SelfMountIdle1 otherwise, before the
        // subclass callback and the auto-move-off event.
        if (move.joystickName == "Move Joystick")
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
            data.m_moveSpeed = 0;
            SceneObjectBehaviorType type = data is ScenePlayerData ? SceneObjectBehaviorType.SelfIdle1 : SceneObjectBehaviorType.SelfMountIdle1;
            ActivationBehaviorImmediate(type);
            if (cb != null)
                cb();

            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_AutoMove, false);
        }
    }

    protected void BaseOn_JoystickTap(MovingJoystick move, SceneObjectData data, System.Action cb = null)
    {
        // Same steps as touch-up, so a tap also stops movement.
        if (move.joystickName == "Move Joystick")
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
            data.m_moveSpeed = 0;
            SceneObjectBehaviorType type = data is ScenePlayerData ? SceneObjectBehaviorType.SelfIdle1 : SceneObjectBehaviorType.SelfMountIdle1;
            ActivationBehaviorImmediate(type);
            if (cb != null)
                cb();

            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_AutoMove, false);
        }
    }

    protected void BaseOn_JoystickMove(MovingJoystick move, SceneObjectData data, System.Action cb = null)
    {
        if (move.joystickName == "Move Joystick")
        {
            // A centred stick stops without posting events or changing behaviour.
            if (move.joystickAxis.x == 0f && move.joystickAxis.y == 0f)
            {
                data.m_moveSpeed = 0;
                return;
            }
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1);
            Vector3 moveDir = new Vector3(move.joystickAxis.x, 0, -move.joystickAxis.y);    // 移动方向
            // Unity's camera space looks down negative Z, hence the negated y above. The Vector3
            // converts with w = 0, so the matrix turns the direction without adding the camera
            // position.
            moveDir = (Vector3)(Camera.main.cameraToWorldMatrix * (Vector4)moveDir);
            moveDir.y = 0;      // 不让角色沿这个方向运动
            moveDir.Normalize(); // 确保长度是1

            // The object faces the stick direction at once, on every move event.
            transform.rotation = Quaternion.LookRotation(moveDir);

            // The old speed is kept to tell a start from a continuing drag. m_moveSpeed is
            // restored from m_ConstantSpeed, and then InitSpeed, which SceneMount overrides, may
            // recompute both.
            float nowSpeed = data.m_moveSpeed;
            data.m_moveSpeed = data.m_ConstantSpeed;
            InitSpeed();
            // Only a start from rest (speed below 0.001) plays the move behaviour and callback.
            // For example, after InitEasyJoystickFunction sets speed to 0, the first drag triggers
            // them and later drags do not.
            if (Math.Abs(nowSpeed) < 0.001)
            {
                SceneObjectBehaviorType type = data is ScenePlayerData ? SceneObjectBehaviorType.SelfMove1 : SceneObjectBehaviorType.SelfMountMove1;
                ActivationBehaviorImmediate(type);
                if (cb != null)
                {
                    cb();
                }
            }

            EventSys.Instance.AddEventNow(EEventType.PveTeamSys_AutoMove, false);
        }
    }

    public virtual SceneObjectBehaviorType GetCurBehaviorType()
    {
        return this.m_curExcuteObj.type;
    }

    public virtual SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        return SceneObjectBehaviorType.None;
    }

    public virtual SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        return SceneObjectBehaviorType.None;
    }

    private bool m_isMountNow = false;
    public bool MountNow
    {
        get { return m_isMountNow; }
        set { m_isMountNow = value; }
    }

    public virtual void AddPos(Vector3 pos, bool forceRemove = false)
    {

    }
    protected virtual void SetMoveSpeed(float speed)
    {

    }
    protected virtual void Stop()
    {
        SetMoveSpeed(0);
    }
    protected virtual void SetDestination(Vector3 destination) { }

    public bool CheckIsMove()
    {
        SceneObjectBehaviorType curType = GetCurBehaviorType();
        // Idle and stand-by types count as stopped; every other type, including None and the enter
        // types, counts as moving.
        if (curType == SceneObjectBehaviorType.MountIdle
            || curType == SceneObjectBehaviorType.NPCIdle1
            || curType == SceneObjectBehaviorType.PetIdle
            || curType == SceneObjectBehaviorType.PlayerIdle1
            || curType == SceneObjectBehaviorType.PlayerMountIdle1
            || curType == SceneObjectBehaviorType.SelfIdle1
            || curType == SceneObjectBehaviorType.SelfMountIdle1
            || curType == SceneObjectBehaviorType.MountStandBy
            || curType == SceneObjectBehaviorType.MountIdle)
        {
            return false;
        }
        return true;
    }

    public void ClearPosition()
    {
        if (m_positions != null)
        {
            m_positions.Clear();
        }
    }

    public virtual void InitSpeed()
    {

    }

    /// <summary>
    /// Fallback leader speed, replaced in SetFollowInfo when the leader is a SceneMount or
    /// ScenePlayer.
    /// </summary>
    private float m_leaderSpeed = 6.5f;
    public void SetFollowInfo(GameObject target, float distance)
    {
        // With a null target only the distance is updated. Otherwise the leader speed is copied
        // from the target's m_ConstantSpeed, and a value of 0 or less becomes 6.525.
        m_followGB = target;
        if (m_followGB != null)
        {
            m_followTrans = m_followGB.transform;
            SceneObject followObj = m_followGB.GetComponent<SceneObject>();
            if (followObj is SceneMount)
            {
                m_leaderSpeed = ((SceneMount)followObj).m_data.m_ConstantSpeed;
            }
            else if (followObj is ScenePlayer)
            {
                m_leaderSpeed = ((ScenePlayer)followObj).m_data.m_ConstantSpeed;
            }
            if (m_leaderSpeed <= 0)
            {
                m_leaderSpeed = 6.525f;
            }
        }

        m_followDistance = distance;
    }

    private GameObject m_followGB;  //跟随目标
    private Transform m_followTrans;
    private float m_followDistance;

    private Transform _currentTrans;
    private Transform m_currentTrans
    {
        get
        {
            if (_currentTrans == null)
            {
                _currentTrans = transform;
            }
            return _currentTrans;
        }
    }

    protected void UpdateFollow()
    {
        // Runs only in a running map and only for objects that are not the leader. The target is
        // looked up only while none is set, with a gap of (index + 1) times a configured constant,
        // so later members trail further back.
        if (CPveTeamRuningMap.Instance.CheckInRunningMap())
        {
            if (!PveTeamRunMgr.Instance.CheckiSLeader(m_objId.rid))
            {
                if (m_followGB == null)
                {
                    long leaderId = PveTeamRunMgr.Instance.GetLeaderID(m_objId.rid);
                    int index = PveTeamRunMgr.Instance.GetIndexByRid(m_objId.rid);
                    SetFollowInfo(SceneManager.Instance.GetPlayerByRid(leaderId), (index + 1) * ConstantsData.GetValue(810932));
                }

                if (m_followGB != null || m_followTrans != null)
                {
                    // Distance is measured in 2D through Get2DDistance.
                    float m_Distance = TortaDorTools.Get2DDistance(m_currentTrans.position, m_followTrans.position);
                    if (m_Distance > m_followDistance)
                    {
                        // A moving object is redirected; a stopped one has its positions cleared
                        // and is restarted with a forced AddPos.
                        if (CheckIsMove())
                        {
                            SetDestination(m_followTrans.position);
                        }
                        else
                        {
                            ClearPosition();
                            AddPos(m_followTrans.position, true);
                        }
                        // Catch-up speed grows with the lag. With leader speed 6.5 and gap 3, a
                        // distance of 7 gives 6.5 + (7 - 3 - 1) / 2 = 8; just past the gap, a
                        // distance of 3.5 gives 6.25, below the leader's speed.
                        float tempSpeed = m_leaderSpeed + (m_Distance - m_followDistance - 1.0f) / 2.0f;
                        SetMoveSpeed(tempSpeed);
                    }
                    else
                    {
                        // Within the gap a moving object is stopped, and a stopped one is left
                        // alone.
                        if (CheckIsMove())
                        {
                            Stop();
                        }
                    }
                }
            }
        }
    }
}
