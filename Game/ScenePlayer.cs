/*
 * Represents a player character in the scene, built on SceneObject. Init binds the data, forces a
 * fixed move speed, subscribes to the show-or-hide event and, in a PVE team running scene,
 * attaches a NavMeshAgent. Movement arrives as positions through AddPos, which queues them and
 * starts PlayerMove1 when the queue was empty and the player is not fishing. SetDestination,
 * SetMoveSpeed and Stop steer the agent when one exists. Fishing, mount behavior mapping, child
 * visibility and the click-to-watch window are handled alongside, and release is played as a
 * behavior before the base release.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;
public class ScenePlayer : SceneObject {
    internal ScenePlayerData m_data = null;
    internal List<Vector3> m_positions = null;
    private bool m_isShow = true;
    private Animator m_curAnimator = null;
    private bool m_isFish = false;
    private Transform m_cachedTransform;
    /// <summary>
    /// Fishing state: AddPos starts movement only while it is 0, and a value of 1 makes
    /// HanleSelfStartFish ignore sit-down and stand requests.
    /// </summary>
    private int m_fishState = 0;

    public int FishState
    {
        get
        {
            return m_fishState;
        }
        set
        {
            m_fishState = value;
        }
    }

    private SceneMount _m_mountSo;
    
    protected NavMeshAgent m_navMeshAgent;

    public SceneMount MountSo
    {
        get
        {
            return _m_mountSo;
        }
        set
        {
            _m_mountSo = value;
        }
    }

    public NavMeshAgent NavAgent
    {
        get
        {
            return m_navMeshAgent;
        }
    }
    /// <summary>
    /// Index from the last sit-down request, reused by ChangeFishWeapon when it is called without
    /// an index.
    /// </summary>
    protected int m_curFish;
    private EventSysCallBack m_hideOrShowHandler;
    public virtual void Init(ScenePlayerData data, SceneObjectID objId)
    {
        base.Init(objId);
        m_cachedTransform = transform;
        m_curAnimator = GetComponent<Animator>();
        m_type = SceneObjectType.Player;
        m_data = data;
        InitSpeed();
        m_positions = new List<Vector3>();
        // Kept, so that Release removes it again.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, m_hideOrShowHandler = (eventid, p1, p2)=> 
        {
            // The flag is stored as well, so later AddPos and fishing calls reapply the same
            // visibility.
            m_isShow = (bool)p1;
            EnableSelf((bool)p1);
        });
        // The starting flag comes from SceneManager. EnableSelf is not called here, so children
        // keep their current state until an event or a movement reapplies it.
        m_isShow = SceneManager.Instance.m_showOtherPeople;
        if(SceneManager.Instance.CheckisPveTeamRunningScene())
        {
            // The agent exists only in this kind of scene; elsewhere NavAgent stays null and the
            // agent branches of SetMoveSpeed, Stop, SetDestination and AddPos are skipped. An
            // agent added here gets a radius of 0.0001.
            m_navMeshAgent = GetComponent<NavMeshAgent>();
            if (m_navMeshAgent == null)
            {
                m_navMeshAgent = gameObject.AddComponent<NavMeshAgent>();
                m_navMeshAgent.radius = 0.0001f;
            }
        }
    }

    public override void InitSpeed()
    {
        base.InitSpeed();
        // Runs after base.InitSpeed, so both speeds end at 6.525 whatever the base set.
        m_data.m_moveSpeed = 6.525f;
        m_data.m_ConstantSpeed = 6.525f;
    }

    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public override string GetName()
    {
        return m_data.m_name;
    }

    public override zenrelin.ResChengHao GetTitleData()
    {
        // Looks up the title resource by the data's title id through CPlayerTitleSys.
        zenrelin.ResChengHao cd = CPlayerTitleSys.GetResChengHaoByID(m_data.m_titleID);
        return cd;
    }

    public override bool GetHideTitleFlag()
    {
        return m_data.m_isHideTitle;
    }

    public override string GetGuildName()
    {
        return m_data.m_guildName;
    }

    public override int GetVipLevel()
    {
        return m_data.m_VIP;
    }

    public override void AddPos(Vector3 pos, bool forceRemove = false)
    {
        // The base receives the point first; the queue below belongs to this class.
        base.AddPos(pos, forceRemove);
        if (m_cachedTransform == null)
        {
            m_cachedTransform = transform;
            if (m_cachedTransform == null)
            {
                return;
            }
        }

        if (forceRemove == true)
        {
            // With forceRemove, the queue is cleared inside the immediate behavior's callback. It
            // is refilled with the single point only for a SceneSelf, which also gets IsNavLook =
            // 3, or for a player with a NavMeshAgent; any other player ends with an empty queue.
            ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMove1, null, true, () =>
            {
                m_positions.Clear();
                if(this is SceneSelf )
                {                  
                    m_positions.Add(pos);
                    ((SceneSelf)this).IsNavLook = 3;
                }
                else if(this.NavAgent != null)
                {
                    m_positions.Add(pos);
                }
            });
            return;
        }

        // The count taken before adding decides whether movement must start.
        int count = m_positions.Count;
        m_positions.Add(pos);

        if (Vector3.Distance(pos, m_cachedTransform.position) < 0.01)
        {
            // A point within 0.01 of the current position is dropped when the queue was empty,
            // since index 0 is then that point. Otherwise it stays queued and nothing else
            // happens.
            if (count == 0)
            {
                m_positions.RemoveAt(0);
            }
            return;
        }

        // State 3 falls into the stop branch of HanleSelfStartFish: a fishing player plays
        // PlayerFishStop, and visibility is reapplied.
        HanleSelfStartFish(3);

        // Movement starts only when the queue goes from empty to non-empty and FishState is 0.
        // FishState is not changed here, so a player still marked as fishing only queues the
        // point.
        if (count == 0 && FishState == 0)
        {
            ActivationBehavior(SceneObjectBehaviorType.PlayerMove1, null);
        }
    }

    public override void Release()
    {
        EventSys.Instance.RemoveHander(EEventType.UI_Msg_HideOrShowOtherPeople, m_hideOrShowHandler);
        base.Release();
    }

    public override void Release(System.Action cb)
    {
        // The local player plays SelfRelease and any other player plays PlayerLeave1; base.Release
        // and cb run only when that behavior completes.
        if (m_type == SceneObjectType.Self)
        {
            ActivationBehavior(SceneObjectBehaviorType.SelfRelease, () =>
            {
                base.Release();
                cb();
            });
        }
        else
        {
            ActivationBehavior(SceneObjectBehaviorType.PlayerLeave1, () =>
            {
                base.Release();
                cb();
            });
        }
    }

    public virtual void EnableSelf(bool state)
    {
        if(m_data != null)
        {
            // A special player is always shown, whatever state is requested.
            if (m_data.m_isSpecialPlayer == true)
            {
                state = true;
            }
            for (int i = 0; m_cachedTransform != null && i < m_cachedTransform.childCount; i++)
            {
                // While mounted, children whose name contains shadow are skipped and keep their
                // current active state.
                if (MountSo != null && m_cachedTransform.GetChild(i).name.Contains("shadow"))
                {
                    continue;
                }
                m_cachedTransform.GetChild(i).gameObject.SetActive(state);
            }
        }   
    }

    public void ShowOrHidenPlayer(bool state)
    {
        // Only other players raise the label event; the local player only toggles its children.
        // Unlike the pet version, m_isShow is not updated here.
        if (m_type != SceneObjectType.Self)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ShowOrHidenLabel, this, state);
        }
        EnableSelf(state);
    }

    public override void UpdateObject()
    {
        base.UpdateObject();
        if (this != null)
        {
            // Height correction, and in LateUpdateObject also UpdateFollow, are skipped while
            // mounted.
            if (MountNow == false)
            {
                Creature.CorrectHeight(transform, 0f);
            }
        }
    }

    public override void LateUpdateObject()
    {
        base.LateUpdateObject();
        if (this != null)
        {
            if (MountNow == false)
            {
                UpdateFollow();
                Creature.CorrectHeight(transform, 0f);
            }
        }
    }

    public override void OnClicked()
    {
        // Clicks do nothing during a realtime guild war. Otherwise the watch window opens, and
        // SceneObjectClicked carries the object type and data id.
        if (RealTimePVPSys.Instance.CheckIsRTGuildWar() == false)
        {
            base.OnClicked();
            ShowWatchUI();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SceneObjectClicked, m_type, m_data.m_ID);
        }
    }

    public void HanleSelfStartFish(int state, int index = 1)
    {
        // While FishState is 1, sit-down and stand requests are ignored. Any other state value is
        // treated as stop, which plays PlayerFishStop only when the fishing state is non-zero;
        // visibility is reapplied at the end in every non-ignored case.
        if (FishState == 1)
        {
            if (state == 1 || state == 2)
                return;
        }
        if (state == 1)
        {
            m_curFish = index;
            ActivationBehavior(SceneObjectBehaviorType.PlayerFishSitdown, null);
        }
        else if (state == 2)
        {
            // The weapon is changed before the stand behavior starts. ChangeFishWeapon also
            // reapplies visibility, so on this path it is applied twice.
            ChangeFishWeapon(index);
            ActivationBehavior(SceneObjectBehaviorType.PlayerFishStand, null);
        }
        else
        {
            if (m_fishState != 0)
                ActivationBehavior(SceneObjectBehaviorType.PlayerFishStop, null);
        }
        ShowOrHidenPlayer(m_isShow);
    }

    private void ShowWatchUI()
    {
        // Role info built from the player data feeds both the chat system's current selection and
        // the watch window data.
        CRoleInfo cRoleInfo = new CRoleInfo((long)(int)m_data.m_ID, m_data.m_name, m_data.m_level, m_data.m_avatar, 3, m_data.m_VIP);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(cRoleInfo);

        // The window position is the player's world position projected by the main camera, with
        // depth cleared to 0. The data goes into UITempDataPool before the window is opened.
        var res = Camera.main.WorldToScreenPoint(transform.position);
        res.z = 0;
        CWatchPeopleData data = new CWatchPeopleData(cRoleInfo, res, 2);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
    }
    public void ChangeFishWeapon(int index=-1)
    {
        // -1 means the index from the last sit-down is reused. The ChangeControllerMgr on this
        // object is sent along with the index through AddEventNow.
        if(index==-1)
        {
            index = m_curFish;
        }
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.Juxian_Msg_UpdateGrod, index, GetComponent<ChangeControllerMgr>());
        ShowOrHidenPlayer(m_isShow);
    }
    public override SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        // Every listed case and the default yield PlayerMountIdle1, so any behavior maps to the
        // mounted idle.
        SceneObjectBehaviorType retType = SceneObjectBehaviorType.PlayerMountIdle1;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.PlayerEnter1:
            case SceneObjectBehaviorType.PlayerIdle1:
                retType = SceneObjectBehaviorType.PlayerMountIdle1;
                break;
            case SceneObjectBehaviorType.PlayerMove1:
                retType = SceneObjectBehaviorType.PlayerMountIdle1;
                break;
        }
        return retType;
    }
    public override SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        // Likewise, any behavior maps to PlayerIdle1 when dismounting.
        SceneObjectBehaviorType retType = SceneObjectBehaviorType.PlayerIdle1;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.PlayerMountIdle1:
            case SceneObjectBehaviorType.PlayerMountStandby1:
                retType = SceneObjectBehaviorType.PlayerIdle1;
                break;
            case SceneObjectBehaviorType.PlayerMountMove1:
                retType = SceneObjectBehaviorType.PlayerIdle1;
                break;
        }
        return retType;
    }
    protected override void SetMoveSpeed(float speed)
    {
        // Keeps both data speeds and, when an agent is present, the agent's speed equal to the new
        // value.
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
        base.Stop();
        // The agent is disabled so it stops steering; SetDestination enables it again before the
        // next path request.
        if (NavAgent != null)
        {
            NavAgent.enabled = false;
        }
        ActivationBehavior(SceneObjectBehaviorType.PlayerIdle1, null);
    }

    protected override void SetDestination(Vector3 destination)
    {
        // Applies only when CheckIsMove() allows it and an agent exists. The first queued position
        // is overwritten with the destination, or the destination is added to an empty queue, so
        // index 0 holds the agent's target.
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
            if (NavAgent.enabled != true)
            {
                // NavMeshAgent.SetDestination needs an enabled agent, and Stop leaves it disabled.
                NavAgent.enabled = true;
            }
            NavAgent.SetDestination(destination);
        }
    }

    /// <summary>
    /// 获取真正佩戴的id，获取当前系别的装备：法宝，如果法宝为0，那么获取默认的状态的法宝。(getIsHide ,是否穿戴master法宝)
    /// </summary>
    public int GetCurrentFaBao(bool getIsHide = true)
    {
        if(m_data != null && m_data.m_fabao != null)
        {
            // Starts from the worn id, then lets a sys_info entry for the system id reported by
            // MagicWeaponSys override it when its fabao_id is non-zero; with several matches the
            // last one wins. Example: cur_dress 101 and a matching entry with 205 give 205, but
            // ishide 1 with getIsHide true returns 0.
            int fabaoId = m_data.m_fabao.cur_dress;
            LuaSystemRoot fabaoSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
            if(fabaoSys != null)
            {
                int curViewSysID = fabaoSys.GetLuaIntData("GetCurUseSysID");
                if(m_data.m_fabao.sys_info != null)
                {
                    for(int i = 0;i < m_data.m_fabao.sys_info.Count; i++)
                    {
                        FabaoSysFollows follow = m_data.m_fabao.sys_info[i];
                        if(follow.sys_id == curViewSysID && follow.fabao_id != 0)
                        {
                            fabaoId = follow.fabao_id;
                        }
                    }
                }
               
            }
            if(m_data.m_fabao.ishide == 1)//法宝是否是隐藏的
            {
                if(getIsHide)
                {
                    fabaoId = 0;
                }
            }
            return fabaoId;
        }
        // Without player data or fabao info the result is 0.
        return 0;
    }
}
