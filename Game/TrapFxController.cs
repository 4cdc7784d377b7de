/*
 * One-shot trap explosion controller built on AttackItemCtrl. The first accepted hit deals
 * circular damage around the "Effect" child, spawns an explosion effect named from m_targetFxName
 * and m_targetSkillLevel, deactivates this object and plays a sound. m_isDamgeDone blocks later
 * hits until OnEnable clears it. TrapFxCollider fills the two public fields and calls
 * HandleSkillDamage.
 */
using UnityEngine;

public class TrapFxController : AttackItemCtrl 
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
    /// Re-enabling clears the flag so a reused trap can go off again.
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
            if (creature == null)
                return;
            // Outside real-time PVP, a dead player does not set off the trap. This returns before
            // the flag is set, so the trap stays armed.
            if (!RealTimePVPSys.Instance.CheckIsRTPVPState() && creature is CPlayer && creature.CreatureState == Creature.CreatureGameState.CGS_Death)
            {
                return;
            }
            if (m_fightLogicScript != null && m_fightLogicScript.transform != null)
            {
                m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
                m_creaturePos = m_fightLogicScript.transform.position;
            }
            // The hit object is used only for the checks above. The damage call passes the Effect
            // transform and m_damageRadius instead.
            m_fightLogicScript.HandleCircleSkillDamage(m_skillTrans, m_damageRadius, 0, m_skillId);
            m_isDamgeDone = true;

            // The skill level is zero-based, but the name is one-based: fx name "trap" at level 0
            // gives "trap_bao_1".
            string fxString = m_targetFxName + "_bao_" + (m_targetSkillLevel + 1);

            GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxString, RessStorgeType.RST_Never);
            if (go != null)
            {
                NGUITools.SetActive(go, true);
                Transform newTrans = go.transform;
                // Parents the effect to the trap to copy its position and rotation, then unparents
                // it so the effect stays in the world after the trap is deactivated.
                newTrans.parent = m_trans;
                newTrans.localPosition = new Vector3();
                newTrans.localEulerAngles = new Vector3();
                newTrans.parent = null;

                // The spawned effect is given the same fight logic and the EC_GunExplodeTime
                // constant.
                AttackItemCtrl attackItem = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(go);
                if (attackItem != null)
                {
                    attackItem.Init(m_fightLogicScript, ConstantsData.GetValue(EnumConstants.EC_GunExplodeTime));
                }
            }
            NGUITools.SetActive(gameObject, false);
            // 声音处理。
            PlayExplodeSound(m_targetSkillLevel);

        }
    }

    /// <summary>
    /// Level 0 plays Gun_Explode, and every other level plays Gun_Burn.
    /// </summary>
    private void PlayExplodeSound(int skillLevel)
    {
        if (skillLevel == 0)
        {
            SoundManager.instance.PlaySound(EnumFightCommonSounds.Gun_Explode);
        }
        else
        {
            SoundManager.instance.PlaySound(EnumFightCommonSounds.Gun_Burn);
        }
    }

}
