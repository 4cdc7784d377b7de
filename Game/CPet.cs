/*
 * This pet creature binds PetData, idles, registers itself with GameTargetManager, and resets its
 * scale to one. It puts its PetAIController back on standby once a random idle animation has
 * finished.
 */
using UnityEngine;

public class CPet : Creature
{
    public PetData m_petData = null;

    private float m_invincibleLeftTime = 1.0f;

    public void Init(PetData monsterData)
    {
        m_creatureData = monsterData;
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
        GameTargetManager.CreateInstance().AddPet(this);
        m_isInvincible = true;
        transform.localScale = Vector3.one;
    }

    protected override void UpdateRandomAnimalState()
    {
        if (m_animMgr.AnimState == CreatureGameState.CGS_RandomAnimal)
        {
            AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            // The clip is finished when the named random animation has played longer than its
            // length, and only a PetAIController is told to stand by.
            if (info.IsName(m_curRandomAnimalName) && m_animMgr.m_playAnimTime > info.length)
            {
                if (m_fightLogic != null && m_fightLogic is PetAIController)
                {
                    ((PetAIController)m_fightLogic).SetStandBy();
                }
            }
        }
    }
}
