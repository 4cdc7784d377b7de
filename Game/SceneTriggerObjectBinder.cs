/*
 * Waits for the condition chosen by m_triggerTime, then turns its own object into a kinematic
 * trigger volume, so that OnTriggerEnter can configure whichever tagged scene object it overlaps.
 * Init registers the trigger data with SceneTriggerSys through SceneTriggerInit and subscribes to
 * the collider, player-in-scene, all-monsters-cleared and played-animation events; an automatic
 * trigger fires one frame later. These conditions lead to BinderTriggerScriptToObject, except that
 * a DoorLockCtrl binder sends SceneTriggerDelayInitDoor on AnimPlayedEnd instead. OnTriggerEnter
 * picks a setup by the touched object's tag, gets or adds a SceneTriggerAnimController,
 * SceneTriggerChangeSettings or SceneTriggerSendEvent, and initializes it with this binder's id,
 * type, pass, batch and trigger time.
 */
using UnityEngine;

public class SceneTriggerObjectBinder : SceneTriggerController 
{
    /// <summary>
    /// Cached in Init; BinderTriggerScriptToObject relies on Init having run first.
    /// </summary>
    private Transform m_trans;

    public override void Init(int id, int type, int pass, int batch, int triggerTime) 
    {
        base.Init(id, type, pass, batch, triggerTime);
        m_trans = transform;

        // SceneTriggerSys adds this entry only if no entry with the same id and type is registered
        // yet.
        SceneTriggerData triggerData = new SceneTriggerData(m_id, m_type, m_pass, m_batch, m_triggerTime);
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerInit, triggerData);

        //机关触发条件-遇到怪挑起
        EventSys.Instance.AddHander(EEventType.SceneTriggerTriggerCollider, (eventId, p1, p2) => 
        {
            // StarisTriggerCollider sends this event with its id and pass; HandleBinderTrigger
            // acts only when both match this binder.
            if (m_triggerTime == (int)ESceneTriggerTime.EncounterMonster)
            {
                HandleBinderTrigger((int)p1, (int)p2);
            }
        });

