/*
 * Controls a summoned card creature. It follows the hero when no foes remain, otherwise hunts a
 * target and attacks it, and removes itself when its lifetime ends or the level ends. Init
 * registers event handlers, clears the cast target, stamps m_bornTime and places the creature
 * according to game mode. Each SetAIState pass runs the lifetime checks first, then picks follow,
 * stand-by, move or attack. HandleMoveToPos and HandleAttack act on the target chosen by
 * InitTarget and validated by CheckTargetLegal. HandleHitCollider and HandleMoveToPos share
 * m_isFindWayOwn: a wall hit turns the creature and suspends direct steering until a periodic
 * raycast finds no wall.
 */
using System.Collections.Generic;
using UnityEngine;
using static FightLogic;

public class CardAIController : AIController
{
    /// <summary>
    /// Target being chased or attacked; null until InitTarget finds one.
    /// </summary>
    protected GameObject m_castTarget;
    /// <summary>
    /// Range that separates moving from attacking; SetAIState sets it on each pass from the skill
    /// or the monster data.
    /// </summary>
    protected float m_castDistance = float.MaxValue;
    protected Creature m_castTargetCreature;
    /// <summary>
    /// Birth time used for the lifetime checks; Update pushes it forward during peerless time.
    /// </summary>
    protected float m_bornTime = 0.0f;
    /// <summary>
    /// Set by the door-search event and consumed in SetAIState.
    /// </summary>
    private bool m_needResetPos = false;
    private bool m_hasPlayInSceneFx = false;
    /// <summary>
    /// The target's CharacterController radius times its z scale, or 0 when it has none; passed to
    /// GetDistance.
    /// </summary>
    protected float m_castTargetScale;

    /// <summary>
    /// Sent with the card-detail UI event when this creature is destroyed.
    /// </summary>
    public int list_index = 0;

    public override GameObject GetCurTarget()
    {
        return m_castTarget;
    }

