/*
 * Deals one circular damage burst around the "Effect" child for the first living creature that
 * reaches it. Further hits are ignored until the object is re-enabled. WindFxCollider fills the
 * two public fields and calls HandleSkillDamage.
 */
using UnityEngine;

public class WindFxController : AttackItemCtrl 
{
    private Transform m_trans;
    private Transform m_skillTrans;
    private bool m_isDamgeDone;

    public string m_targetFxName;   
    public int m_targetSkillLevel;

	// Use this for initialization
	void Start () 
    {
        base.Start();
        m_trans = this.transform;
        m_skillTrans = TortaDorUITools.GetTrans(m_trans, "Effect");
        m_isDamgeDone = false;
	}

   /// <summary>
   /// Re-enabling re-arms the single damage burst.
   /// </summary>
   void OnEnable()
    {
        m_isDamgeDone = false;
    }

    /// <summary>
    /// 处理陷阱伤害。
    /// </summary>
    /// <param name="hitObject"></param>
    public void HandleSkillDamage(GameObject hitObject)
    {
        if (m_isDamgeDone == false)
        {
            Creature creature = hitObject.GetComponent<Creature>();
            // A missing or dead creature does not use up the burst in any game mode. The trap
            // controller, by contrast, skips only dead players outside real-time PVP.
            if (creature == null || creature.CreatureState == Creature.CreatureGameState.CGS_Death)
            {
                return;
            }
            if (m_fightLogicScript != null && m_fightLogicScript.transform != null)
            {
                m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
                m_creaturePos = m_fightLogicScript.transform.position;
            }
            // The burst is centred on the Effect transform with m_damageRadius, not on the hit
            // object.
            m_fightLogicScript.HandleCircleSkillDamage(m_skillTrans, m_damageRadius, 0, m_skillId);
            m_isDamgeDone = true;
        }
    }
}
