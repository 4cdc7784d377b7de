/*
 * This enemy creature is built from player data. Init registers it as a monster target and sets
 * its fight logic object to the Enemy layer. It also fixes its move speed and subscribes to the
 * resurrect-buff init event. Update pauses on Level_Pause and Level_TimeOver. On death it sinks
 * into the ground, leaves the target list and GameTargetManager, and may complete an expedition
 * level. Two seconds later it is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CPlayerMonster : Creature
{
    public PlayerMonsterData m_pmData = null;

    private float m_leftCollapseTime = 0.0f;
    private float m_invincibleLeftTime = 1.0f;
    private float m_lastCollapseDuration = 0.0f;
    private float m_lastCollapseTime = float.MinValue;
    private AttackItemCtrl m_collapseFX = null;
    private EquipData m_weapon = null;
    public int m_sex;

    void Start()
    {
        base.Start();  
    }


    public void Init(PlayerMonsterData playerData)
    {
        m_pmData = playerData;
        m_creatureData = playerData;
        CAutoFocusTarget.m_monsterTarget.Add(gameObject);
        m_creatureGameState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle(1.0f);
        }
        if (m_fightLogic != null)
        {
            ((PlayerMonsterAIController)m_fightLogic).Init();
            // The Enemy layer is set on the fight logic's GameObject, not necessarily on this one.
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
        }
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();

        ClearAttackedInfo();
        m_isInvincible = true;
        m_invincibleLeftTime = 1.0f;
        m_isQTEState = false;

        // V1.3.0  设置成与玩家一样的速度
        m_speed = 6.525f;
        m_pmData.m_moveSpeed.m_originalValue = m_speed;
        // The field m_speed and both the original and total speed values in the data get the same
        // number.
        m_pmData.m_moveSpeed.m_totalValue = m_speed;

        m_rid = playerData.m_ID;
        // Each Init adds another handler that calls InitResurrectBuff on
        // BuffPlayerMonsterResuInit.
        EventSys.Instance.AddHander(EEventType.BuffPlayerMonsterResuInit, (eventId, p1, p2) => { InitResurrectBuff(); });
    }

    /// <summary>
    /// weapon must be non-null; its table set ID and strength level are copied into m_pmData.
    /// </summary>
    public void SetWeapon(EquipData weapon)
    {
        m_weapon = weapon;
        m_pmData.m_weaponID = weapon.m_tableData.set;
        m_pmData.m_weaponLv = weapon.m_strengthLv;
    }

    void OnDestroy()
    {
		base.OnDestroy ();
    }

    void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            return;
        }    

		base.Update ();
    }

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);

        base.UpdateHurt();
    }

    protected override void HandleDieAnimEnd()
    {
         ((PlayerMonsterAIController)(m_currentTrans.GetComponent<PlayerMonsterAIController>())).ClearWarningObject();  
         // The body sinks 2 units downward over 4 seconds, starting from its current position.
         TweenPosition.Begin(this.gameObject, 4.0f, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2.0f, m_currentTrans.position.z));    
         CAutoFocusTarget.m_monsterTarget.Remove(gameObject);    
         GameTargetManager.CreateInstance().erase(key);  
         m_creatureGameState = CreatureGameState.CGS_Death;        
         m_animMgr.AnimState = CreatureGameState.CGS_Death;    
         base.HandleDieAnimEnd();
         // The Level_Complete check keeps the victory from being triggered again once the level is
         // already complete.
         if (GameState.GetGameType() == GameType.TYPE_Expedition &&
             ExpeditionSys.Instance.CheckIsEnd() &&
             GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)  //扫荡杀死最后一个怪
         {
             GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
             CPlayer.GetSelf().m_player.ShowVictory();   
         }         
         // DelayDispear deactivates the object after 2 seconds, halfway through the 4 second sink
         // tween.
         StartCoroutine(DelayDispear());  
    }  

    IEnumerator DelayDispear()
    {
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }

    private bool CheckInvincible()
    {
        if (m_isInvincible && ReferenceEquals(this, null))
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

    public override void HandleBuffResurrect(float percent, bool isBuff)
    {
        base.HandleBuffResurrect(percent, isBuff);
        // HP is restored like the player's: zero means full HP, otherwise max times percent, for
        // example 1000 * 0.5 = 500. The target lists are not touched here.
        if (percent != 0)
        {
            m_creatureData.m_currentHP = (long)(m_creatureData.m_maxHP.m_totalValue * percent);
        }
        else
        {
            m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP.m_totalValue;
        }
        CreatureState = CreatureGameState.CGS_Resurrect;
    }

    public EquipData GetWeapon()
    {
        return m_weapon;
    }
}
