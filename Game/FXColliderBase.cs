/*
 * Base behaviour for a skill effect that hits through a trigger collider. Init takes the owner,
 * the buff ids and a copy of the attack info, stamps the start time and turns the collider off.
 * Update then opens the collider only while the elapsed time is inside the attack window. OnEnable
 * arms the effect after DelayEffectTime. Until then, both trigger callbacks ignore contacts. Once
 * armed, they pick the target layer from the owner's side and the PVP state, skip card creatures
 * and call the virtual HandleSkillDamage. The base version of that method applies the buff list at
 * most once per arming.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXColliderBase : MonoBehaviour
{
    protected const float DelayEffectTime = 0.3f;      //特效延迟开启时间
    protected Creature m_creature;       //创造特效的生物
    /// <summary>
    /// Set false by Init and set true only by the timer that OnEnable schedules, so contacts in the
    /// first 0.3 seconds after enabling do nothing.
    /// </summary>
    protected bool m_isEffect;
    protected string m_fxName;    //特效名称
    protected int m_currentSkillAdv;    //技能有效数值
    protected CAttackedInfo m_attackedInfo; //被击中信息
    /// <summary>
    /// Every use is null-checked, so without a collider the attack-window logic in Update does
    /// nothing.
    /// </summary>
    protected SphereCollider m_colider;
    protected List<int> m_buffIdList = new List<int>();     //技能释放buff信息列表Id
    protected int m_clientKey { get; private set; }    
    /// <summary>
    /// Latch that keeps the buff list from being applied more than once. Start and the OnEnable
    /// timer reset it.
    /// </summary>
    protected bool m_isTriggerBuff = false;


    public void Init(Creature creature, List<int> buffid, string name, int skillAdv, CAttackedInfo attackedInfo, int clientKey)
    {
        m_isEffect = false;
        m_creature = creature;
        m_buffIdList = buffid;
        m_fxName = name;
        m_currentSkillAdv = skillAdv;
        m_attackedInfo = attackedInfo.Clone();
        // The start time is written to the instance that Clone returns, and Update measures
        // elapsed time from it. A null attackedInfo throws on the line above.
        m_attackedInfo.m_SkillStartPlayTime = GameRoot.m_gameTime;
        if (m_colider != null)
        {
            m_colider.enabled = false;
        }

        m_clientKey = clientKey;
    }

    protected void Start()
    {
        Transform myTransform = transform;
        // When no TweenPosition exists in the children, a looping tween is added that moves the
        // object between its local position and a point 0.01 units above it.
        TweenPosition tween = gameObject.GetComponentInChildren<TweenPosition>();
        if (tween == null)
        {
            TweenPosition tweenPos = gameObject.AddComponent<TweenPosition>();
            tweenPos.from = transform.localPosition;
            tweenPos.to = transform.localPosition + new Vector3(0, 0.01f, 0);
            tweenPos.style = UITweener.Style.Loop;
        }

        m_isTriggerBuff = false;
    }

    protected  void Update()
    {
        if((m_attackedInfo == null) || (m_creature == null))
        {
            return;
        }
        // Example: with m_attackTime (0.2, 0.5), at 0.1 s the collider stays off from Init, from
        // 0.2 to 0.5 s it is on, and after 0.5 s it is off again.
        float time = GameRoot.m_gameTime - m_attackedInfo.m_SkillStartPlayTime;

        // If the owner is not player-controlled (null, destroyed or a different logic type) and is
        // in peerless time, the start time is pushed forward by each frame's delta. That freezes
        // the elapsed time, so the attack window waits until peerless time ends.
        if (!m_creature.m_fightLogic || !(m_creature.m_fightLogic is PlayerController))
        {
            if (m_creature.m_isPeerlessTime)
            {
                m_attackedInfo.m_SkillStartPlayTime += Time.deltaTime;
            }
        }
        
        // Enables inside the window and disables the collider after the window.
        if (time >= m_attackedInfo.m_attackTime.x && time <= m_attackedInfo.m_attackTime.y && m_colider != null)
        {
            m_colider.enabled = true;
        }
        else if (m_colider != null && time > m_attackedInfo.m_attackTime.y)
        {
            m_colider.enabled = false;
        }
    }

    protected void OnEnable()
    {
        // Each enable, including reuse of a pooled effect, re-arms the hit check and clears the
        // buff latch 0.3 seconds later.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
         {
             m_isEffect = true;
             m_isTriggerBuff = false;
         }, DelayEffectTime);
    }
    /// <summary>
    ///   检查碰撞对象是否是卡牌
    /// </summary>
    /// <returns></returns>
    protected bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }
        // Returns true if trans or any of its ancestors carries a CCardCreture, and false for a
        // null transform. Contacts with such objects are skipped by both trigger callbacks.
        CCardCreture[] results = trans.GetComponentsInParent<CCardCreture>();
        if (trans.GetComponent<CCardCreture>() != null || (results != null && results.Length > 0))
        {
            return true;
        }

        return false;
    }

    protected  void OnTriggerEnter( Collider other)
    {
        if (!m_isEffect)
        {
            return;
        }

        bool isPVPState = GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState;

        if (CheckIsCardCreature(other.transform))
        {
            return;
        }

        // Outside PVP, an effect owned by a player, card or friend counts as friendly. In PVP, an
        // effect whose own object is on the Player layer counts as friendly. Friendly effects hit
        // Enemy-layer objects, and every other effect hits Player-layer objects. Example: in PVP,
        // an effect on the Enemy layer damages Player-layer creatures.
        if (!isPVPState &&
       (m_creature is CPlayer ||
       //自己生成的卡牌，伙伴
       m_creature is CCardCreture ||
       m_creature is CFriend
       ) ||
       (isPVPState && transform.gameObject.layer == LayerMask.NameToLayer("Player"))
       )
       {

            // GetComponent checks only the collider's own object, so a collider on a child object
            // of a creature, with no Creature on that same object, is not hit.
            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy") && other.gameObject.GetComponent<Creature>() != null)
            {
   
                HandleSkillDamage(other.gameObject);
            }
        }
        //怪物生成的卡牌
        else
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Player") && other.gameObject.GetComponent<Creature>() != null)
            {
                HandleSkillDamage(other.gameObject);
     
            }
        }
    }

    protected  void OnTriggerStay( Collider other)
    {
        if (!m_isEffect)
        {
            return;
        }

        // Unlike OnTriggerEnter, a null owner stops here. Stay fires on every physics step while
        // the overlap lasts, so HandleSkillDamage repeats, but the TriggerBuff latch keeps the
        // base behaviour to a single buff application.
        if (m_creature == null || !m_isEffect)
        {
            return;
        }


        bool isPVPState = GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState;

        if (CheckIsCardCreature(other.transform))
        {
            return;
        }

        if (!isPVPState &&
        (m_creature is CPlayer ||
        //自己生成的卡牌，伙伴
        m_creature is CCardCreture ||
        m_creature is CFriend
        ) ||
        (isPVPState && transform.gameObject.layer == LayerMask.NameToLayer("Player"))
        )
        {

            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy") && other.gameObject.GetComponent<Creature>() != null)
            {
          
                HandleSkillDamage(other.gameObject);
            }
        }
        //怪物生成的卡牌
        else
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Player") && other.gameObject.GetComponent<Creature>() != null)
            {
                HandleSkillDamage(other.gameObject);
    
            }
        }
    }
    /// <summary>
    /// Override point for subclasses. The base version ignores the target and only applies the
    /// buffs.
    /// </summary>
    protected  virtual void HandleSkillDamage(GameObject targetObject)
    {
        TriggerBuff();
    }
    /// <summary>
    /// Adds each id to the buff system, centred on this effect's transform, with the owner and
    /// m_clientKey. A null list or a null owner adds nothing, and an id listed twice is added
    /// twice.
    /// </summary>
    protected void SelectTriggerBuf()
    {
        if (m_buffIdList != null)
        {
            for (int i = 0; i < m_buffIdList.Count; i++)
            {
                if (m_creature != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(m_buffIdList[i], transform, m_creature, BuffData.EnumCenterType.ECT_EffectCenter, m_clientKey, true);
                }
            }
        }
    }
    /// <summary>
    /// Example: three enemies touching the effect in the same armed period apply the buff list
    /// once. A later OnEnable re-arms it.
    /// </summary>
    protected void TriggerBuff()
    {
        if (!m_isTriggerBuff)
        {
            SelectTriggerBuf();
            m_isTriggerBuff = true;
        }
    }
}
