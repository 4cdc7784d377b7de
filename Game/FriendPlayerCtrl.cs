/*
 * Controls a friend who joins the fight for one peerless attack. InitFriendInScene caches the
 * components and plays the entrance with HandleFriendPeless as its end callback. That callback
 * faces the first boss, presses key "6" and starts the camera coroutine. On the next Update,
 * UpdateAttack turns the key into the first combo attack. The coroutine waits for that attack,
 * stamps its start time, waits out the hard-time start and moves the camera. Update then destroys
 * the friend once the attack's total time has passed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class FriendPlayerCtrl : PlayerController
{
    bool m_hasStart = false;    //开始攻击
    /// <summary>
    /// Starts at MaxValue and is stamped by the coroutine. The end check in Update is also gated by
    /// m_hasStart.
    /// </summary>
    private float m_startSkillTime = float.MaxValue;
    public CFriend m_cfriend;

    //初始化

    void Start()
    {
        this.m_currentTrans = this.transform;
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        m_eventSystem.AddEventNow(EEventType.FriendHelpFightBegin, null, null);
        // NGUITools.SetLayer applies the CardCreature layer to this object and all of its
        // children.
        NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("CardCreature"));

        //添加白光特效
        m_eventSystem.AddEventNow(EEventType.MoveCamera, "body_jinchang_friend", false);
    }

    void Update()
    {
        UpdateAttack();
        UpdateCheckFight();
        UpdateAttackEffect();

        // Example: if the attack starts at game time 10 and m_totalTime is 4, the end event fires
        // and the object is destroyed on the first Update at time 14 or later. The clock starts
        // before the hard-time wait, not when the camera moves.
        if (m_hasStart && m_currAttack != null && GameRoot.m_gameTime - m_startSkillTime >= m_currAttack.m_totalTime)
        {
            m_eventSystem.AddEventNow(EEventType.FriendHelpFightEnd, null, null);
            //伙伴助战技能stop
            Destroy(this.gameObject);
        }
    }

    void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }


    void UpdateAttack()
    {
        // Input is blocked while the current attack's skill is inside its hard-time window. A
        // current attack without a skill also blocks input, because the flag stays true.
        bool bIsInAnimationTime = true;

        if (m_currAttack == null)   //为0,为第一次,没有动作,可做连击
        {
            bIsInAnimationTime = false;
        }
        else if (m_currAttack != null && m_currAttack.m_skill != null)    //动作存在，是否在动作
        {
            bIsInAnimationTime = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y);
        }

        //玩家处于非攻击时间点，且触发了键盘
        if (m_pressAttackKey != "" && !bIsInAnimationTime)
        {
            //第一次攻击，或者当前可否做连击
            if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
            {
                // Starts a fresh combo when there is no current attack, when the current attack
                // has no follow-up, or when the pressed key differs from its trigger key.
                GotoFirstAttack();
            }
            else //由某种动作转为下一个动作,如A1-A2,跳过某些阶段
            {
                // 连击在这里
                GotoNextAttack(false);
            }

        }
    }


    protected void GotoFirstAttack()
    {
        // Looks up the combo from the creature's skill tree, the friend's weapon set and the
        // pressed key.
        m_currAttack = CComboMgr.GetComboBySkillLs(m_creature.m_creatureData.m_skill_tree_list, m_cfriend.m_weaponSet, m_pressAttackKey);
        if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            m_currentSkill = m_currAttack.m_skill;
            // 播放动画,启动技能
            PlayAttack();
            return;
        }
        // On a failed lookup the key is cleared, so the lookup is not repeated every frame.
        // m_currAttack then stays null and the coroutine keeps polling.
        m_pressAttackKey = "";
    }

    /// <summary>
    /// 初始化友军在场景伙伴，播放入场动画，入场结束后开始攻击目标
    /// </summary>
    public void InitFriendInScene()
    {
        m_animMgr = gameObject.GetComponent<AnimMgr>();
        m_creature = gameObject.GetComponent<Creature>();
        m_cfriend = gameObject.GetComponent<CFriend>();
        m_currentTrans = this.transform;

        m_currentWeaPonIndex = m_cfriend.m_weaponSet;
        InitAttackItem();

        // The entrance starts about two frames later at the current frame time.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
        {
            // The end callback is assigned before PlayInscene, so the entrance's end is handled.
            m_animMgr.PlayInsceneEnd = HandleFriendPeless;
            m_animMgr.PlayInscene(1);

        }, 2 * Time.deltaTime);

    }

    //伙伴播放无双入场之后
    void HandleFriendPeless()
    {
        //伙伴的面向为怪物,高度相等
        GameObject boss = null;
        // Uses only the first boss, and only when it is not null. With no boss, the friend keeps
        // its current facing.
        if (GameTargetManager.CreateInstance().GetBoss().Count > 0 && GameTargetManager.CreateInstance().GetBoss()[0] != null)
        {
            boss = GameTargetManager.CreateInstance().GetBoss()[0].gameObject;
        }

        if (boss != null)
        {
            SetQuaterniton(transform.position, boss.transform.position);
        }

        // UpdateAttack picks up this key on the next Update, because no attack is running yet.
        m_pressAttackKey = "6";
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;


        StartCoroutine("DelayShowFriendPeerlessCamera");

    }


    IEnumerator DelayShowFriendPeerlessCamera()
    {
        // Polls roughly once per frame until GotoFirstAttack has set an attack.
        while (m_currAttack == null)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Stamped before the hard-time wait, so the total-time check in Update measures from the
        // attack's start.
        m_startSkillTime = GameRoot.m_gameTime;

        yield return new WaitForSeconds(m_currAttack.m_skill.m_hardTime.x);

        m_eventSystem.AddEventNow(EEventType.MoveCamera, "wushuang" + m_cfriend.m_weaponSet, false);
        m_hasStart = true;
    }
}
