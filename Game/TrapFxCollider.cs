/*
 * Collider side of a trap effect. It finds the TrapFxController on this object or an ancestor,
 * hands it the effect name and skill level, and turns trigger hits and matching trap buffs into
 * damage on that controller. Start disables the SphereCollider, registers a handler for the
 * trap-attack event and then runs base.Start. All damage goes through HandleDamage, which calls
 * the controller first and the base-class handler after it.
 */
using UnityEngine;

public class TrapFxCollider : FXColliderBase
{
    private TrapFxController m_trapController;

	// Use this for initialization
	void Start () 
    {
        Transform trans = this.transform;
        m_trapController = trans.GetComponent<TrapFxController>();
        m_colider = trans.GetComponent<SphereCollider>();
        if (m_colider != null)
        {
            m_colider.enabled = false;
        }

        // Walks up the hierarchy until a TrapFxController is found or the root is reached.
        while (m_trapController == null && trans.parent != null)
        {
            trans = trans.parent;
            m_trapController = trans.GetComponent<TrapFxController>();
        }
        if (m_trapController != null)
        {
            // The controller builds its explosion effect name from these two values, so they must
            // be set before it fires.
            m_trapController.m_targetFxName = m_fxName;
            m_trapController.m_targetSkillLevel = m_currentSkillAdv;
        }
        EventSys.Instance.AddHander(EEventType.RTBattle_TrrigerTrapAttackItemCtrl, (eventid, o1, o2) => 
        {
            HandleTrapBuff((BuffData)o1);
        });
        base.Start();
	}

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    protected void Update()
    {
        base.Update();
    }

    protected void OnEnable()
    {
        base.OnEnable();        
    }

    /// <summary>
    /// 伤害回调方法。
    /// </summary>
    /// <param name="targetObject"></param>
    protected override void HandleSkillDamage(GameObject targetObject)
    {
        // Direct trigger hits are dropped when the controller's fight logic is an
        // RTPVPPlayerController. In that case this class deals damage only through HandleTrapBuff.
        if (m_trapController != null && m_trapController.m_fightLogicScript != null && !(m_trapController.m_fightLogicScript is RTPVPPlayerController))
        {
            HandleDamage(targetObject);
        }
    }

    /// <summary>
    /// 处理buff。
    /// </summary>
    /// <param name="buffdata"></param>
    private void HandleTrapBuff(BuffData buffdata)
    {
        // The buff is accepted only when it came from the controller's own creature, carries this
        // collider's client key and has an ID in m_buffIdList. Every reference is null-checked
        // before these comparisons.
        if (m_trapController != null && m_trapController.m_fightLogicScript != null && 
            buffdata.m_fromCreature != null && buffdata.m_targetCreature != null &&
            buffdata.m_fromCreature == m_trapController.m_fightLogicScript.m_creature && m_clientKey == buffdata.m_clientKey && 
            m_buffIdList != null && buffdata.m_buff != null && m_buffIdList.Contains(buffdata.m_buff.m_id) )
        {
            HandleDamage(buffdata.m_targetCreature.gameObject);
        }
    }

    /// <summary>
    /// 处理统一算法伤害计算
    /// </summary>
    /// <param name="targetObject"></param>
    private void HandleDamage(GameObject targetObject)
    {
        // Hits on a "MeshRenderer" child are forwarded to the parent, but the base handler still
        // receives the original object.
        if (targetObject.gameObject.name == "MeshRenderer")
        {
            if (targetObject.transform.parent != null)
            {
                m_trapController.HandleSkillDamage(targetObject.transform.parent.gameObject);
            }
        }
        else
        {
            m_trapController.HandleSkillDamage(targetObject.gameObject);
        }
        base.HandleSkillDamage(targetObject);
    }
}
