using UnityEngine;

/// <summary>
/// Hit damage: the attacker's attack times the skill's coefficient (skill level × level coef +
/// damage coef) plus its base damage, less the defender's defence share
/// (def / (def + k1·level + k2), as the buffs use), doubled on a crit, scaled by the damage bonuses
/// and by ±5% outside real-time PVP. The popup is raised here; in real-time PVP it is also kept for the other clients.
/// </summary>
public class CAttackDamageCaculate
{
    static CAttackDamageCaculate m_instance;
    public static CAttackDamageCaculate Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new CAttackDamageCaculate();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Logs each hit's figures (debug key).
    /// </summary>
    public bool m_printDamage;

    public long CalculateDamageValue(CAttackedInfo info, Creature target)
    {
        DamagePopup popup = null;
        return CalculateDamageValue(info, target, ref popup, false);
    }

    public long CalculateDamageValue(CAttackedInfo info, Creature target, ref DamagePopup popup, bool takePopup)
    {
        CreatureData attacker = info.m_AttackerCreature != null ? info.m_AttackerCreature.m_creatureData : info.m_AttackerCreatureData;
        CreatureData defender = target.m_creatureData;
        if (attacker == null || defender == null || info.m_attInfo == null)
        {
            return 0;
        }
        float k1 = ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1);
        float k2 = ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2);
        float defense = defender.m_physicalDefense.m_totalValue;
        float offDamage = defense / (defense + k1 * attacker.m_level + k2);
        float coef = info.m_attInfo.m_skillLevel * info.m_attInfo.m_skillLevelCoef + info.m_attInfo.m_damageCoef;
        float damage = (attacker.m_physicalAttack.m_totalValue * coef + info.m_attInfo.m_basicDamage) * (1 - offDamage);

        float crit = attacker.m_crit.m_totalValue;
        bool isCrit = Random.Range(0f, 1f) < crit / (crit + k1 * attacker.m_level + k2) + attacker.m_critRate.m_totalValue;
        if (isCrit)
        {
            damage *= 2 + attacker.m_critValueRate.m_totalValue;
        }
        damage *= (1 + attacker.m_buffDamageAdd.m_totalValue) * (1 + defender.m_buffAttackedDamageAdd.m_totalValue);
        if (info.m_isChargeSkillDamage)
        {
            damage *= info.m_chargeSkillDamagePercent;
        }
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            damage *= Random.Range(95, 106) / 100f;
        }
        long value = System.Math.Max(1L, (long)damage);
        if (m_printDamage)
        {
            CDebug.Log(string.Format("[damage] atk {0} coef {1} def {2} crit {3} = {4}", attacker.m_physicalAttack.m_totalValue, coef, defense, isCrit, value));
        }

        popup = new DamagePopup(value, isCrit, defender is MonsterData, false, false, 0, target is CCardCreture, false, false, info.m_AttackerCreature, RealTimePVPSys.Instance.CheckIsRTPVPState());
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, target, popup);
        if (takePopup)
        {
            CBattleFieldData.Instance.AddDamagePop(target, popup);
        }
        return value;
    }

    /// <summary>
    /// Fight-power suppression: base + k × (attacker − defender) / defender, kept within
    /// [min, max].
    /// </summary>
    public float GetCoef(int attackerFight, int defenserFight, float k, float baseValue, float min, float max)
    {
        float diff = (attackerFight - defenserFight) / (float)Mathf.Max(1, defenserFight);
        return Mathf.Clamp(baseValue + k * diff, Mathf.Min(min, max), Mathf.Max(min, max));
    }
}
