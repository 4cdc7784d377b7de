/*
 * AI for a catapult unit that attacks the boss-tagged object directly instead of moving. Init
 * finds the boss, finds the attack effect and computes the damage from the player's total physical
 * attack, the fight level and two table constants. SetAIState always forces StandBy.
 * HandleAttackAnimal plays the skill animation and shows the effect. It then subtracts damageValue
 * from the boss's HP after 2.5 s, triggering death at 0 or below, and hides the effect after 4.8
 * s.
 */
using UnityEngine;

//AI的攻击控制器
public class TouShiCheAttackCityAIController : AIController
{
    Quaternion m_currentDirection;
    public float m_storePowerTime;

    protected Creature m_targetCreature;
    GameObject m_bossGB;

    Transform m_attackEffect;
    /// <summary>
    /// The starting value is overwritten at the end of Init.
    /// </summary>
    int damageValue = 150000;
    public override void Init()
    {
        base.Init();
        // The int overload of Random.Range excludes its upper bound, so the angle is a whole
        // number from -180 to 179.
        float angel = UnityEngine.Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(angel, Vector3.up);

        m_bossGB = GameObject.FindGameObjectWithTag("Boss");
        m_attackEffect = TortaDorUITools.GetTrans(m_currentTrans, "fx_toushiche_attack_gc");

        if (m_bossGB != null)
        {
            m_targetCreature = m_bossGB.GetComponent<Creature>();
        }

        //读表设置投矢车对城门造成的伤害值为玩家物理攻击力的 系数1*怪物等级+系数2
        GuildSys.CGuildFuBenLevel curfblevel = GuildSys.Instance.getCurFightGuildFuBenLevel();
        int monsterLevel = 1;
        if (curfblevel != null)
        {
            monsterLevel = curfblevel.m_monsterLevel;
        }

        // The level falls back to 1 when there is no current fight level. Example: if the two
        // table values were 0.5 and 1, level 3 gives a factor of 2.5, and 10000 physical attack
        // gives 25000 damage.
        float attackFactor = monsterLevel * ConstantsData.GetValue(220034) + ConstantsData.GetValue(220039);
        damageValue = (int)(CPlayer.GetSelf().m_physicalAttack.m_totalValue * attackFactor);
    }


    protected override void SetAIState(float distance)
    {
        m_currentAiState = AI_State.AS_StandBy;
        base.SetAIState(distance);
    }


    public void HandleAttackAnimal()
    {
        // The stun check that follows returns before any animation, effect or damage.
        GetCurrentSkill();
        //是否在晕眩状态
        if (m_stopLeftTime > 0)
        {
            return;
        }

        // 播放挥舞animation
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

        TortaDorUITools.SetActive(m_attackEffect, true);

        // If the boss was not found in Init it is searched for again. With still no boss, the
        // attack stops after the animation and effect have started.
        if (m_bossGB == null)
        {
            m_bossGB = GameObject.FindGameObjectWithTag("Boss");

            if (m_bossGB != null)
            {
                m_targetCreature = m_bossGB.GetComponent<Creature>();
            }
            else
            {
                return;
            }
        }

        if (m_targetCreature != null)
        {
            // The timer callback reads damageValue and m_targetCreature when it fires, 2.5 s
            // later, not when it was scheduled.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
            {
                m_targetCreature.m_creatureData.m_currentHP -= damageValue;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, m_targetCreature, null);
                //投矢车造成的伤害的显示
                GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(damageValue);
            
                // HP can go below zero. Death is triggered whenever the remaining HP is 0 or less
                // after a hit.
                if (m_targetCreature.m_creatureData.m_currentHP <= 0)
                {
                    //伤害过大，如何改变目标状态
                    m_targetCreature.HandleDeath();
                }
            }, 2.5f);
        }



        Invoke("hideAttackEffect", 4.8f);
    }


    void hideAttackEffect()
    {
        TortaDorUITools.SetActive(m_attackEffect, false);
    }

}