    public override void Init()
    {
        base.Init();
        EventSys es = GameRoot.GetGameSystem<EventSys>();
        // p1 is unboxed straight to bool, so it must carry one. When it is false, the creature
        // snaps back to its start position on the next SetAIState pass.
        es.AddHander(EEventType.AutoAttackSearchDoor, ((EEventType eventId, object p1, object p2) =>
        {
            bool show = (bool)p1;
            if (!show)
            {
                m_needResetPos = true;
            }
        }));

        // Destroys this card when a creature on the same side (both self or both neutral) calls a
        // card. A self card is spared when p1 holds a card ID whose enabled card uses this card's
        // monster ID. Enemy-team cards are never removed here.
        es.AddHander(EEventType.UI_Msg_CallCard, ((EEventType eventID, object p1, object p2) =>
        {
            Creature creature = (Creature)p2;

            if (creature.m_fightLogic.m_PVPTeamID == PVPTeam.self && m_PVPTeamID == PVPTeam.self
            || creature.m_fightLogic.m_PVPTeamID == PVPTeam.neutral && m_PVPTeamID == PVPTeam.neutral)
            {
                if ((m_PVPTeamID == PVPTeam.self) && p1 != null && (CCardSys.Instance.GetEnableCardByID((int)p1).m_monsterID == m_monsterData.m_ID))
                {
                    return;
                }

                DestroyCardCreature();
            }
        }));

        m_castTarget = null;
        m_castTargetCreature = null;
        m_castDistance = float.MaxValue;

        // Lifetime counting starts at this moment.
        m_bornTime = GameRoot.m_gameTime;
        m_hasPlayInSceneFx = false;
        m_castTargetScale = 0;

        // Runs before InitStartPos below, which copies m_targetTrans's position.
        UpdateGetHeroGB();
        // In real-time PVP, every card except RTPVPCardAIController snaps to the start position
        // and joins the player camp. Outside it, PlayerMonsterCardAIController keeps the position
        // its spawner gave it, other non-PVP cards snap, and PVPCardAIController snaps only when
        // the current state is not PVPState.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (!(this is RTPVPCardAIController))
            {
                InitStartPos();
                m_mineCampType = EnumCampType.ECT_Player;
            }
        }
        else
        {
            if (this is PlayerMonsterCardAIController)
            {
                // nothing ..
            }
            else if (!(this is PVPCardAIController))
            {
                // !! 卡牌在普通副本中的初始化位置
                InitStartPos();
                m_mineCampType = EnumCampType.ECT_Player;
            }
            else if (GameRoot.Instance.GetCurStateType() != EGameStateType.PVPState)
            {
                InitStartPos();
                m_mineCampType = EnumCampType.ECT_Player;
            }
        }
    }

    /// <summary>
    /// Posts the card-detail update with list_index and team, hides the call head icon, plays the
    /// same effect as InitStartPos and clears buffs before destroying. Unity's Destroy takes effect
    /// after the current frame, so the rest of the caller's frame still runs with this object.
    /// </summary>
    protected void DestroyCardCreature()
    {
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePVPPlayWindowCardDetail, list_index, m_PVPTeamID);

        m_eventSystem.AddEventNow(EEventType.UI_Msg_HideAddCardCallHeadIconInFight);

        m_creature.AddFx("fx_fujiangchuxian", 1.0f, m_currentTrans, Vector3.zero);
        m_creature.ClearCurrentBuff();
        Destroy(this.gameObject);
        GameRoot.RemoveHandle(this);
    }

    /// <summary>
    /// Teleports onto m_targetTrans and sets the creature idle. The effect plays only once, because
    /// m_hasPlayInSceneFx is reset only in Init.
    /// </summary>
    protected void InitStartPos()
    {
        m_currentTrans.position = m_targetTrans.position;

        if (!m_hasPlayInSceneFx)
        {
            m_creature.AddFx("fx_fujiangchuxian", 1.0f, m_currentTrans, Vector3.zero);
            m_hasPlayInSceneFx = true;
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    void Update()
    {
        base.Update();
        // Checked every frame, so cards are removed on the same frame the player dies or the level
        // completes.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            DestroyCardCreature();
        }

        // Peerless time does not count toward lifetime: 3 seconds of it move m_bornTime, and so
        // the expiry, 3 seconds later.
        if (m_creature.m_isPeerlessTime)
        {
            m_bornTime += Time.deltaTime;
        }

        // Feeds the wall recheck timer used in HandleMoveToPos.
        m_checkInterval += Time.deltaTime;
    }

    protected override void SetAIState(float distance)
    {
        base.SetAIState(distance);
        CDebug.Log("抢夺++++++  TODO 修改 卡牌的生存时间");
        // Lifetime depends on game type. Snatch uses EC_CardCreatureLifeTime and YunBiao uses the
        // value for key 50010. Other types use EC_CardCreatureLifeTime outside PVP and key 50010
        // in PVP. The summon cooldown in CallCardPlayerMonsterAiController uses the same key 50010
        // as its base.
        if (GameState.GetGameType() == GameType.TYPE_Snatch)
        {
            if (GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime))
            {
                DestroyCardCreature();
                return;
            }
        }
        else if (GameState.GetGameType() == GameType.TYPE_YunBiao)
        {
            if (GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(50010))
            {
                DestroyCardCreature();
            }
        }
        else
        {
            // && binds tighter than ||, so this reads: (age past the normal life and not PVP) or
            // (age past the 50010 value and PVP).
            if (GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime) && !m_isPVP || GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(50010) && m_isPVP)
            {
                PVPState pvpState = GameRoot.Instance.GetState(EGameStateType.PVPState) as PVPState;
                // A card that is not on the self team sets the enemy summon availability flag on
                // the PVP state before it is removed.
                if (m_PVPTeamID != PVPTeam.self)
                {
                    pvpState.m_isEnemySummonCardAvailable = true;
                }

                DestroyCardCreature();
                return;
            }
        }

        // Applied after the lifetime checks, so an expiring card is destroyed without being moved
        // first.
        if (m_needResetPos)
        {
            InitStartPos();
            m_needResetPos = false;
        }

        // While a stop time remains, the current AI state stays as it is.
        if (m_stopLeftTime > 0)
        {
            return;
        }

        if (m_currentSkill == null)
        {
            GetCurrentSkill();
        }

        if (m_currentSkill == null)
        {
            return;
        }

        // Target type 1 uses the skill's own range; every other type uses the monster's initial
        // attack range.
        if (m_currentSkill.m_targetType == 1)
        {
            m_castDistance = m_currentSkill.m_skillDistance;
        }
        else
        {
            // When no monsters, getBeautyGirlBroken entries or player monsters remain, or during
            // monster stand-by, a non-PVP card only follows or waits. PVP cards fall through and
            // keep hunting.
            if ((GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameTargetManager.CreateInstance().getBeautyGirlBroken().Count <= 0 && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) <= 0)
                || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)
            {
                if (!m_isPVP)
                {
                    // Uses two thresholds. With a follow distance of 5, a waiting card starts
                    // following beyond 5, and a following card stops only once it is within 5
                    // times SAFE_DISTANCE.
                    if (m_currentAiState == AI_State.AS_FollowHero)
                    {
                        if (distance <= ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis) * SAFE_DISTANCE)
                        {
                            ChangeAIState(AI_State.AS_StandBy);
                        }
                    }
                    else
                    {
                        if (distance > ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis))
                        {
                            ChangeAIState(AI_State.AS_FollowHero);
                        }
                        else
                        {
                            ChangeAIState(AI_State.AS_StandBy);
                        }
                    }

                    return;
                }
            }

            m_castDistance = m_monsterData.m_initAttackDistance;
        }

        // A missing, dead or zero-HP target sends the card into moving, where HandleMoveToPos
        // picks a new one.
        if (!CheckTargetLegal())
        {
            ChangeAIState(AI_State.AS_MoveToPosition);
            return;
        }

        // The distance includes the target's radius through m_castTargetScale. Beyond
        // m_castDistance the card closes in; otherwise it attacks.
        if (GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) > m_castDistance)
        {
            ChangeAIState(AI_State.AS_MoveToPosition);
            return;
        }

        if (GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) <= m_castDistance)
        {
            ChangeAIState(AI_State.AS_AttackHero);
            return;
        }
    }

    protected override void HandleFollowing()
    {
        base.HandleFollowing();

        // Faces the hero directly unless a wall hit has handed the heading to own pathing.
        if (!m_isFindWayOwn)
        {
            SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();

        // In Expedition, the card removes itself once the expedition system reports the end.
        if (GameState.GetGameType() == GameType.TYPE_Expedition)
        {
            if (ExpeditionSys.Instance.CheckIsEnd())
            {
                DestroyCardCreature();
                return;
            }
        }

        // In these three modes, the Creature component is re-read from the current target every
        // frame before CheckTargetLegal runs.
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen || GameState.GetGameType() == GameType.TYPE_Snatch || GameState.GetGameType() == GameType.TYPE_YunBiao)
        {
            if (m_castTarget != null)
            {
                m_castTargetCreature = m_castTarget.GetComponent<Creature>();
            }
        }

        if (!CheckTargetLegal())
        {
            InitTarget();
        }

        // With no target, this branch sets neither steering nor speed.
        if (!m_isFindWayOwn)
        {
            if (m_castTarget != null)
            {
                SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
            }
        }
        else
        {
            // Every CHECK_TIME_LIMIT seconds, a 3-unit ray cast from 1 unit above the position
            // looks for a non-trigger ColliderBox. If none is hit, own pathing ends and direct
            // steering resumes on the next frame.
            if (m_checkInterval > CHECK_TIME_LIMIT)
            {
                m_checkInterval = 0;
                bool haveWall = false;

                Vector3 moveDir;
                if (m_castTarget != null)
                {

                    moveDir = (m_currentTrans.position - m_castTarget.transform.position).normalized;
                }
                else
                {

                    moveDir = (m_currentTrans.position - m_targetGB.transform.position).normalized;
                }

                RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1f, 0), moveDir, 3);
                for (int i = 0; hits != null && i < hits.Length; i++)
                {
                    RaycastHit rih = hits[i];
                    if (rih.transform.tag.Equals("ColliderBox") && !rih.transform.GetComponent<Collider>().isTrigger)
                    {
                        haveWall = true;
                        Transform hitTrans = rih.transform;
                        break;
                    }
                }

                if (!haveWall)
                {
                    m_isFindWayOwn = false;
                }
            }
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
            m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
        }
    }

    /// <summary>
    /// Each check runs only after the one before it passed, so no null is dereferenced. Any failure
    /// means a new target is needed.
    /// </summary>
    protected bool CheckTargetLegal()
    {
        bool result = true;

        if (m_castTarget == null)
        {
            result = false;
        }
        else if (m_castTargetCreature == null)
        {
            result = false;
        }
        else if (m_castTargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            result = false;
        }
        else if (m_castTargetCreature.m_creatureData.m_currentHP <= 0)
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Target type 1 locks onto m_targetGB; other types search with GetNearestGB. If no target is
    /// found, m_castTargetScale keeps its previous value.
    /// </summary>
    protected virtual void InitTarget()
    {
        if (m_currentSkill.m_targetType == 1)
        {
            m_castTarget = m_targetGB;
            m_castTargetCreature = m_targetGB.GetComponent<Creature>();
        }
        else
        {
            m_castTarget = GetNearestGB();
            if (m_castTarget != null)
            {
                m_castTargetCreature = m_castTarget.GetComponent<Creature>();
            }
        }

        if (m_castTarget != null)
        {
            CharacterController cc = m_castTarget.GetComponent<CharacterController>();
            if (cc != null)
            {
                m_castTargetScale = cc.radius * m_castTarget.transform.localScale.z;
            }
            else
            {
                m_castTargetScale = 0;
            }
        }
    }

    /// <summary>
    /// Distances are measured from m_targetTrans, not from this card. Only objects with one of five
    /// creature components count, and invincible ones are skipped. A CMonster is also skipped when
    /// dead, disappearing or at zero HP. A boss-quality CMonster within 10 units ends the search at
    /// once, so for a list of a normal monster at 3 units followed by a boss at 8, the boss is
    /// chosen.
    /// </summary>
    private GameObject GetNearestGB()
    {
        float distance = float.MaxValue;
        GameObject targetGO = null;
        List<GameObject> monsterList = CAutoFocusTarget.m_monsterTarget.GetTargetList();

        for (int i = 0; i < monsterList.Count; i++)
        {
            if (TortaDorTools.GetComponent<CMonster>(monsterList[i]) == null
                 && TortaDorTools.GetComponent<CPlayerMonster>(monsterList[i]) == null
                 && TortaDorTools.GetComponent<CBeautyGrilBroken>(monsterList[i]) == null
                 && TortaDorTools.GetComponent<ShanZhaiDoorCreature>(monsterList[i]) == null
                 && TortaDorTools.GetComponent<NoBoneCreatureBroken>(monsterList[i]) == null)
            {
                continue;
            }

            if (TortaDorTools.GetComponent<Creature>(monsterList[i]).GetInvincilbe())
            {
                continue;
            }

            CMonster co = monsterList[i].GetComponent<CMonster>();
            if (co != null)
            {
                if (co.m_monsterData.m_currentHP <= 0 || co.CreatureState == Creature.CreatureGameState.CGS_Death
                    || co.CreatureState == Creature.CreatureGameState.CGS_Dispapper)
                {
                    continue;
                }

                if (co.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                {
                    Vector3 attackTargetPOS = m_targetTrans.position - monsterList[i].transform.position;
                    if (attackTargetPOS.magnitude < 10f)
                    {
                        targetGO = monsterList[i];
                        break;
                    }
                }
            }

            float tmpDistance = (m_targetTrans.position - monsterList[i].transform.position).magnitude;
            if (tmpDistance < distance)
            {
                targetGO = monsterList[i];
                distance = tmpDistance;
            }
        }

        return targetGO;
    }

    /// <summary>
    /// Until CanGoToNext allows the next action, the card only turns smoothly toward the target.
    /// After that it snaps to face the target, plays the attack and runs the base attack handling.
    /// </summary>
    protected override void HandleAttack()
    {
        if (m_currentTrans == null || m_castTarget == null || m_creature == null)
        {
            return;
        }

        if (!CanGoToNext())
        {
            if (m_castTarget != null)
            {
                SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);
                m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation,
                    m_creature.m_quaternion,
                    25f * Time.deltaTime);
            }
            return;
        }

        SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);

        m_currentTrans.rotation =
            m_creature.m_quaternion;

        PlayAttack();

        base.HandleAttack();
    }

    /// <summary>
    /// Plays the skill animation, enters the fight state and queues attack info at index 0; does
    /// nothing without a current skill.
    /// </summary>
    protected override void PlayAttack()
    {
        if (m_currentSkill == null)
        {
            return;
        }

        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        AddAttackInfoList(0);
    }

    /// <summary>
    /// On hitting a ColliderBox, the facing is rebuilt from the GetRationToMove rotation (15)
    /// applied to the current forward vector. A near-zero difference is skipped because
    /// LookRotation of a zero vector is undefined. Setting m_isFindWayOwn stops direct steering in
    /// HandleMoveToPos and HandleFollowing until the wall recheck clears it.
    /// </summary>
    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider(hitTrans);

        if (hitTrans != null)
        {
            if (hitTrans.tag.Equals("ColliderBox"))
            {
                //撞到碰撞盒子

                Vector3 oldDir = m_currentTrans.TransformDirection(Vector3.forward);
                Quaternion rot;
                if (m_castTarget != null)
                {
                    rot = GetRationToMove(m_castTarget.transform, 15);
                }
                else
                {
                    rot = GetRationToMove(m_targetGB.transform, 15);
                }

                if ((rot * oldDir - oldDir).sqrMagnitude > 0.00001f)
                {
                    m_creature.m_quaternion =
                        Quaternion.LookRotation(rot * oldDir - oldDir);
                }

                m_currentTrans.rotation = m_creature.m_quaternion;

                m_isFindWayOwn = true;
                return;
            }
        }
    }

    /// <summary>
    /// Seconds since birth, not counting peerless time.
    /// </summary>
    public float GetLifeTime()
    {
        return GameRoot.m_gameTime - m_bornTime;
    }
}