        // Every binder receives PlayerInSceneOver, but only binders with the PlayerInScene trigger
        // time react, and they pass their own id and pass, so the match in HandleBinderTrigger
        // always succeeds.
        EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (eventId, p1, p2) =>
        {
            if (m_triggerTime == (int)ESceneTriggerTime.PlayerInScene)
            {
                HandleBinderTrigger(m_id, m_pass);
            }
        });

        //清除同关所有怪挑起
        EventSys.Instance.AddHander(EEventType.ClearAllBatchMonster, (eventId, p1, p2) =>
        {
            // p1 is the pass whose monsters were cleared; no id is checked, so every AllMonsterDie
            // binder on that pass fires.
            if (m_triggerTime == (int)ESceneTriggerTime.AllMonsterDie && m_pass == (int)p1)
            {
                BinderTriggerScriptToObject();
            }
        });


        EventSys.Instance.AddHander(EEventType.SceneTriggerPlayedAnim, (eventId, p1, p2) =>
        {
            HandleSceneTriggerPlayedAnim((int)p1);
        });


        // An AUTO_TRIGGER_TIME binder fires one frame after Init through TimerSys, not within Init
        // itself.
        if (m_triggerTime == (int)ESceneTriggerTime.AUTO_TRIGGER_TIME)
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                HandleBinderTrigger(m_id, m_pass);
            }, 1);
        }
    }

    /// <summary>
    /// SceneTriggerAnimController sends SceneTriggerPlayedAnim with its pass when
    /// m_isSendPlayAnimEnd is set. On a match, a DoorLockCtrl binder requests delayed door setup
    /// instead of becoming a trigger volume.
    /// </summary>
    void HandleSceneTriggerPlayedAnim(int pass)
    {
        if (m_pass == pass && m_triggerTime == (int)ESceneTriggerTime.AnimPlayedEnd)
        {
            if (m_type != (int)ESceneTriggerType.DoorLockCtrl)
            {
                BinderTriggerScriptToObject();
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerDelayInitDoor);
            }
        }
    }

    /// <summary>
    /// Unity calls this once the trigger collider made by BinderTriggerScriptToObject overlaps
    /// another collider, and tags that are not listed do nothing. In every case the component is
    /// configured, and where used its start and end handlers are wired, before Init, because Init
    /// may call PlayAnimation at once and reach those handlers.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        string tEntryTag = other.collider.tag;
        switch (tEntryTag)
        {
            case "guiyulouti":

                SceneTriggerAnimController collisionAnimCtrlGYLT = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                // Clearing m_isNeedPlot before Init makes the controller's Init call PlayAnimation
                // at once; this case wires no start or end handler itself.
                collisionAnimCtrlGYLT.m_isNeedPlot = false;
                collisionAnimCtrlGYLT.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
            case "guiyuzhantai":
                // Only ChangeSettings and DoorHandle binders react to this tag; for other types
                // nothing happens.
                if (m_type == (int)ESceneTriggerType.ChangeSettings)
                {
                    SceneTriggerChangeSettings collsionChangeSettingsGYZT = TortaDorTools.GetOrAddComponent<SceneTriggerChangeSettings>(other.gameObject);
                    collsionChangeSettingsGYZT.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                }
                else if (m_type == (int)ESceneTriggerType.DoorHandle)
                {
                    SceneTriggerAnimController collisionAnimCtrlGYZT = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                    collisionAnimCtrlGYZT.InitSceneTriggerTypeInfo("PlayStartPos", "", "", -1, false, true, false, (int)ESceneTriggerSceneObjectOperate.WOODEN_BOX_BROKEN, "", -1, -1, true, false, false, false, false, true, true);
                    collisionAnimCtrlGYZT.PlayAnimationStartHandler = collisionAnimCtrlGYZT.HandlePlayAnimStart;
                    collisionAnimCtrlGYZT.PlayAnimtionEndHandler = collisionAnimCtrlGYZT.HandlePlayAnimEnd;

                    collisionAnimCtrlGYZT.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                }
                break;
            case "chibi00anim":
                if (m_type == (int)ESceneTriggerType.DoorHandle)
                {
                    SceneTriggerAnimController collisionAnimCtrlChibi00Anim = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                    // The player is reparented under the touched object before its Init, so the
                    // player moves with that object until SetPlayerTransform or SetPlayerStartPos
                    // reparents it again.
                    Transform playerTransChibi00 = CPlayer.GetSelfTransform();
                    if (playerTransChibi00 != null)
                    {
                        playerTransChibi00.parent = collisionAnimCtrlChibi00Anim.transform;
                    }
                    collisionAnimCtrlChibi00Anim.InitSceneTriggerTypeInfo("chibi000", "chibi001", "chibi01", (int)ESceneKeyType.KeyHole, true, true, false, -1, "", -1, -1, false, true, false, false, true, true, false);
                    collisionAnimCtrlChibi00Anim.PlayAnimationStartHandler = collisionAnimCtrlChibi00Anim.HandlePlayAnimStart;
                    collisionAnimCtrlChibi00Anim.PlayAnimtionEndHandler = collisionAnimCtrlChibi00Anim.HandlePlayAnimEnd;

                    collisionAnimCtrlChibi00Anim.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                }
                break;
            case "chibi_boat_712":
                // Like guiyulouti, this case and the ones after it run for any binder type.
                SceneTriggerAnimController collisionAnimCtrlChibi712 = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                collisionAnimCtrlChibi712.InitSceneTriggerTypeInfo("dian1", "", "chibi02", -1, false, true, true, (int)ESceneTriggerSceneObjectOperate.CHIBI_TOUSHEJI, "fx_toushiche_baozha", (int)ESceneTriggerSceneFxType.BOAT_BROKEN, -1, false, true, false, false, false, false, false);
                collisionAnimCtrlChibi712.PlayAnimationStartHandler = collisionAnimCtrlChibi712.HandlePlayAnimStart;
                collisionAnimCtrlChibi712.PlayAnimtionEndHandler = collisionAnimCtrlChibi712.HandlePlayAnimEnd;

                collisionAnimCtrlChibi712.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
            case "chibi_qizhi":
                SceneTriggerAnimController collisionAnimCtrlChibiQZ = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                collisionAnimCtrlChibiQZ.InitSceneTriggerTypeInfo("", "", "", (int)ESceneKeyType.CommonLvGuang, false, false, true, (int)ESceneTriggerSceneObjectOperate.CHIBI_HUOJIN, "fx_huoyan_hulao", (int)ESceneTriggerSceneFxType.COMMON, (int)ESceneTriggerPlayerOpeRate.STAY_THERE, false, false, false, false, false, false, false);
                collisionAnimCtrlChibiQZ.PlayAnimationStartHandler = collisionAnimCtrlChibiQZ.HandlePlayAnimStart;
                collisionAnimCtrlChibiQZ.PlayAnimtionEndHandler = collisionAnimCtrlChibiQZ.HandlePlayAnimEnd;

                collisionAnimCtrlChibiQZ.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);

                break;
            case "chibi_boat_72":
                SceneTriggerAnimController collisionAnimCtrlChibi72 = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                collisionAnimCtrlChibi72.InitSceneTriggerTypeInfo("dian2", "", "chibi03", (int)ESceneKeyType.CommonLvGuang, false, true, true, (int)ESceneTriggerSceneObjectOperate.WOODEN_BOX_BROKEN, "fx_toushiche_baozha", (int)ESceneTriggerSceneFxType.MUXIANG, (int)ESceneTriggerPlayerOpeRate.STAY_THERE, true, true, false, false, false, true, false);
                collisionAnimCtrlChibi72.PlayAnimationStartHandler = collisionAnimCtrlChibi72.HandlePlayAnimStart;
                collisionAnimCtrlChibi72.PlayAnimtionEndHandler = collisionAnimCtrlChibi72.HandlePlayAnimEnd;

                collisionAnimCtrlChibi72.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
            case "chibi_boat_761":
                SceneTriggerAnimController collisionAnimCtrlChibi761 = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                collisionAnimCtrlChibi761.InitSceneTriggerTypeInfo("player_start_pos", "", "chibi05", -1, false, true, true, (int)ESceneTriggerSceneObjectOperate.WOODEN_BOX_BROKEN, "fx_toushiche_baozha", (int)ESceneTriggerSceneFxType.MUXIANG, -1, true, true, false, false, false, true, false);
                collisionAnimCtrlChibi761.PlayAnimationStartHandler = collisionAnimCtrlChibi761.HandlePlayAnimStart;
                collisionAnimCtrlChibi761.PlayAnimtionEndHandler = collisionAnimCtrlChibi761.HandlePlayAnimEnd;

                collisionAnimCtrlChibi761.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
            case "chibi_boat_73":
                // SceneTriggerSendEvent reacts to plot and camera events rather than to start and
                // end handlers, so none are wired here.
                SceneTriggerSendEvent collisionAnimCtrlChibi73 = TortaDorTools.GetOrAddComponent<SceneTriggerSendEvent>(other.gameObject);
                collisionAnimCtrlChibi73.InitSceneTriggerTypeInfo("dian3", "", "chibi06", -1, false, true, false, -1, "", -1, -1, false, true, false, false, false, true, false);
                collisionAnimCtrlChibi73.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
            case "chibi_xiaochuan":
                SceneTriggerAnimController collisionAnimCtrlChibiXiaochuan = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
                collisionAnimCtrlChibiXiaochuan.InitSceneTriggerTypeInfo("player_startpos", "", "chibi04", (int)ESceneKeyType.CommonLvGuang, false, true, false, (int)ESceneTriggerSceneObjectOperate.WOODEN_BOX_BROKEN, "", -1, (int)ESceneTriggerPlayerOpeRate.STAY_THERE, false, true, true, true, false, true, false);
                collisionAnimCtrlChibiXiaochuan.PlayAnimationStartHandler = collisionAnimCtrlChibiXiaochuan.HandlePlayAnimStart;
                collisionAnimCtrlChibiXiaochuan.PlayAnimtionEndHandler = collisionAnimCtrlChibiXiaochuan.HandlePlayAnimEnd;

                collisionAnimCtrlChibiXiaochuan.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
                break;
        }
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// Fires only for the binder whose id and pass both match the event.
    /// </summary>
    private void HandleBinderTrigger(int id, int pass)
    {
        if (id == m_id && pass == m_pass)
        {
            BinderTriggerScriptToObject();
        }
    }

    /// <summary>
    /// Makes the box collider, if any, a trigger and adds a kinematic Rigidbody without gravity,
    /// which lets Unity report OnTriggerEnter for this object. It then raises the object's local
    /// position by 4 on y.
    /// </summary>
    private void BinderTriggerScriptToObject()
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();

        if (boxCollider != null)
        {
            boxCollider.isTrigger = true;
        }

        gameObject.AddComponent<Rigidbody>();
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
        m_trans.localPosition += new Vector3(0, 4.0f, 0);
    }
}
