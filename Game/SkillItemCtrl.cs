/*
 * Skill projectile controller built on AttackItemCtrl. SkillCollision children report hits here,
 * and this class passes them on to the fight logic script for damage. Start caches the child
 * SkillCollision, the child Animator and a child transform named "Effect", which serves as the
 * damage origin. Each frame it also disables the skill's animator once the effect comes near a
 * collider tagged "ColliderBox" while m_isThroughResist is set.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class SkillItemCtrl : AttackItemCtrl
{
    private Transform m_transform;
    private bool isEffectBombDamage;
    private CSkill skill;
    private float shapeParam1;
    private float shapeParma2;
    public GameObject m_gameObject;
    private SkillCollision m_skillCollisionCtrl;
    public Vector3 pos;
    private bool isBuffStart;
    private Animator m_animator;
    private Transform skillTrans;
    // Use this for initialization
    void Start()
    {
        base.Start();
        m_transform = transform;
        m_skillCollisionCtrl = GetComponentInChildren<SkillCollision>();
        m_animator = GetComponentInChildren<Animator>();
        // The "Effect" transform is the origin passed to DoSkillDamage and the centre of the
        // overlap test in UpdateSkillAnimator.
        skillTrans = TortaDorUITools.GetTrans(m_transform, "Effect");
    }
    
    // Update is called once per frame
    void Update()
    {
        base.Update();
        UpdateSkillAnimator();
    }
    
    void UpdateDamageState()
    {
    }
    
    /// <summary>
    /// A hit goes through only when skill is null and CheckLegal accepts the object. The owner's
    /// current rotation and position are copied into the base fields before DoSkillDamage is
    /// called.
    /// </summary>
    public void HandleSkillDamage(GameObject hitObject)
    {
        if (skill != null)
            return;
        if (!CheckLegal(hitObject))
            return;
        if (m_fightLogicScript != null && m_fightLogicScript.transform != null)
        {
            m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
            m_creaturePos = m_fightLogicScript.transform.position;
        }
        // The Creature argument is null when hitObject has no Creature component. This item's
        // local rotation, m_curTrans's local position, the Effect transform and m_skillId are
        // passed along.
        m_fightLogicScript.DoSkillDamage(hitObject.GetComponent<Creature>(), hitObject, m_transform.localEulerAngles, m_curTrans.localPosition, this.skillTrans , m_skillId);
    }

    public void UpdateSkillAnimator()
    {
        if (m_isThroughResist == true && m_animator != null && m_animator.enabled == true)
        {
            // Checks a 0.5-unit sphere around the Effect transform. Any "ColliderBox"-tagged
            // collider inside it disables the animator, which halts the skill's animation where it
            // is.
            Collider[] collider = Physics.OverlapSphere(skillTrans.position, 0.5f);
            foreach (Collider c in collider)
            {
                if (c.tag == "ColliderBox" && m_animator != null && m_isThroughResist)
                {
                    m_animator.enabled = false;
                }
            }
        }     
    }
}
