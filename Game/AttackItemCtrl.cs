/*
 * Runs a spawned skill-effect carrier. Init binds it to an owning FightLogic with a lifetime, buff
 * ids, a skill id and a movement mode, restarts its tweens and particles, and records the start
 * time. Each Update compares GameRoot.m_gameTime against that start time and lifetime, and
 * DisableSelf detaches and hides the Fx root, then asks the owner to drop this carrier. Handlers
 * registered in Start on the shared EventSys pause or resume particles, animators and tweens. They
 * also disable the carrier when its buff is cleared or refreshed or its charge skill is released.
 * HandleAttack checks the hit object with CheckLegal, then hands damage to the owner's
 * DoSkillDamage.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackItemCtrl : MonoBehaviour
{
    //命中目标后立即销毁自身
    protected bool m_destoryAfterHit = false;
    //碰撞体自身,挂脚本的就是carrier
    protected Transform m_curTrans;
    public FightLogic m_fightLogicScript = null;
    //存活时间
    protected float m_destroyTime = -1.0f;
    /// <summary>
    /// Game time at Init; AddTimeToBuffEffect shifts it forward during peerless time so buff
    /// carriers expire later.
    /// </summary>
    protected float m_startTime = 0.0f;
    /// <summary>
    /// Owner's local rotation and position, captured at Init and again before each hit, and passed
    /// to DoSkillDamage.
    /// </summary>
    protected Vector3 m_creatureRotation = Vector3.zero;
    protected Vector3 m_creaturePos = Vector3.zero;

    protected EventSys m_eventSys = null;
    /// <summary>
    /// Buff ids this carrier represents; the creature-death and refresh handlers match against
    /// them, and any non-empty list stops HandlePeerless from pausing the carrier.
    /// </summary>
    protected List<int> m_buffList = new List<int>();
    /// <summary>
    /// Local position the Effect child is reset to in Init when through-resist is on; it stays at
    /// the origin in the shown code.
    /// </summary>
    protected Vector3 m_localPos = new Vector3(0, 0, 0);
    protected bool m_isPause = false;
    //冻结需要暂停UI动画
    protected UITweener[] tweenArray = null;
    //need pause particle system
    protected ParticleSystem[] m_particleSystemArray = null;
    protected Animator[] m_animatorArray = null;
    /// <summary>
    /// Layer saved before a FriendPlayerCtrl owner relayers the carrier; -1 means DisableSelf has
    /// nothing to restore.
    /// </summary>
    private int m_oldLayer = -1;
    public bool m_isDisapperrAfterDie = true;

    //2 > creature position >> fetch fight logic creature position per frame
    protected int m_moveType = 0;

    protected int m_skillId = 0;
    protected bool m_isThroughResist = false;
    /// <summary>
    /// Particle times recorded when HandlePause pauses, one entry per system in array order.
    /// </summary>
    protected List<float> m_playBackTimeList = new List<float>();
    protected Creature m_buffCreature = null;
    protected bool m_isChargeSkillFx = false;
    protected float m_damageRadius = 1.0f;
    /// <summary>
    /// Owner's creature cached at Init; CheckLegal uses it for the PVP group test.
    /// </summary>
    private Creature m_creature = null;
    /// <summary>
    /// Set and cleared by the peerless start and end events; while set it extends lifetimes and
    /// blocks resume for AI owners.
    /// </summary>
    private bool m_isPeerlessTime = false;
   
    protected void Start()
    {
        // The arrays include inactive children and are filled only here, so an Init that runs
        // before Start finds them null and skips its tween, particle and animator steps.
        m_particleSystemArray = GetComponentsInChildren<ParticleSystem>(true);

        m_animatorArray = GetComponentsInChildren<Animator>(true); 
       
        tweenArray = GetComponentsInChildren<UITweener>(true);

        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        if (m_eventSys != null)
        {
            // Each handler casts its payloads directly, so senders must pass the types used here:
            // a bool for pause events, an int id and a Creature for buff events, and an int id
            // with null or a string for charge release.
            m_eventSys.AddHander(EEventType.EET_PauseGame, (eventId, p1, p2) =>
            {
                HandlePause((bool)p1);
            });

            m_eventSys.AddHander(EEventType.EET_Peerless, (eventid, p1, p2) =>
            {
                HandlePeerless();
            });

            m_eventSys.AddHander(EEventType.EET_Peerless_End, (eventid, p1, p2) =>
            {
                HandlePeerlessEnd();
            });
            m_eventSys.AddHander(EEventType.EET_RefreshStartTime, (eventid, p1, p2) =>
            {
                RefreshStartTime((int)p1, (Creature)p2);
            });
            m_eventSys.AddHander(EEventType.EET_CreatureDeathClear, (eventid, p1, p2) =>
            {
                HandleCreatureDeathClear((int)p1, (Creature)p2);
            });

            m_eventSys.AddHander(EEventType.EET_ChargeSkill_Release, (eventId, p1, p2) =>
            {
                HandleChargeSkillRelease((int)p1, p2);
            });

            m_eventSys.AddHander(EEventType.EET_FriendPeerless, (eventid, p1, p2) =>
            {
                HandlePeerless(true);
            });

            m_eventSys.AddHander(EEventType.EET_FriendPeerless_End, (eventid, p1, p2) =>
            {
                HandlePeerlessEnd(true);
            });

            m_eventSys.AddHander(EEventType.EET_HandlePause, (eventid, p1, p2) =>
            {
                HandlePause((bool)p1);

            });
            // Hides this carrier's transform through TortaDorUITools without calling DisableSelf,
            // so the owner's list and the saved layer are left as they are.
            m_eventSys.AddHander(EEventType.EET_DSART, (eventid, o1, o2) =>
            {
                if (transform != null)
                {
                    TortaDorUITools.SetActive(transform, false);
                }
            });
        }
    }

    //判断是否buff死亡了
    protected void HandleCreatureDeathClear(int buffId, Creature creature)
    {
        // Only buffs on this carrier's own owner count; a carrier whose owner was cleared by
        // DisableSelf ignores the event.
        if (m_fightLogicScript != null && creature == m_fightLogicScript.m_creature)
        {
            if (IsHasBuffById(buffId))
            {
                DisableSelf();
            }
        }
    }

    /// <summary>
    /// Scans the whole list without stopping at the first match; an empty list gives false.
    /// </summary>
    private bool IsHasBuffById(int id)
    {
        bool isHas = false;
        if (m_buffList != null)
        {
            for (int i = 0; i < m_buffList.Count; i++)
            {
                if (m_buffList[i] == id)
                {
                    isHas = true;
                }
            }
        }
        return isHas;
    }

    //判断buff是否叠加
    protected void RefreshStartTime(int id, Creature creature)
    {
        // Same test as HandleCreatureDeathClear: if buff 5 is refreshed on the owner, a carrier
        // whose list holds 5 is disabled.
        if (m_fightLogicScript != null && creature == m_fightLogicScript.m_creature)
        {
            if (IsHasBuffById(id))
            {
                DisableSelf();
            }
        }
    }

    protected void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }


    /// <summary>
    /// Buff timing is corrected before the expiry test, so the shifted start time is already used
    /// in the same frame.
    /// </summary>
    protected void Update()
    {
        //增加buff时间
        AddTimeToBuffEffect();


        DisableWhenTimeEnd();
    }

    //暂时添加,对buff的时间进行纠正
    private void AddTimeToBuffEffect()
    {
        if (m_buffList != null)
        {
            // Adds one frame's deltaTime per non-zero id while peerless. With ids {3, 7} and a
            // 0.02 s frame, m_startTime moves 0.04 s, which delays expiry by that much.
            for (int i = 0; i < m_buffList.Count; i++)
            {
                if (m_buffList[i] != 0 && m_isPeerlessTime)
                {
                    m_startTime += Time.deltaTime;
                }
            }
        }
    }

    //生存时间结束禁用
    protected void DisableWhenTimeEnd()
    {
        if (m_destroyTime != -1.0f)
        {
            // For AI owners in peerless time the lifetime grows by each frame's time, which
            // freezes the remaining time.
            if (m_fightLogicScript != null && m_fightLogicScript is AIController && m_isPeerlessTime)
            {
                m_destroyTime += Time.deltaTime;
            }


            // Example: a carrier started at 10.0 with lifetime 2.0 is disabled on the first frame
            // where game time reaches 12.0.
            if (GameRoot.m_gameTime - m_startTime >= m_destroyTime)
            {
                DisableSelf(true);
            }
            else
            {
                // Following the owner happens only for timed carriers, since this sits inside the
                // lifetime check; if the owner is gone, the carrier disables itself instead.
                if (m_moveType == 2)//要靠近creature
                {
                    if (m_fightLogicScript == null)
                    {
                        DisableSelf(true);
                    }
                    else
                    {
                        m_curTrans.position = m_fightLogicScript.transform.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 禁用自身
    /// </summary>
    protected void DisableSelf(bool bRemoveFx = true)
    {
        // Climbs to the nearest ancestor tagged Fx, or to the root; because Init tags the carrier
        // itself Fx, the climb usually stops at once.
        Transform parTrans = m_curTrans;
        if (parTrans == null)
        {
            return;
        }
        while (parTrans.parent != null && parTrans.tag != "Fx")
        {
            parTrans = parTrans.parent;
        }
        // Detaching before hiding leaves the former parent hierarchy untouched.
        parTrans.parent = null;
        if (m_oldLayer != -1)
        {
            NGUITools.SetLayer(gameObject, m_oldLayer);
        }
        NGUITools.SetActive(parTrans.gameObject, false);
        // With bRemoveFx false the carrier is hidden but stays in the owner's list.
        if (m_fightLogicScript != null)
        {
            if (bRemoveFx)
            {
                m_fightLogicScript.RemoveEndFx(this);
            }
        }
        // Clearing the owner makes later handlers and attacks treat this carrier as unowned until
        // the next Init.
        m_fightLogicScript = null;
    }

    #region 暂停和播放技能时间轴上某个特效、动画

    //自身控制暂停和播放技能时间轴上某个特效、动画
    protected void HandlePause(bool isPause)
    {
        // When pausing, particles and animators are paused only on an active object, but tweens
        // are disabled regardless.
        if (isPause)
        {
            if (gameObject.activeSelf)
            {
                if (m_particleSystemArray != null)
                {
                    m_playBackTimeList.Clear();

                    for (int i = 0; i < m_particleSystemArray.Length; i++)
                    {
                        m_particleSystemArray[i].Pause();
                        m_playBackTimeList.Add(m_particleSystemArray[i].time);
                    }
                }

                if (m_animatorArray != null)
                {
                    for (int i = 0; i < m_animatorArray.Length; i++)
                    {
                        m_animatorArray[i].speed = 0;
                    }
                }
            }

            if (tweenArray != null)
            {
                foreach (UITweener iter in tweenArray)
                {
                    iter.enabled = false;
                }
            }
        }
        else
        {
            //玩家，朋友  是否属于 作用目标（玩家关闭和朋友关闭）
            if (m_fightLogicScript == null || (m_fightLogicScript is PlayerController || (m_fightLogicScript is AIController && !m_isPeerlessTime)))
            {
                // Reached only when the carrier is unowned, owned by a PlayerController, or owned
                // by an AI outside peerless time; an AI owner in peerless time stays paused.
                if (gameObject.activeSelf)
                {
                    if (m_particleSystemArray != null)
                    {
                        for (int i = 0; i < m_particleSystemArray.Length; i++)
                        {
                            m_particleSystemArray[i].Play();
                        }
                    }

                    if (m_animatorArray != null)
                    {
                        for (int i = 0; i < m_animatorArray.Length; i++)
                        {
                            m_animatorArray[i].speed = 1;
                        }
                    }
                }
                if (tweenArray != null)
                {
                    foreach (UITweener iter in tweenArray)
                    {
                        iter.enabled = true;
                    }
                }
            }
        }
        // Recorded even when the resume above was skipped.
        m_isPause = isPause;
    }
    #endregion

    /// <summary>
    /// [特效Carrier]
    /// </summary>
    public void Init(FightLogic fightLogic, float destoryTime = -1.0f, int moveType = 0, int destoryAfterHit = 0, List<int> buffIdList = null, int skillid = 0, bool throughResist = false, Creature buffCreature = null, bool isChargeSkillFx = false, float damgeRadius = 1.0f)
    {
        // m_curTrans is set only here, so DisableSelf and SetActiveParticle do nothing on a
        // carrier that was never initialised.
        m_curTrans = transform;
        m_creature = (fightLogic == null ? null : fightLogic.m_creature);


        m_moveType = moveType;
        // 1 or 2 hide the carrier after a damaging hit, and 3 keeps it after death; other values
        // leave both flags as an earlier Init set them.
        if (destoryAfterHit == 1 || destoryAfterHit == 2)
        {
            m_destoryAfterHit = true;
        }
        else if (destoryAfterHit == 3)
        {
            m_isDisapperrAfterDie = false;
        }

        if (m_curTrans.tag != "Fx")
        {
            m_curTrans.tag = "Fx";
        }

        m_oldLayer = -1;
        // Friend-owned carriers move to the CardCreature layer and their colliders to Player; the
        // old layer is saved so DisableSelf can put it back.
        if (fightLogic != null && fightLogic is FriendPlayerCtrl)
        {
            m_oldLayer = gameObject.layer;
            NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("CardCreature"));
            Collider[] colliderArray = gameObject.GetComponentsInChildren<Collider>(true);
            for (int i = 0; colliderArray != null && i < colliderArray.Length; i++)
            {
                colliderArray[i].gameObject.layer = LayerMask.NameToLayer("Player");
            }
        }

        if (fightLogic is NpcAIController)
        {
            NGUITools.SetLayer(transform.gameObject, 8);
        }

        if (tweenArray != null)
        {
            for (int i = 0; i < tweenArray.Length; i++)
            {
                tweenArray[i].ResetToBeginning();
                tweenArray[i].Play(true);
            }
        }

        if (m_particleSystemArray != null)
        {
            for (int i = 0; i < m_particleSystemArray.Length; i++)
            {
                // Simulating to time zero with restart clears particles left from an earlier use
                // before playing again.
                m_particleSystemArray[i].Simulate(0.0f, true, true);
                m_particleSystemArray[i].Play();
            }
        }

        // Start time and lifetime are set together here; DisableWhenTimeEnd reads both.
        m_startTime = GameRoot.m_gameTime;
        m_fightLogicScript = fightLogic;
        m_destroyTime = destoryTime;
        m_buffCreature = buffCreature;

        if (m_fightLogicScript != null)
        {
            m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
            m_creaturePos = m_fightLogicScript.transform.localPosition;
        }

        // Buff ids from an earlier Init are cleared, then the new ids are appended to the list.
        m_buffList.Clear();
        if (null != buffIdList)
        {
            foreach (int iter in buffIdList)
            {
                m_buffList.Add(iter);
            }
        }

        m_skillId = skillid;
        m_isThroughResist = throughResist;

        if (m_animatorArray != null)
        {
            for (int i = 0; i < m_animatorArray.Length; i++)
            {
                if (m_animatorArray[i].enabled == false)
                {
                    m_animatorArray[i].enabled = true;
                }
            }
        }
        // Through-resist carriers snap their Effect child back to m_localPos.
        if (m_isThroughResist)
        {
            Transform objTrans = TortaDorUITools.GetTrans(m_curTrans, "Effect");
            if (objTrans != null && m_localPos != objTrans.localPosition)
            {
                objTrans.localPosition = m_localPos;
            }
        }

        m_isChargeSkillFx = isChargeSkillFx;
        m_damageRadius = damgeRadius;
    }

    /// <summary>
    /// 触发攻击 (无视buff)
    /// </summary>
    public void HandleAttack(GameObject hitOB)
    {
        // Unowned carriers never deal damage.
        if (m_fightLogicScript != null)
        {
            if (!CheckLegal(hitOB))
                return;
            if (null != m_fightLogicScript && m_fightLogicScript.transform != null)
            {
                m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
                m_creaturePos = m_fightLogicScript.transform.localPosition;
            }
            // Hide-after-hit applies only when DoSkillDamage returns true.
            if (m_fightLogicScript.DoSkillDamage(hitOB.GetComponent<Creature>(), hitOB, m_creatureRotation, m_creaturePos, null, m_skillId))
            {
                if (m_destoryAfterHit)
                {
                    Transform parTrans = m_curTrans;
                    // This climb stops only at an Fx tag, so it depends on the tag Init put on the
                    // carrier. It hides the Fx node without detaching it or restoring the layer,
                    // and keeps m_fightLogicScript.
                    while (parTrans.tag != "Fx")
                    {
                        parTrans = parTrans.parent;
                    }
                    if (null != m_fightLogicScript)
                    {
                        m_fightLogicScript.RemoveEndFx(this);
                    }

                    NGUITools.SetActive(parTrans.gameObject, false);
                }
            }
        }
    }

    protected bool CheckLegal(GameObject hitOB)
    {
        Creature creature = hitOB.GetComponent<Creature>();
        // Objects without a Creature, and dead creatures, are rejected.
        if (creature == null || creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return false;
        }
        // In real-time PVP, hits between players of the same group are rejected; if either player
        // has no PVP data, the hit stands.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() && m_creature != null)
        {
            CRTPVPPlayerData pvpData_1 = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
            CRTPVPPlayerData pvpData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
            if (pvpData_1 != null && pvpData != null && pvpData_1.m_group == pvpData.m_group)
            {
                return false;
            }
        }
        return true;
    }

    //特效是否显示
    public void SetActiveParticle(bool bRemoveFx = true)
    {
        // Hides through DisableSelf only once Init has set the carrier transform.
        if (null != m_curTrans)
        {
            DisableSelf(bRemoveFx);
        }
    }

    //蓄力技能释放
    private void HandleChargeSkillRelease(int id, object p2)
    {
        // A null payload hides any carrier with the released skill id. A string payload is handled
        // only when it is Enemy, and then only for carriers whose Fx node sits under a parent
        // tagged Enemy.
        if (p2 == null)//本地召唤使用
        {
            if (m_skillId == id)
            {
                DisableSelf();
                return;
            }
        }
        else
        {
            string type = (string)p2;
            if (type == "Enemy")
            {
                Transform parTrans = m_curTrans;
                if (parTrans == null)
                {
                    return;
                }
                while (parTrans.parent != null && parTrans.tag != "Fx")
                {
                    parTrans = parTrans.parent;
                }
                if (null != parTrans.parent)
                {
                    if (parTrans.parent.CompareTag(type))
                    {
                        if (m_skillId == id)
                        {
                            DisableSelf();
                            return;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// True when the buff list holds at least one id.
    /// </summary>
    private bool isHasBuff()
    {
        if (m_buffList != null)
        {
            if (m_buffList.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    //一起嗨的时候暂停buff
    protected void HandlePeerless(bool friendHelp = false)
    {
        // The flag is set before the buff check, so buff carriers still get their lifetime shifted
        // while they keep playing.
        m_isPeerlessTime = true;

        if (isHasBuff())
        {
            return;
        }
        if (m_fightLogicScript != null)
        {
            // Player-owned carriers pause only for the friend variant of the event, and never when
            // the owner is a FriendPlayerCtrl. Other owners pause for both variants, and unowned
            // carriers do not pause.
            if (m_fightLogicScript is PlayerController)
            {
                if (friendHelp)//friendPlayerCtrl 不要pause
                {
                    if ((m_fightLogicScript is FriendPlayerCtrl) == false)
                    {
                        HandlePause(true);
                    }
                }
            }
            else
            {
                HandlePause(true);
            }
        }
    }

    //一起嗨的时候恢复buff
    protected void HandlePeerlessEnd(bool friendHelp = false)
    {
        // Mirrors HandlePeerless; clearing the flag first lets HandlePause resume AI-owned
        // carriers.
        m_isPeerlessTime = false;

        if (isHasBuff())
        {
            return;
        }
        if (m_fightLogicScript != null)
        {
            if (m_fightLogicScript is PlayerController)
            {
                if (friendHelp)
                {
                    if ((m_fightLogicScript is FriendPlayerCtrl) == false)
                    {
                        HandlePause(false);
                    }
                }
            }
            else
            {
                HandlePause(false);
            }
        }
    }
}
