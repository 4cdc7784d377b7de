/*
 * Runs one monster on top of the shared Creature base, from spawn through summon lifetime,
 * stagger, rage and death. Init resets all per-spawn state, scales stats under power suppression,
 * registers the monster for auto-targeting and plays a spawn effect. Start hooks handlers for
 * boss-count, world-boss defence and hide-summon messages. Each frame Update does nothing while
 * the level is paused or the spawn invincibility lasts, then ticks summon expiry, collapse and
 * rage before the base update. Hits drain the PA body value, which triggers a collapse at zero,
 * refills during the collapse and otherwise recovers slowly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMonster : Creature
{
    /// <summary>
    /// The same object as m_creatureData, assigned in Init; it is null until Init runs, which
    /// UpdateCollapse checks for.
    /// </summary>
    public MonsterData m_monsterData;
    /// <summary>
    /// Set to positive infinity for summons of callEnemyType 1; nothing in this class counts it
    /// down.
    /// </summary>
    float m_iscallEnemyInvincibleLeftTime;
    /// <summary>
    /// Handle to the rage effect; Init clears it and UpdateCheckRage sets it when rage level 1
    /// starts.
    /// </summary>
    AttackItemCtrl m_rageFX;
    /// <summary>
    /// Cached from the first SkinnedMeshRenderer found and kept across later Init calls, so the
    /// lookup happens once per object.
    /// </summary>
    Material m_mat;
    GameState m_gamestate;


    /// <summary>
    /// Stage snapshot plus the batch and pass given to Init; a seal tombstone uses them to reset
    /// the stage on its first hit.
    /// </summary>
    CBaseGameType.state m_state;
    int m_pass;
    int m_batch;

    /// <summary>
    /// Game time of the last PA body hit; recovery waits EC_PABodyValueRecoveryTime seconds after
    /// it.
    /// </summary>
    float m_lastPABodyValueHurtTime;

    /// <summary>
    /// True while this monster is a skill summon; cleared when its lifetime ends or it is hidden.
    /// </summary>
    bool m_isCallEnemy;
    Creature m_parentCreature;
    
    /// <summary>
    /// Summon lifetime in seconds; Init turns a passed 0 into positive infinity, so such a summon
    /// never expires.
    /// </summary>
    float m_callEnemyDuration;
    float m_callEnemyStartTime;
    AttackItemCtrl m_lastAttackItemCtrl;

    /// <summary>
    /// Overwritten in Init from EC_MonsterinvincibleTime, so 0.5 applies only if Init never ran.
    /// </summary>
    float m_invincibleLeftTime = 0.5f;

    /// <summary>
    /// Written to the material's _RageColor at rage level 1; Init resets the tint to white.
    /// </summary>
    Color SMALL_RAGE_COLOR = new Color(1.0f, 0f, 0.6f, 1.0f);
    /// <summary>
    /// Written to _RageColor at rage level 2, which only bosses reach.
    /// </summary>
    Color BIG_RAGE_COLOR = new Color(1.0f, 0f, 0.14509805f, 1.0f);
    /// <summary>
    /// Only the first hurt of a seal tombstone resets the stage; later hits skip that block.
    /// </summary>
    bool m_isFristHurt = true;

    //崩溃
    AttackItemCtrl m_collapseFX = null;
    /// <summary>
    /// Seconds left in the current collapse, counted down in UpdateCollapse.
    /// </summary>
    float m_leftCollapseTime;
    /// <summary>
    /// Length of the latest collapse; both the refill rate and the next collapse length derive from
    /// it.
    /// </summary>
    float m_lastCollapseDuration;
    /// <summary>
    /// Starts at float.MinValue so the first collapse always sees a gap far above 30 seconds and
    /// gets the full 10 seconds.
    /// </summary>
    float m_lastCollapseTime = float.MinValue;

    void Start()
    {
        // Base setup runs first so m_eventSystem and the other base fields exist before handlers
        // are added.
        base.Start();
        if (m_eventSystem!=null)
        {
            // Reads the flag set by Init, so this handler is added only if Init ran before Start.
            if (m_isCallEnemy==true)
            {
                m_eventSystem.AddHander(EEventType.UI_Msg_BossNum, delegate(EEventType evenId, object p1, object p2)
                {
                    // The payload is unboxed as int; any other payload type throws
                    // InvalidCastException.
                    HandleStopMonsterDurtionTime((int)p1);
                });
            }
        }

        // This uses m_eventSystem without the null check above, so m_eventSystem must be set whenever Start runs.
        m_eventSystem.AddHander(EEventType.WorldBossDefStateChange, delegate(EEventType eventId, object p1, object p2)
        {
            HandleWorldBossDefChange();
        });

        // Registered on the global EventSys by every monster; HideOldEnemy compares identity so
        // only the named creature reacts.
        EventSys.Instance.AddHander(EEventType.HideCallEnemy, delegate(EEventType eventId, object p1, object p2)
        {
            HideOldEnemy((Creature)p1);
        });
    }

    public bool IsSkillCallEnemy()
    {
        return m_isCallEnemy;
    }

    /// <summary>
    /// Prepares a spawned or reused monster; every field that rage, collapse, summon or
    /// invincibility logic reads is reset here, so adding such state means resetting it here too.
    /// </summary>
    public void Init(MonsterData monsterData, int pass = 0, int batch = 0, bool callEnemy = false, float durationTime = 0.0f,int callEnemyType = -1)
    {
            // Stats change in place on the passed data: HP is multiplied and max HP set to match,
            // e.g. 1000 HP with ratio 1.5 gives 1500 current and 1500 max.
            if(GameRoot.GetGameSystem<CFightInfoSys>().getPowerSupressByFightType()){
                monsterData.m_currentHP=(long)(monsterData.m_currentHP*GameRoot.GetGameSystem<CFightInfoSys>().getPowerAddRatio());
                monsterData.m_maxHP.m_totalValue=monsterData.m_currentHP;
                monsterData.m_physicalAttack.m_totalValue*=GameRoot.GetGameSystem<CFightInfoSys>().getPowerAttAddRation();
            }
        m_creatureData = monsterData;
        m_monsterData = monsterData;
        // Elite range is quality 3 up to but not including BOSS_MIN_QUALITY; these post an HP
        // update at spawn.
        if (m_monsterData.m_quality >= 3 && monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        }
        // Bosses in guild attack-city are left out of auto-focus; every other monster is added.
        if (GameState.GetGameType() != GameType.TYPE_GuildAttackCity || monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
        {
            CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);
        }
        CreatureState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle();
        }
        if (m_fightLogic != null)
        {
            m_fightLogic.Init();
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = this.transform;
        }
        TurnOffHighLight();
        ClearAttackedInfo();
        // Spawn invincibility; CheckInvincible counts m_invincibleLeftTime down each unpaused
        // frame and clears the flag at zero.
        m_isInvincible = true;
        m_invincibleLeftTime = ConstantsData.GetValue(EnumConstants.EC_MonsterinvincibleTime);
        m_isQTEState = false;
        // Rage timing measures from this birth time.
        m_bornTime = GameRoot.m_gameTime;
        m_rageType = 0;
        m_lastCheckTime = 0;
        m_rageFX = null;
        m_speedBonus = 1.0f;
        m_bloodReturnCoef = 1.0f;
        m_bloodReduceCoef = 1.0f;
        m_attBuffCoef = 1.0f;
        m_defBuffCoef = 1.0f;

        m_lastPABodyValueHurtTime = 0.0f;

        m_lastAttackItemCtrl = null;

        if (m_mat == null)
        {
            SkinnedMeshRenderer smr = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (smr != null)
            {
                m_mat = smr.renderer.material;
            }
        }

        if (m_mat != null)
        {
            // White removes any rage tint left from an earlier life of this object.
            m_mat.SetColor("_RageColor", new Color(1.0f, 1.0f, 1.0f, 1.0f));
        }
        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        m_state = m_gamestate.getCurrentState();
        m_pass = pass;
        m_batch = batch;

        m_isCallEnemy = callEnemy;
        m_isCallEnemyInvincible = false;

        m_callEnemyDuration = durationTime;
        // Zero means unlimited; infinity makes the expiry test in UpdateCallEnemyDurationTime
        // never pass.
        if (m_callEnemyDuration == 0.0f)
        {
            m_callEnemyDuration = float.PositiveInfinity;
        }

        if (m_isCallEnemy == true)
        {
            // Start time is recorded only for a finite lifetime, the only case where it is read to
            // any effect.
            if (durationTime != 0.0f)
            {
                m_callEnemyStartTime = GameRoot.m_gameTime;
            }
            // Type 1 summons start invincible until HandleStopMonsterDurtionTime clears the flag.
            if (callEnemyType == 1)
            {
                m_isCallEnemyInvincible = true;
                m_iscallEnemyInvincibleLeftTime = float.PositiveInfinity;
            }
        }
        if (m_isCallEnemy == false)
        {
            // aiType 6 gets its own spawn effect and, outside PVE team play, enters the InScene
            // state instead of Idle.
            if(monsterData.m_aiType == 6)
            {
                AddFx("fx_chuchang_yan",5,m_currentTrans,Vector3.zero,false);
                
                if (!PveTeamSys.Instance.CheckISPveTeam())
                {
                    CreatureState = CreatureGameState.CGS_InScene;
                }
                
            }
            else
            {
                // Regular monsters get no spawn effect inside a cut scene.
                if(GameState.GetGameType() != GameType.TYPE_CutScene)
                {
                    AddFx("fx_chushen_01", 5, m_currentTrans, Vector3.zero, false);
                }
            }
            
        }
        else
        {
            AddFx("fx_fujiangchuxian", 1, m_currentTrans, Vector3.zero,false);
        }

        // Birth buffs are applied and then the list is cleared, so a second Init with the same
        // data adds none.
        List<int> buffId = monsterData.m_birthBuffId;
        if (buffId != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(buffId, this, BuffCauseType.None);
            buffId.Clear();
        }
    }

    void OnDestroy()
    {
        base.OnDestroy();
        
    }

    /// <summary>
    /// Makes the matching summon permanent: for a finite lifetime the duration becomes infinite and
    /// its invincibility ends; an already unlimited summon is left as is.
    /// </summary>
    void HandleStopMonsterDurtionTime(int id)
    {
        if(m_monsterData.m_ID == id && m_isCallEnemy == true)
        {
            if (m_callEnemyDuration != float.PositiveInfinity)
            {
                m_callEnemyDuration = float.PositiveInfinity;
                m_isCallEnemyInvincible = false;
            }
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While paused nothing advances, including base.Update.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        // During spawn invincibility the base update is skipped too; CheckInvincible drains queued
        // hits meanwhile.
        if (CheckInvincible() == true)
        {
            return;
        }
        // Summon expiry runs before collapse and rage so an expired summon is already cleared of
        // attacks this frame.
        UpdateCallEnemyDurationTime();
        UpdateCollapse();
        UpdateCheckRage();
        base.Update();
    }



    /// <summary>
    /// Expires a summon once elapsed time passes the lifetime, e.g. start 12 and duration 8 expire
    /// at any time after 20; attacks are cleared and the object disappears one second later.
    /// </summary>
    private void UpdateCallEnemyDurationTime()
    {
            if (m_isCallEnemy == true)
            {
                if (GameRoot.m_gameTime - m_callEnemyStartTime > m_callEnemyDuration)
                {
                    m_isCallEnemy = false;
                    m_creatureGameState = CreatureGameState.CGS_Idle;
                    ClearAttackedInfo();
                    m_fightLogic.ClearAttack(false);

                    StartCoroutine(WaitForDisppearState());
                    

                }
            }
    }

     /// <summary>
     /// Same teardown as expiry, but triggered by HideCallEnemy for this exact creature.
     /// </summary>
     void HideOldEnemy(Creature targetCreature)
    {
        if(this == targetCreature)
        {
            if (m_isCallEnemy == true)
            {
              m_isCallEnemy = false;
              m_creatureGameState = CreatureGameState.CGS_Idle;
              ClearAttackedInfo();
              m_fightLogic.ClearAttack(false);
              // Unity cannot start a coroutine on an inactive object, so the delayed disappearance
              // is skipped then.
              if (this.gameObject.activeInHierarchy)
              {
                  StartCoroutine(WaitForDisppearState());
              }
              

            }
        }
    }

     /// <summary>
     /// After a one second delay, removes the monster from the focus and target lists (and the boss
     /// list for bosses), reports MonsterCallDeath, resets its local position and deactivates it
     /// rather than destroying it.
     /// </summary>
     IEnumerator WaitForDisppearState()
     {
         yield return new WaitForSeconds(1.0f);
         CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
         GameTargetManager.CreateInstance().erase(key);
         if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
         {
             GameTargetManager.CreateInstance().RemoveBoss(this);
             Debug.Log("remove boss");
         }
         m_eventSystem.AddEventNow(EEventType.MonsterCallDeath, m_monsterData.m_ID);

         m_isCallEnemy = false;
         this.gameObject.transform.localPosition = Vector3.zero;
         this.gameObject.SetActive(false);
     }

    /// <summary>
    /// Posts HP UI events before the base hurt logic: quality up to and including BOSS_MIN_QUALITY
    /// sends the creature HP update; higher quality in guild war attack-city sends the boss HP
    /// update.
    /// </summary>
    protected override void UpdateHurt()
    {
        if (m_monsterData.m_quality <= Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        }
		else if(GameState.GetGameType () == GameType.TYPE_GuildWarAttackCity)
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBossHP);
		}

        base.UpdateHurt();

        // A seal tombstone's first hit restarts the stored batch and pass, turns QTE on only when
        // no boss exists, and locks the other tombstones until this one dies.
        if(this.GetComponent<AIController>() is SealTombStoneAIController)
        {
            if (m_isFristHurt)
            {
                m_isFristHurt = false;
                if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                {
                    m_gamestate.setCurrentState(m_batch, m_pass);
                    m_gamestate.m_currentGame.initByBatchPass(m_batch, m_pass);
                    List<Creature> m_boss = GameTargetManager.CreateInstance().GetBoss();
                    if (m_boss.Count == 0)
                    {
                        CQTESys.Instance.SetQTEState(true);
                    }
                    else
                    {
                        CQTESys.Instance.SetQTEState(false);
                    }
                    
                    // Stays false until this tombstone's death sets it back to true in
                    // HandleDieAnimEnd.
                    CBaseGameType.m_isCanAttackNextTombStone = false;
                    // Removal happens before the loop, so this tombstone itself is not made
                    // invincible.
                    CBaseGameType.m_sealTombStoneList.Remove(this);

                    foreach(CMonster cm in CBaseGameType.m_sealTombStoneList)
                    {
                        cm.m_isTombInvincible = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks a death presentation by quality and AI type, then sets the death animation state,
    /// sends cut-scene and summon death events and runs the base handler.
    /// </summary>
    protected override void HandleDieAnimEnd()
    {
        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            // Type 4, aiType 13 and wood-target bosses explode and vanish after 0.3 seconds; other
            // bosses sink 2 units over 4 seconds and then deactivate.
            if(((MonsterData)m_creatureData).m_type == 4 || ((MonsterData)m_creatureData).m_aiType == 13 || m_fightLogic is WoodTargetAIController)
            {
                AddFx("fx_toushiche_baozha", 1.5f, m_currentTrans, Vector3.zero, false);
                StartCoroutine("WaitfoStonThrow");
            }
            else
            {
                TweenPosition tp = TweenPosition.Begin(this.gameObject, 4.0f, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y-2.0f, m_currentTrans.position.z));
                tp.SetOnFinished(delegate()
                {
                    tp.enabled = false;
                    this.gameObject.SetActive(false);
                });
            }

        }
        else
        {
            // Stone throwers explode, flicker the cut scene and open door 4.
            if (this.GetComponent<AIController>() is StoneThrowerAIController)
            {
                AddFx("fx_toushiche_baozha", 1.5f, m_currentTrans, Vector3.zero, false);

                m_eventSystem.AddEventNow(EEventType.CutSceneFlicker);
                StartCoroutine("WaitfoStonThrow");
                m_eventSystem.AddEventNow(EEventType.CutSceneTriggerDoor, 4);
            }
			else if (this.GetComponent<AIController> () is SealTombStoneAIController)
			{
                AddFx("fx_shitou_baozha", 1.5f, m_currentTrans, Vector3.zero, false);

                // Lets the next tombstone be attacked and removes invincibility from all remaining
                // ones below.
                CBaseGameType.m_isCanAttackNextTombStone = true;

                StartCoroutine("WaitfoStonThrow");

				GameObject m_BeautyGil = GameObject.Find("BeautyGirl");

				if(m_BeautyGil != null)
				{
					// The chain child is chosen by remaining count plus one, e.g. with 2
					// tombstones left it hides "suolian_fengying_03".
					TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_BeautyGil.transform,"suolian_fengying_0" + (CBaseGameType.m_sealTombStoneList.Count+1)),false);
				}
                foreach(CMonster cm in CBaseGameType.m_sealTombStoneList)
                {
                    cm.m_isTombInvincible = false;
                }

                // When the last tombstone falls, every other focus target is credited as a kill,
                // with a drop check only where addKillMonsterID returns true, and the level is
                // completed at once.
                if (CBaseGameType.m_sealTombStoneList.Count <= 0 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                {
                    foreach (GameObject target in CAutoFocusTarget.m_monsterTarget.GetTargetList())
                    {
                        MonsterData targetData = target.GetComponent<Creature>().m_creatureData as MonsterData;
                        if (this != null && !IsSkillCallEnemy() && target != this.gameObject
                            && GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID(targetData.m_ID, type == PointType.PT_HideMonster))
                        {
                            GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(targetData.m_ID, targetData.m_level, m_currentTrans.position);
                        }
                    }
                    // Clearing after the loop keeps the list unchanged while it is enumerated.
                    CAutoFocusTarget.m_monsterTarget.Clear();
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
			}
			else
			{
                
                // Any other monster plays the generic death effect and deactivates at once; gold
                // and exp activities also refresh the kill counter.
                AddFx("hit_death", 1.5f, m_currentTrans, Vector3.zero, false);
                this.gameObject.SetActive(false);
				if(GameState.GetGameType() == GameType.TYPE_ActivityGold || GameState.GetGameType() == GameType.TYPE_ActivityExp)
				{
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowKillMonsterNum);
				}
			}
        }

        
        
        m_animMgr.AnimState = CreatureGameState.CGS_Death;
        // aiType 8 monsters do not report cut-scene deaths.
        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_monsterData.m_aiType != 8)
        {
            m_eventSystem.AddEventNow(EEventType.CutSceneTargetDeath, m_cutSceneBatch, this.gameObject);
        }

        if (m_rageFX != null)
        {
            m_rageFX.SetActiveParticle(true);
        }


        // Summons announce their death so their summoner side can react.
        if (m_isCallEnemy == true)
        {
            m_eventSystem.AddEventNow(EEventType.MonsterCallDeath, m_monsterData.m_ID);
        }

        base.HandleDieAnimEnd();
    }

    /// <summary>
    /// The 0.3 second delay lets the explosion effect start before the object is hidden.
    /// </summary>
    IEnumerator WaitfoStonThrow()
    {
        yield return new WaitForSeconds(0.3f);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Public entry that runs the same PA damage path as a hit.
    /// </summary>
    public void SetCurrentPABodyValue(float value)
    {
        UpdateHurtPABodyValue(value);
    }

    /// <summary>
    /// Subtracts PA damage and starts a collapse at or below zero, e.g. 20 left and a 30 hit gives
    /// -10 and a collapse; cut scene, PVE team, expedition and team dungeon modes, monsters without
    /// PA, dead monsters and ones already collapsed are ignored.
    /// </summary>
    protected override void UpdateHurtPABodyValue(float value)
    {
        if (GameState.GetGameType () == GameType.TYPE_CutScene || GameState.GetGameType () == GameType.TYPE_PveTeam) 
		{
			return;
		}
        if (m_monsterData.m_maxPABodyValue <= 0.0f) return;

        if (m_creatureData.m_currentHP <= 0 || m_creatureGameState == CreatureGameState.CGS_Death)
        {
            return;
        }
        if (m_creatureGameState == CreatureGameState.CGS_Collapse)
        {
            return;
        }
		if (GameState.GetGameType () == GameType.TYPE_Expedition || GameState.GetGameType () == GameType.TYPE_TeamFuBen) 
		{
			return;
		}

        m_monsterData.m_currentPABodyValue -= value;
        m_lastPABodyValueHurtTime = GameRoot.m_gameTime;
        if(m_monsterData.m_currentPABodyValue <= 0.0f)
        {
            SetCollapse();
        }
        base.UpdateHurtPABodyValue(value);
    }

    /// <summary>
    /// Super armor blocks collapse; otherwise the length is 10 seconds, or 60% of the last one
    /// within 30 seconds of it, so quick repeats go 10, 6, 3.6 seconds.
    /// </summary>
    void SetCollapse()
    {
        if (m_fightLogic.m_isNormalSuperArmor == true) return;

        if (GameRoot.m_gameTime - m_lastCollapseTime < 30)
        {
            m_leftCollapseTime = m_lastCollapseDuration * 0.6f;
        }
        else
        {
            m_leftCollapseTime = 10;
        }
        m_lastCollapseDuration = m_leftCollapseTime;
        m_lastCollapseTime = GameRoot.m_gameTime;

        m_creatureGameState = CreatureGameState.CGS_Collapse;
        m_fightLogic.ClearAttack(false);

        // The stun effect sits 0.2 below the CharacterController height and lasts the collapse;
        // the object needs a CharacterController here.
        float dis = m_currentTrans.GetComponent<CharacterController>().height - 0.2f;

        m_collapseFX = AddFx("boss_xuanyun", m_leftCollapseTime, m_currentTrans, new Vector3(0, dis, 0), true);

        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().setBossIsCollapse();
        }
    }

    /// <summary>
    /// Runs the collapse timer and PA refill; outside a collapse it hands over to slow recovery.
    /// </summary>
    void UpdateCollapse()
    {
        if (GameState.GetGameType() == GameType.TYPE_CutScene || m_monsterData == null) return;

        // Monsters without PA skip this, except those whose quality equals BOSS_MIN_QUALITY.
        if (m_monsterData.m_maxPABodyValue <= 0.0f && m_monsterData.m_quality != Constants.BOSS_MIN_QUALITY) return;
        if ( m_creatureGameState == CreatureGameState.CGS_Collapse)
        {
            AnimatorStateInfo asi = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            // At 90% of the first collapse animation the second one starts and BossCollapseStart
            // is sent.
            if (m_animMgr.m_currentStateName.Contains("collapse01") && m_animMgr.m_playAnimTime >= asi.length*0.9f)
            {
                m_eventSystem.AddEventNow(EEventType.BossCollapseStart);
                m_animMgr.PlayCollapse2();

               
            }
            m_leftCollapseTime -= Time.deltaTime;

            // PA refills linearly over the collapse, e.g. max 100, duration 10 and 4 seconds left
            // give 100/10*6 = 60.
            m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue / m_lastCollapseDuration * (m_lastCollapseDuration - m_leftCollapseTime);

            if (m_leftCollapseTime <= 0.0f)
            {
                m_eventSystem.AddEventNow(EEventType.BossCollapseEnd);
                m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
				// Needs a BossAIController on the object when a collapse ends.
				this.gameObject.GetComponent<BossAIController>().PlayWakeUpSkill();
            }
        }
        else 
        {
            if (m_collapseFX != null)
            {
                m_collapseFX.SetActiveParticle(true);
            }
            
            UpdateRecoveryPABodyValue();
        }
    }

    /// <summary>
    /// Recovers PA at max times EC_PABodyValueRecovery per second, e.g. 100*0.1*0.02 = 0.2 in a 20
    /// ms frame, clamped to max. The wait is truncated to whole seconds (2.7 becomes 2), none
    /// happens in peerless time, and outside PVP and Snatch any CCardCreture in the attacked list
    /// halts it.
    /// </summary>
    void UpdateRecoveryPABodyValue()
    {
        if (GameRoot.m_gameTime - m_lastPABodyValueHurtTime < (int)ConstantsData.GetValue(EnumConstants.EC_PABodyValueRecoveryTime)) return;
        if (m_isPeerlessTime) return;

		if (GameState.GetGameType () != GameType.TYPE_PVP && GameState.GetGameType () != GameType.TYPE_Snatch)
        {
		    for (int i = 0; i < m_attackedInfoList.Count; i++) 
		    {
			    if (m_attackedInfoList [i].m_AttackerCreature is CCardCreture) 
			    {
				    return;
			    }
		    }
		}

        m_monsterData.m_currentPABodyValue += m_monsterData.m_maxPABodyValue * ConstantsData.GetValue(EnumConstants.EC_PABodyValueRecovery) * Time.deltaTime;
        if(m_monsterData.m_currentPABodyValue >= m_monsterData.m_maxPABodyValue)
        {
            m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
        }
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }

    /// <summary>
    /// Returns true while spawn invincibility lasts, which makes Update skip the frame; each such
    /// frame one queued hit moves into m_currAttackedInfo so hits do not pile up. Stone throwers
    /// skip the countdown and return the flag as it stands.
    /// </summary>
    bool CheckInvincible()
    {
        if(m_isInvincible == true && !(m_fightLogic is StoneThrowerAIController))
        {
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList[0];
                m_attackedInfoList.Remove(m_attackedInfoList[0]);
            }

            m_invincibleLeftTime -= Time.deltaTime;
            if (m_invincibleLeftTime <= 0.0f)
            {
                m_isInvincible = false;
            }
        }

        return m_isInvincible;
    }

    /// <summary>
    /// Raises rage by time since birth; in expedition, cut scene, exp activity, world boss, guild
    /// dungeon or when dead, it instead removes any rage effect child and returns.
    /// </summary>
    public void UpdateCheckRage()
    {
        Transform trans;
		if (GameState.m_currentGameType == GameType.TYPE_Expedition || GameState.m_currentGameType == GameType.TYPE_CutScene
			|| GameState.m_currentGameType == GameType.TYPE_ActivityExp
			||GameState.m_currentGameType == GameType.TYPE_WorldBoss
			|| GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen
			|| m_creatureGameState == CreatureGameState.CGS_Death)
        {
            if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                trans = TortaDorUITools.GetTrans(m_currentTrans, "fx_boss_kuangbao");
            }
            else
            {
                trans = TortaDorUITools.GetTrans(m_currentTrans, "fx_xiaoguai_kuangbao");
            }
            if (trans != null)
            {
                GameObject.Destroy(trans.gameObject);
            }
            return;
        }
        // Tombstones, aiType 13 and 8 and monster type 4 never rage.
        if (this.transform.GetComponent("SealTombStoneAIController") != null || m_monsterData.m_aiType == 13 || m_monsterData.m_aiType == 8)
        {
            return;
        }
        if (m_monsterData.m_type == 4)
        {
            return;
        }
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
        {
            // Outside normal level state the birth time moves forward, so that time does not count
            // toward rage.
            m_bornTime += Time.deltaTime;
            return;
        }
        float deltaTime = GameRoot.m_gameTime - m_bornTime;

        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            
            // Bosses roll every 2 seconds after m_checkRageBeginTime and rage when the roll is
            // within EC_BossRageRate or elapsed time reaches m_mustSmallRageTime.
            if (m_rageType == 0 && deltaTime >= m_monsterData.m_checkRageBeginTime && GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
            {
                m_lastCheckTime = GameRoot.m_gameTime;
                float bossRageRate = ConstantsData.GetValue(EnumConstants.EC_BossRageRate);
                if (UnityEngine.Random.Range(0F, 1F) <= bossRageRate || deltaTime >= m_monsterData.m_mustSmallRageTime)
                {
                    m_rageType = 1;

                    // The effect attaches to Bip001, or to Bip01 when Bip001 is not found.
                    if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                    {
                        m_rageFX = AddFx("fx_boss_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                    }
                    else
                    {
                        m_rageFX = AddFx("fx_boss_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                    }

                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_BossRage, 1);
                    if (m_mat != null)
                    {
                        m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                    }
                }
            }
            else if (m_rageType == 1 && deltaTime >= m_monsterData.m_angerTime)
            {
                m_rageType = 2;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_BossRage, 2);
                if (m_mat != null)
                {
                    m_mat.SetColor("_RageColor", BIG_RAGE_COLOR);
                }
            }
        }
        else if (m_monsterData.m_quality >= 3)
        {
            //精英
            if (m_rageType == 0 && deltaTime >= m_monsterData.m_checkRageBeginTime && GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
            {
                m_lastCheckTime = GameRoot.m_gameTime;
                float jingyinRate = ConstantsData.GetValue(EnumConstants.EC_JingYinRageRate);
                // Elites need both a roll within EC_JingYinRageRate and elapsed time at least
                // m_mustSmallRageTime.
                if (UnityEngine.Random.Range(0F, 1F) <= jingyinRate && deltaTime >= m_monsterData.m_mustSmallRageTime)
                {
                    m_rageType = 1;

                    if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                    }
                    else
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                    }

                    if (m_mat != null)
                    {
                        m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                    }
                }
            }

        }
        else
        {
            if (m_rageType == 0 && deltaTime >= m_monsterData.m_checkRageBeginTime && GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
            {
                m_lastCheckTime = GameRoot.m_gameTime;
                float monsterRageRate = ConstantsData.GetValue(EnumConstants.EC_MonsterRageRate);
                // Regular monsters need both a roll within EC_MonsterRageRate and elapsed time at
                // least m_mustSmallRageTime.
                if (UnityEngine.Random.Range(0F, 1F) <= monsterRageRate && deltaTime >= m_monsterData.m_mustSmallRageTime)
                {
                    m_rageType = 1;

                    if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                    }
                    else
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                    }

                    if (m_mat != null)
                    {
                        m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                    }
                    
                }

            }
        }
    }

    /// <summary>
    /// For the quality 6 world boss, replaces the defence effect with one matching the current
    /// physical or magic defence state; other states leave no new effect.
    /// </summary>
    private void HandleWorldBossDefChange()
    {
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            if (m_monsterData.m_quality == 6)
            {
                if (m_lastAttackItemCtrl != null)
                {
                    m_lastAttackItemCtrl.SetActiveParticle(true);
                }
                switch(WorldBossSys.Instance.GetCurrentBossDefState())
                {
                    case WorldBossSys.EnumBossDefState.ES_PysicalDef:
                        m_lastAttackItemCtrl = AddFx("fx_boss_wumian", -1, m_currentTrans, Vector3.zero, true);
                    break;

                    case WorldBossSys.EnumBossDefState.ES_MagicDef:
                        m_lastAttackItemCtrl = AddFx("fx_boss_MOmian", -1, m_currentTrans, Vector3.zero, true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Broadcasts MonsterDeath with the monster ID after the base death handling.
    /// </summary>
    public override void HandleDeath()
    {
        base.HandleDeath();
        EventSys.Instance.AddEventNow(EEventType.MonsterDeath,m_monsterData.m_ID);

    }
}
