/*
 * Drives a rideable mount in the scene. It turns queued target points into mount-move behaviours,
 * mirrors each behaviour change onto the rider through m_data.m_mountInfo.m_ownerSo, and cycles an
 * idle mount into a stand-by animation every ten seconds. Init must run before anything else,
 * because it sets m_data, the speeds, the position list and the NavMeshAgent, and subscribes three
 * event handlers that Release removes. When the mount belongs to the current account outside
 * GameState, the static EasyJoystick callbacks point at this instance, and stick input changes
 * speed and behaviour through the SceneObject joystick helpers. Following in a running map comes
 * from SceneObject.UpdateFollow, which calls back into the AddPos, SetDestination, SetMoveSpeed
 * and Stop overrides here.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class SceneMount : SceneObject
{
    /// <summary>
    /// Holds the speeds this class rewrites (m_moveSpeed, m_ConstantSpeed) and the mount info that
    /// links to the rider; SetFollowInfo on a follower reads m_ConstantSpeed from here.
    /// </summary>
    public SceneMountData m_data;
    /// <summary>
    /// Pending target points, oldest first. This field hides SceneObject.m_positions, so code in
    /// this class reads and writes this list, not the base one.
    /// </summary>
    internal List<Vector3> m_positions;

    /// <summary>
    /// Wanted visibility, seeded from the scene's show-other-people setting in Init and changed by
    /// ShowOrHidenMount or the hide/show event.
    /// </summary>
    private bool m_isShow = true;

    private Animator m_curAnimator;
    private Transform m_cachedTransform;
    public CharacterController m_characterController;

    private Vector3 m_desPos = Vector3.zero;

    /// <summary>
    /// Seconds left before an idle mount plays its stand-by animation; reset to 10 after each
    /// stand-by and whenever another behaviour is active.
    /// </summary>
    private float m_animalInterval = 10;

    private NavMeshAgent m_navMeshAgent;

    /// <summary>
    /// Set to 1 when AddPos restarts movement with forceRemove; otherwise only touched through
    /// IsNavLook.
    /// </summary>
    private int m_isNavLook = 0;

    public int IsNavLook { get { return m_isNavLook; } set { m_isNavLook = value; } }

    public Vector3 DesPos { get { return m_desPos; } set { m_desPos = value; } }

    public NavMeshAgent NavAgent
    {
        get { return m_navMeshAgent; }
    }

    public int HorseID { get { return m_data.m_mountInfo.m_resID; } }

    /// <summary>
    /// Order matters: m_data must be assigned before InitSpeed, which reads the horse resource ID
    /// from it, and m_positions must exist before any AddPos arrives.
    /// </summary>
    public void Init(SceneMountData data, SceneObjectID objId)
    {
        base.Init(objId);
        m_cachedTransform = transform;
        m_curAnimator = GetComponent<Animator>();
        m_type = SceneObjectType.Mount;
        m_data =  data;
        InitSpeed();
        m_positions = new List<Vector3>();
        m_characterController = transform.GetComponent<CharacterController>();
        // Registered on every Init (AddHander keeps one copy) and removed in Release.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, HandleHideOrShowOtherPeople);
        // Only stores the setting; the children are not toggled until EnableSelf runs through
        // AddPos or the hide/show event.
        m_isShow = SceneManager.Instance.m_showOtherPeople;
        // Only the current account's own mount, and only outside GameState, takes over the
        // joystick callbacks.
        if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState
            && m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
        {
            this.InitEasyJoystickFunction();
        }

        m_navMeshAgent = GetComponent<NavMeshAgent>();
        if (m_navMeshAgent == null)
        {
            m_navMeshAgent = gameObject.AddComponent<NavMeshAgent>();
            // A newly added agent gets a near-zero radius; an agent already on the object keeps
            // its own.
            m_navMeshAgent.radius = 0.0001f;
        }
        EventSys.Instance.AddHander(EEventType.Juxian_Msg_StopSearchPath, HandleStop);
        EventSys.Instance.AddHander(EEventType.Juxian_Msg_JoystickEnable, JoystickEnableOrNot);
    }

    public override void InitSpeed()
    {
        base.InitSpeed();
        // Speed is read in thousandths of the base 6.525. A resource Speed of 1200 gives scale 1.2
        // and 7.83 for both speeds; with no resource entry the scale is 1 and both become 6.525.
        zenrelin.ResHorse hd = MountSys.GetResHorse(m_data.m_mountInfo.m_resID);
        float scale = hd != null ? ((float) hd.Speed)/1000.0f : 1;
        // Both speeds are overwritten, which is how BaseOn_JoystickMove gets a usable speed back
        // after Stop has zeroed m_ConstantSpeed.
        m_data.m_moveSpeed = 6.525f*scale;
        m_data.m_ConstantSpeed = 6.525f*scale;
    }
    
    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public bool IsMoved()
    {
        // Vector3.Equals compares components exactly, unlike ==, so any drift since the last
        // SyncPos, however small, counts as moved.
        return !transform.position.Equals(m_data.m_pos);
    }

    public void SyncPos()
    {
        m_data.m_pos = transform.position;
    }

    /// <summary>
    /// Appends a target point and starts MountMove when the list was empty. With forceRemove it
    /// drops all queued points and restarts movement toward pos at once.
    /// </summary>
    public override void AddPos(Vector3 pos, bool forceRemove = false)
    {
        base.AddPos(pos, forceRemove);
        // m_cachedTransform is null if Init has not run; re-fetch it and give up if it is still
        // null.
        if (m_cachedTransform == null)
        {
            m_cachedTransform = transform;
            if (m_cachedTransform == null)
                return;
        }
        if (forceRemove)
        {
            // ActivationBehaviorImmediate ends the current behaviour and then runs the centre
            // action before MountMove executes. By the time MountMove starts, the list holds only
            // pos and IsNavLook is 1; the wait list is cleared as well.
            ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove, null, true, () => { m_positions.Clear(); m_positions.Add(pos);IsNavLook=1; });
            // The rider's move is only queued, so it starts on the rider's next behaviour update.
            // This branch returns before ShowOrHidenMount, leaving visibility as it is.
            m_data.m_mountInfo.m_ownerSo.ActivationBehavior(SceneObjectBehaviorType.SelfMountMove1);
            return;
        }
        // preCount == 0 means the mount had no pending point, so this one must start the move;
        // otherwise the point just waits in the list behind the earlier ones.
        int preCount = m_positions.Count;
        m_positions.Add(pos);

        // A target within 0.01 does not start a move; it stays queued only behind earlier points.
        if (Vector3.Distance(pos, m_cachedTransform.position) < 0.01f)
        {
            if (preCount == 0)
            {
                m_positions.RemoveAt(preCount);
            }
            return;
        }
        if (preCount == 0)
        {
            // Queued rather than immediate, so a running behaviour finishes first;
            // ActivationBehavior ignores the call if MountMove is already waiting.
            ActivationBehavior(SceneObjectBehaviorType.MountMove);
            m_data.m_mountInfo.m_ownerSo.ActivationBehavior(SceneObjectBehaviorType.SelfMountMove1);
        }

        // Re-applied on each accepted point, so the label event and child visibility follow
        // m_isShow.
        ShowOrHidenMount(m_isShow);
    }


    public override void Release()
    {
        // Played immediately so it replaces whatever is running and empties the wait list before
        // the handlers are removed.
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountLeave);
        EventSys.Instance.RemoveHander(EEventType.UI_Msg_HideOrShowOtherPeople, HandleHideOrShowOtherPeople);
        EventSys.Instance.RemoveHander(EEventType.Juxian_Msg_StopSearchPath, HandleStop);
        EventSys.Instance.RemoveHander(EEventType.Juxian_Msg_JoystickEnable, JoystickEnableOrNot);
        base.Release();
    }

    /// <summary>
    /// Children are toggled only when m_data.m_ID differs from the current account RID and the
    /// object ID type is Mount; otherwise only the rider animation part runs.
    /// </summary>
    public virtual void EnableSelf(bool state)
    {
        for (int i = 0; i < m_cachedTransform.childCount; i++)
        {
            if (m_data.m_ID != CAccMgr.Instance.RID && SceneObjectIDType.Mount == m_data.m_ObjectIdType)
            {
                m_cachedTransform.GetChild(i).gameObject.SetActive(state);
            }
        }
        // Showing also puts a present rider into the in-mount idle animation chosen by the mount's
        // resource ID; hiding leaves the rider's animation untouched.
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            if (state)
                m_data.m_mountInfo.m_ownerSo.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(m_data.m_mountInfo.m_resID), 1.0f);
        }
    }

    public void ShowOrHidenMount(bool state)
    {
        // The label event goes out for every type except Self, carrying this object and the new
        // state.
        if (m_type != SceneObjectType.Self)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ShowOrHidenLabel, this, state);
        }
        m_isShow = state;
        EnableSelf(m_isShow);
    }

    public override void UpdateObject()
    {
        base.UpdateObject();
        // Behaviours update first, then CorrectHeight runs on the resulting position.
        Creature.CorrectHeight(this.transform, 0);
    }

    public override void LateUpdateObject()
    {
        base.LateUpdateObject();
        // Following runs after the late behaviours and before the height correction, so a
        // destination or speed set by UpdateFollow takes effect in the same frame.
        UpdateFollow();
        Creature.CorrectHeight(this.transform, 0);
    }

    public void Update()
    {
        // Runs from Unity's own Update, apart from UpdateObject, so the stand-by timer advances
        // every frame the component is enabled.
        UpdateStandByAnimal();
    }


    public override void OnClicked()
    {
        base.OnClicked();
    }
    private void HandleHideOrShowOtherPeople(EEventType eventid, object p1, object p2)
    {
        // p1 must be a bool or the cast throws. Unlike ShowOrHidenMount, this path posts no label
        // event.
        m_isShow = (bool) p1;
        EnableSelf(m_isShow);
    }

    void HandleStop(EEventType eventId, object p1, object p2)
    {
        // Any int payload stops the mount by zeroing m_moveSpeed; m_ConstantSpeed is kept, so a
        // later joystick move can restore it.
        if (p1 is int)
        {
            m_data.m_moveSpeed = 0;
        }
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            // In a PVE team the rider is set idle at most once per frame, guarded by
            // m_lastCallFrame, even if several stop events arrive in one frame.
            if (PveTeamSys.Instance.CheckISPveTeam() && Time.frameCount != m_lastCallFrame)
            {
                m_lastCallFrame = Time.frameCount;
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
            }
        }
    }

    public void InitEasyJoystickFunction()
    {
        // These are single static slots on EasyJoystick, so assigning them replaces whatever
        // listener was set before.
        EasyJoystick.On_JoystickMove = On_JoystickMove;
        EasyJoystick.On_JoystickTouchUp = On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap = On_JoystickTap;
        // Starting at zero makes the first stick movement count as a start in BaseOn_JoystickMove,
        // which then plays the move behaviours.
        m_data.m_moveSpeed = 0;
    }

    public void RemoveEasyJoyStickFunction()
    {
        EasyJoystick.On_JoystickMove = null;
        EasyJoystick.On_JoystickTouchUp = null;
        EasyJoystick.On_JoystickTap = null;
    }

    private void JoystickEnableOrNot(EEventType eventId, object param1, object param2)
    {
        BaseJoystickEnableOrNot(param1,m_data);
    }

    private void On_JoystickTouchUp(MovingJoystick move)
    {
        // After the base handler zeroes speed and switches this object to its idle type, the rider
        // is also set to SelfMountIdle1.
        BaseOn_JoystickTouchUp(move, m_data, () =>
            {
                if (m_data.m_mountInfo.m_ownerSo != null)
                {
                    m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
                }
            });
    }
    private void On_JoystickTap(MovingJoystick move)
    {
        BaseOn_JoystickTap(move, m_data, () =>
            {
                if (m_data.m_mountInfo.m_ownerSo != null)
                {
                    m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
                }
                
        });
    }
    private void On_JoystickMove(MovingJoystick move)
    {
        // The callback runs only when the stick starts from rest, so the rider gets SelfMountMove1
        // once per start, not on every move event.
        BaseOn_JoystickMove(move, m_data, () =>
            {
                if (m_data.m_mountInfo.m_ownerSo != null)
                {
                    m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountMove1);
                }
                
            });
    }

    /// <summary>
    /// Declared with new rather than override, so calls through a SceneObject reference run the
    /// base version, which returns None. The player and self enter, idle and move types map to the
    /// mount's counterparts; any other type falls back to MountIdle.
    /// </summary>
    public new SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        SceneObjectBehaviorType type = SceneObjectBehaviorType.MountIdle;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.PlayerEnter1:
            case SceneObjectBehaviorType.SelfEnter1:
                type = SceneObjectBehaviorType.MountEnter;
                break;
            case SceneObjectBehaviorType.PlayerIdle1:
            case SceneObjectBehaviorType.SelfIdle1:
                type = SceneObjectBehaviorType.MountIdle;
                break;
            case SceneObjectBehaviorType.PlayerMove1:
            case SceneObjectBehaviorType.SelfMove1:
                type = SceneObjectBehaviorType.MountMove;
                break;
        }
        return type;
    }

    /// <summary>
    /// Stand-by and idle switches are both immediate and clear the wait list. The rider gets the
    /// Self variant when the owner is the current account and the Player variant otherwise.
    /// </summary>
    private void PlayStandByAnimal()
    {
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountStandBy);
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            if (m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountStandby1);
            }
            else
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMountStandby1);
            }
        }
    }

    private void PlayIdleAnimal()
    {
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            if (m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
            }
            else
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMountIdle1);
            }
        }
    }

    private float m_playAnimTime = 0;
    private int m_lastCallFrame;

    /// <summary>
    /// A two-phase cycle. Idle or enter counts m_animalInterval down and after 10 seconds switches
    /// to stand-by; stand-by counts m_playAnimTime up until it reaches the length of the layer-0
    /// state, then returns to idle.
    /// </summary>
    private void UpdateStandByAnimal()
    {
        if (GetCurBehaviorType() == SceneObjectBehaviorType.MountIdle || GetCurBehaviorType() == SceneObjectBehaviorType.MountEnter)
        {
            m_animalInterval -= Time.deltaTime;
            if (m_animalInterval <= 0)
            {
                PlayStandByAnimal();
                m_playAnimTime = 0;
                m_animalInterval = 10;
            }
        }
        else if (GetCurBehaviorType() == SceneObjectBehaviorType.MountStandBy)
        {
            m_playAnimTime += Time.deltaTime;
            if (m_curAnimator == null)
            {
                m_curAnimator = GetComponent<Animator>();
            }
            AnimatorStateInfo stateInfo = m_curAnimator.GetCurrentAnimatorStateInfo(0);
            // Example: with a 3-second stand-by state, idle is restored once about 3 seconds of
            // frame deltas have added up.
            if (m_playAnimTime >= stateInfo.length)
            {
                PlayIdleAnimal();
                m_playAnimTime = 0;
            }
        }
        else
        {
            // Any other behaviour, such as moving, restarts the full 10-second wait.
            m_animalInterval = 10;
        }
    }

    /// <summary>
    /// All three speeds move together, so after Stop both m_moveSpeed and m_ConstantSpeed are 0
    /// until InitSpeed or a later SetMoveSpeed sets them again.
    /// </summary>
    protected override void SetMoveSpeed(float speed)
    {
        base.SetMoveSpeed(speed);
        m_data.m_moveSpeed = speed;
        m_data.m_ConstantSpeed = speed;
        if (NavAgent != null)
        {
            NavAgent.speed = m_data.m_moveSpeed;
        }
    }

    protected override void Stop()
    {
        // base.Stop calls SetMoveSpeed(0), which dispatches to the override above. The agent is
        // then disabled so it no longer steers, and MountIdle is queued, not forced.
        base.Stop();
        if (NavAgent != null)
        {
            NavAgent.enabled = false;
        }
        ActivationBehavior(SceneObjectBehaviorType.MountIdle);
    }

    protected override void SetDestination(Vector3 destination)
    {
        // Ignored while idle or standing by, because UpdateFollow restarts a stopped mount through
        // AddPos instead. The head point is replaced, so the list keeps its length while the
        // destination moves.
        if (CheckIsMove() && NavAgent != null)
        {
            if (m_positions.Count > 0)
            {
                m_positions[0] = destination;
            }
            else
            {
                m_positions.Add(destination);
            }
            if (!NavAgent.enabled)
            {
                // Re-enabled here because Stop disables the agent.
                NavAgent.enabled = true;
            }
            NavAgent.SetDestination(destination);
        }
    }
}
