/*
 * This creature is a friendly NPC that joins the player and friend target lists, and its death
 * fails the level. Init binds the data and plays the idle animation. It also spawns an effect and
 * starts a one second invincible window. Update does nothing while paused, and while the creature
 * is invincible it only drains queued hits. Otherwise Update advances the collapse (stun) cycle
 * before the base update. Damage drains the break value in m_monsterData; at zero the NPC
 * collapses for a timed period, and the bar refills over that period. Death shows the lose window
 * after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CNpcPeople : Creature
{
    public MonsterData m_monsterData = null;
    private AttackItemCtrl m_collapseFX = null;
    private float m_leftCollapseTime = 0.0f;
    private float m_invincibleLeftTime = 1.0f;
    private float m_lastCollapseDuration = 0.0f;
    float m_lastCollapseTime = float.MinValue;

    void Start()
    {
        base.Start();
    }

    
    public void Init(MonsterData monsterData)
    {
        m_creatureData = monsterData;
        m_monsterData = monsterData;

        // 命中BOSS,弹出BOSS血条
        if (m_monsterData.m_quality >= 3 && monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
        {
            // The HP bar event fires only for qualities from 3 up to, but not including,
            // Constants.BOSS_MIN_QUALITY.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        }

        CAutoFocusTarget.m_playerTarget.Add(gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Add(gameObject);
        m_creatureGameState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle(1.0f);
        }
        if (m_fightLogic != null)
        {
            ((AIController)m_fightLogic).Init();
        }
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();

        ClearAttackedInfo();

        AddFx("fx_chushen_01", 5.0f, m_currentTrans, Vector3.zero);
        m_isInvincible = true;
        // The countdown is consumed by CheckInvincible; until it expires, Update skips both the
        // collapse handling and base.Update.
        m_invincibleLeftTime = 1.0f;
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        if (CheckInvincible())
        {
            return;
        }
        UpdateCollapse();
        base.Update();
    }

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePlayerHP, false);

        // The ID and HP ratio are read from the NPC that GameTargetManager returns, not from this
        // instance's fields, and the ratio is truncated to an int percentage.
        int monsterID = ((MonsterData)GameTargetManager.CreateInstance().GetNPC().m_creatureData).m_ID;
        int hpRatio = (int)((GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_currentHP / GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_maxHP.m_totalValue) * 100);
        GameRoot.GetGameSystem<CFightInfoSys>().addNPCID(monsterID, hpRatio);
        base.UpdateHurt();
    }

    protected override void HandleDieAnimEnd()
    {
        // The coroutine is started by its name string, so it has to match the DelayShowWindow
        // method below.
        StartCoroutine("DelayShowWindow");
        CAutoFocusTarget.m_playerTarget.Remove(gameObject);  
        CAutoFocusTarget.m_friendIncludeSelfTarget.Remove(gameObject);  
        GameTargetManager.CreateInstance().erase(key);  
        m_creatureGameState = CreatureGameState.CGS_Death;    
        m_animMgr.AnimState = CreatureGameState.CGS_Death;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_NPCDie);
        // Level state is set to Level_NPCDie before LevelFail is raised, so handlers of that event
        // see the NPC-death state.
        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_NPCDie);
        base.HandleDieAnimEnd();
    }

    IEnumerator DelayShowWindow() 
    {
        yield return new WaitForSeconds(2);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);

        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
    }

    protected override void UpdateHurtPABodyValue(float value)
    {
        //第一个怪物是玩家武器伤害表现：怪物没有破体,boss进度条加载
        if (m_monsterData.m_maxPABodyValue <= 0.0f && m_monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
        {
            return;
        }
        // A dead creature or one with no HP takes no break damage.
        if (m_creatureData.m_currentHP <= 0 || m_creatureGameState == CreatureGameState.CGS_Death)
        {
            return;
        }

        // While collapsed the break value is owned by UpdateCollapse, which refills it, so
        // incoming break damage is ignored.
        if (m_creatureGameState == CreatureGameState.CGS_Collapse)
        {
            return;
        }
        m_monsterData.m_currentPABodyValue -= value;
        if (m_monsterData.m_currentPABodyValue <= 0.0f)
        {
            // SetCollapse runs before base.UpdateHurtPABodyValue, so the base call already sees
            // the collapse state.
            SetCollapse();
        }
        base.UpdateHurtPABodyValue(value);
    }

    private void SetCollapse()
    {
        // A creature under normal super armor never collapses, even at zero break value.
        if (m_fightLogic.m_isNormalSuperArmor)
        {
            return;
        }

        // m_lastCollapseTime starts at float.MinValue, so the first collapse always takes the 10
        // second branch. A repeat within 30 seconds lasts 60% of the previous one, for example 10,
        // then 6, then 3.6 seconds.
        if (GameRoot.m_gameTime - m_lastCollapseTime < 30.0f)
        {
            m_leftCollapseTime = m_lastCollapseDuration * 0.6f;
        }
        else
        {
            m_leftCollapseTime = 10.0f;
        }
        
        // The chosen duration is stored so that UpdateCollapse can refill the bar proportionally
        // and the next collapse can shrink from it.
        m_lastCollapseDuration = m_leftCollapseTime;
        m_lastCollapseTime = GameRoot.m_gameTime;
        m_creatureGameState = CreatureGameState.CGS_Collapse;
        m_fightLogic.ClearAttack();
        // The stun effect sits 0.2 units below the top of the CharacterController and lives
        // exactly as long as the collapse.
        float yPos = m_currentTrans.GetComponent<CharacterController>().height - 0.2f;
        m_collapseFX = AddFx("boss_xuanyun", m_leftCollapseTime, m_currentTrans, new Vector3(0.0f, yPos, 0.0f));
    }

    private void UpdateCollapse()
    {
        if (m_creatureGameState == CreatureGameState.CGS_Collapse)
        {
            AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            // Once the first collapse clip is 90% played, the animation moves on to the second
            // collapse clip.
            if (m_animMgr.m_currentStateName.Contains("Collapse01") && m_animMgr.m_playAnimTime >= info.length * 0.9f)
            {
                m_animMgr.PlayCollapse2(1);
            }

            m_leftCollapseTime -= Time.deltaTime;
            // The break value refills linearly with elapsed time. Example: max 100 over a 10
            // second collapse with 4 seconds left gives 100 / 10 * 6 = 60.
            m_monsterData.m_currentPABodyValue = (m_monsterData.m_maxPABodyValue / m_lastCollapseDuration) * (m_lastCollapseDuration - m_leftCollapseTime);
            if (m_leftCollapseTime <= 0.0f)
            {
                // The value is snapped to the exact maximum at the end, and the wake-up skill is
                // requested; m_creatureGameState is not changed in this method.
                m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
                gameObject.GetComponent<NpcAIController>().PlayWakeUpSkill();
            }
        }
        else
        {
            if (m_collapseFX != null)
            {
                m_collapseFX.SetActiveParticle(true);
            }
        }
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }


    /// <summary>
    /// While invincible, at most one queued attack is moved into m_currAttackedInfo each frame, and
    /// the timer counts down. The return value tells Update whether to skip the rest of the frame.
    /// </summary>
    private bool CheckInvincible()
    {
        if (m_isInvincible)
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

    public void SetState(CreatureGameState state)
    {
        // Besides setting the state, this refills HP to the maximum and puts the NPC back in both
        // target lists.
        m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP.m_totalValue;
        m_creatureGameState = state;
        CAutoFocusTarget.m_playerTarget.Add(gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Add(gameObject);
    }
}
