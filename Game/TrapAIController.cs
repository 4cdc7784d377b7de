/*
 * Attack AI for a trap creature that stays idle until a TrapTrigger event carries its pass. Once
 * triggered, and only for attack-type traps, SetAIState stands the trap up the first time a target
 * comes within attack distance. After that it switches between attacking and standby while the
 * attack count allows. Standing up plays "standup" and queues HandleStandUpEnd on the cut-scene
 * timer. HandleAttack counts each attack against the monster's attack limit. SetCurrentStay and
 * ResetSKillNum reset that count.
 */
using UnityEngine;
//陷阱AI的攻击控制器
public class TrapAIController : AIController
{
    private bool b_isDie;//是否死亡
    private bool b_isStopAttack;//是否暂停攻击

    private bool m_isStartAttack;//开始攻击
    private CTrapCreature m_trapCreature;

    private bool m_isStandUp;//是否站立
    private bool m_isReachAttackNum;//是否达到了攻击次数 在达到次数之后 一直处于原地待机
    private int m_skillNum;//总的攻击次数
    /// <summary>
    /// Set once and never cleared in this class, so HandleStandUp runs at most once per instance.
    /// </summary>
    private bool m_isFirstStandUp;//是第一次站立

    public Transform trans;

    protected void Start()
    {
        m_trapCreature = GetComponent<CTrapCreature>();
        m_isReachAttackNum = false;
        m_skillNum = 0;

        trans = transform;

        base.Start();
        // 此处注册事件,触发陷阱
        EventSys.Instance.AddHander(EEventType.TrapTrigger, delegate (EEventType eventId, object p1, object p)
        {
            // p1 is cast to int and compared with this creature's pass in HandleTriggerTrap.
            HandleTriggerTrap((int)p1);
        });
    }

    /// <summary>
    /// Traps that are not attack-type, or not yet triggered, skip this block, including the base
    /// state logic.
    /// </summary>
    protected override void SetAIState(float distance)
    {

        // 只有陷阱entity才在这里调用陷阱的attack行为或gestrap行为
        if (m_trapCreature.IsAttackType() && m_isStartAttack)
        {
            // 目标进入攻击范围
            //敌人距离玩家
            float distanceToPlatyer = TortaDorTools.Get2DDistance(m_trapCreature.transform.position, m_targetTrans.position, TortaDorTools.AxleType.y);

            //攻击距离
            if (distanceToPlatyer < m_trapCreature.m_monsterData.m_initAttackDistance)
            {
                // This checks the stand-up flag on the trap creature, which HandleStandUpEnd sets,
                // not the local m_isStandUp field.
                if (!m_trapCreature.m_isStandUp)
                {
                    //是否是第一次站立
                    if (!m_isFirstStandUp)
                    {
                        m_isFirstStandUp = true;
                        HandleStandUp();
                    }

                }
                else
                {//站起来 

                    //处于攻击状态
                    if (IsCanSkill())
                    {
                        ChangeAIState(AI_State.AS_AttackHero);
                    }
                    else
                    {
                        ChangeAIState(AI_State.AS_StandBy);
                    }


                }
            }
            else
            {
                //只有弓箭手为远程站立攻击
                if (m_monsterData.m_type != 9)
                {

                    ChangeAIState(AI_State.AS_StandBy);
                }
            }
            // The base state logic runs with the state chosen above. Outside attack range, a
            // type-9 monster keeps its current state.
            base.SetAIState(distance);
        }
    }
    /// <summary>
    /// 处理站起来的动作切换
    /// </summary>
    void HandleStandUp()
    {
        if (m_animMgr != null)
        {
            m_animMgr.m_animator.Play("standup", 0, 0);
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_TrapStandUp);
        }

        // HandleStandUpEnd is queued on the cut-scene timer with the current game time and 1f.
        // Until it runs, the trap is not marked as standing and stays on the first branch above.
        CutSceneTimeDate data = new CutSceneTimeDate(HandleStandUpEnd, GameRoot.m_gameTime, 1f);
        CCutSceneTimer.instance.AddCutSceneTimerData(data);
    }

    void HandleStandUpEnd()
    {
        m_trapCreature.m_isStandUp = true;
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        ChangeAIState(AI_State.AS_StandBy);
    }



    protected void Update()
    {
        base.Update();
    }

    protected override void HandleAttack()
    {

        if (!CanGoToNext())
        {

            return;
        }

        // 站起来之后进入下一个状态，如果范围内有hero
        // 那么开始attack

        if (m_trapCreature != null && m_trapCreature.m_type == 11 && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy || !m_isStartAttack)
        {
            // && binds tighter than ||, so this returns when the trap has not started attacking.
            // It also returns when a type-11 trap is in a level whose state is MonsterStandBy.
            return;
        }
        PlayAttack();

        m_skillNum++;

    }

    /// <summary>
    /// 是否可以大招
    /// </summary>
    /// <returns></returns>
    bool IsCanSkill()
    {
        // An attack limit of 0 means no limit. Example: with a limit of 3, counts 0, 1 and 2 allow
        // an attack, and after the third attack the trap stays in StandBy.
        if (m_monsterData.m_attackNum != 0)
        {
            if (m_skillNum < m_monsterData.m_attackNum)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    void HandleTriggerTrap(int pass)
    {
        // Traps with a different pass ignore the trigger. A match starts attacking and announces
        // the trap to the scene.
        if (m_creature.pass == pass)
        {
            m_isStartAttack = true;
            if (m_trapCreature != null)
            {
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerTrapCreature, m_trapCreature, pass);
            }
        }
    }

    /// <summary>
    /// Sets the attack flag and clears the attack count, so a re-enabled trap gets its full attack
    /// allowance again.
    /// </summary>
    public void SetCurrentStay(bool state)
    {
        m_isStartAttack = state;
        m_skillNum = 0;
    }


    /// <summary>
    /// 重置攻击跳数,供每层进入时调用
    /// </summary>
    public void ResetSKillNum()
    {
        m_skillNum = 0;
    }
}
