/*
 * Adds up the player's combat power from the hero's level and the totals other systems report,
 * caches the sum, and announces changes through the event system. ReCalAttack rebuilds the cached
 * total, and HandleAttackCombatChange posts an event only when the value moved.
 * GetCurrentTotalAttackCombat reads the cache and rebuilds it while it is still 0. The defence,
 * plunder and real-time PVP totals all return that same cached number. Grade turns any part total
 * into a letter grade by comparing it, as a percent, with the hero's level times the per-level
 * combat constant.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Combat power (战斗力): the hero's base by level, the parts each system reports (equipment, gems,
/// runes, wing signs, clothes, weapon avatars, phalanx) and the fighting cards. Grades compare a
/// part with the level's per-level combat, against the grade thresholds (percent) of the constant
/// table.
/// </summary>
public static class CombatValue
{
    /// <summary>
    /// Only AttackCombat is passed anywhere in this class, and no method here gives a different
    /// result for another member.
    /// </summary>
    public enum CombatValueType
    {
        AttackCombat,
        DefCombat,
        SnatchCombat,
        TempCombat,
    }

    /// <summary>
    /// Members are implicit 0 to 4 in rising order, so a higher grade also has a higher number.
    /// </summary>
    public enum EnumCombatGrade
    {
        ECG_C,
        ECG_B,
        ECG_A,
        ECG_S,
        ECG_SSS,
    }

    /// <summary>
    /// The cached total built by ReCalAttack; 0 also means "not computed yet" to
    /// GetCurrentTotalAttackCombat.
    /// </summary>
    static int m_attackCombat;

    /// <summary>
    /// Fills the cache without posting a change event, because notify is false.
    /// </summary>
    public static void InitCombatValue()
    {
        ReCalAttack(false);
    }

    /// <summary>
    /// Recomputes the attack combat; with notify, the change is announced when it moved.
    /// </summary>
    public static void ReCalAttack(bool notify)
    {
        // Kept so the event can report both the value before and the value after.
        int old = m_attackCombat;
        // Ten parts are added. The pet, mount, magic weapon and skill totals are not among them,
        // and the card brother part always adds 0.
        m_attackCombat = GetHeroAttackCombat() + GetTotalEquipCombat() + GetTotalGemCombat() + GetTotalFuWenCombat()
            + GetWingCombat() + GetClothesCombat() + GetTotalWeaponAvatarCombatValue() + GetTotalPhalanxCombat()
            + GetCurrentUseCardTeamCombat(CombatValueType.AttackCombat) + GetCurrentCardBrotherCombat();
        if (notify)
        {
            HandleAttackCombatChange(old, m_attackCombat);
        }
    }

    public static void HandleAttackCombatChange(int oldValue, int newValue)
    {
        if (oldValue != newValue)
        {
            // The two totals travel as the floats of a Vector2, so totals above 16,777,216 may
            // arrive rounded.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValueType.AttackCombat, new Vector2(oldValue, newValue));
        }
    }

    static int Const(EnumConstants key)
    {
        // Every constant this class reads goes through this cast to int.
        return (int)ConstantsData.GetValue(key);
    }

    public static int GetHeroAttackCombat()
    {
        // With a base of 1000 and 100 per level, level 30 gives 1000 + 30 * 100 = 4000.
        return Const(EnumConstants.EC_RoleBasicCombatVaule) + CAccMgr.Instance.Level * Const(EnumConstants.EC_RoleEveryLvAddCombat);
    }

    public static int GetCurrentTotalAttackCombat()
    {
        // A real total of 0 cannot be cached, so in that case every call recomputes.
        if (m_attackCombat == 0)
        {
            ReCalAttack(false);
        }
        return m_attackCombat;
    }

    /// <summary>
    /// Defence, plunder and real-time PVP use the same hero; only their card teams differ, and the
    /// client keeps one team.
    /// </summary>
    public static int GetCurrentTotalDefCombat()
    {
        return GetCurrentTotalAttackCombat();
    }

    public static int GetCurrentTotalSnatchCombat()
    {
        return GetCurrentTotalAttackCombat();
    }

    public static int GetCurrentTotalRTPvpCombat(int flag = 0)
    {
        // flag does not affect the result.
        return GetCurrentTotalAttackCombat();
    }

    public static int GetTotalEquipCombat()
    {
        return EquipSys.Instance.GetCurCombatValue();
    }

    public static int GetTotalNewEquipCombat()
    {
        return GetTotalEquipCombat();
    }

    public static int GetTotalGemCombat()
    {
        return CGemstoneSys.Instance.getGemTotalPower();
    }

    public static int GetTotalFuWenCombat()
    {
        return CFuWenSys.Instance.GetSelfAllEquipPosTotalAttr().m_score;
    }

    public static int GetWingCombat()
    {
        return CWingSignSys.Instance.m_dataManager.GetSelfTotalAttr().m_score;
    }

    public static int GetClothesCombat()
    {
        return CClothesSys.Instance.getCurClothesModelAddPower();
    }

    public static int GetTotalWeaponAvatarCombatValue()
    {
        return WeaponAvatarSys.Instance.GetWeaponAvatarCombat();
    }

    public static int GetTotalPhalanxCombat()
    {
        return (int)PhalanxSys.Instance.GetCurCombatValue();
    }

    public static int GetConstellationCombatValue()
    {
        return ConstellationSys.Instance.score;
    }

    /// <summary>
    /// Pets, mounts and magic weapons keep their power on the Lua side; their attributes reach the
    /// hero through CAttributeDataMgr, not as a combat part here.
    /// </summary>
    public static int GetTotalPetCombat()
    {
        return 0;
    }

    public static int GetTotalRideCombat()
    {
        return 0;
    }

    public static int GetTotalMagicWeaponCombat()
    {
        return 0;
    }

    /// <summary>
    /// Skills add no combat of their own in this client.
    /// </summary>
    public static int GetSkillCombatValue(CombatValueType type)
    {
        return 0;
    }

    public static int GetTotalAttSkillCombatValue(CombatValueType type)
    {
        return GetSkillCombatValue(type);
    }

    public static int GetTotalSkillCobatByWeapon(CombatValueType type, bool mainWeapon)
    {
        return GetSkillCombatValue(type);
    }

    public static int GetCurrentSPACombatByID(int skillTreeID)
    {
        return 0;
    }

    /// <summary>
    /// A card: its star and advance levels, raised by its attribute addition.
    /// </summary>
    public static int GetCardCombatByCard(CCardSys.CCard card)
    {
        // A card at star 3 and advance 2, with a star constant of 100 and an advance constant of
        // 50, gives 3 * 100 + 2 * 50 = 400.
        return card.m_starLevel * Const(EnumConstants.EC_RoleEveryCardStarLvAddCombat) + card.m_advLevel * Const(EnumConstants.EC_RoleEveryCardLvAddCombat);
    }

    public static int GetCardAddSoulCombatByCard(CCardSys.CCard card)
    {
        // With a base of 400 and an addition of 0.25, the result is 400 * 1.25 = 500; FloorToInt
        // rounds any fraction down.
        return Mathf.FloorToInt(GetCardCombatByCard(card) * (1 + card.m_attributeAddition));
    }

    public static int GetCardBasicCombatByID(CCardSys.CCard card)
    {
        return GetCardCombatByCard(card);
    }

    static int SumCards(List<CCardSys.CCard> cards)
    {
        int total = 0;
        // A null list gives 0 instead of an exception. Each card adds its stored m_combatValue,
        // not a value computed by GetCardCombatByCard.
        for (int i = 0; cards != null && i < cards.Count; i++)
        {
            total += cards[i].m_combatValue;
        }
        return total;
    }

    public static int GetCurrentUseCardTeamCombat(CombatValueType type)
    {
        // The type argument is not used, so the sum is the same for every type.
        return SumCards(CCardSys.Instance.GetCombatUseCardLs());
    }

    public static int GetCurrentFightCardTeamCombat()
    {
        return SumCards(CCardSys.Instance.GetCurrentFightCardInstance());
    }

    /// <summary>
    /// Card friendships add attributes, not combat.
    /// </summary>
    public static int GetCurrentCardBrotherCombat()
    {
        return 0;
    }

    static EnumCombatGrade Grade(int value)
    {
        // Max keeps the divisor at least 1, so level 0 or a zero per-level constant cannot divide
        // by zero.
        int standard = Mathf.Max(1, CAccMgr.Instance.Level * Const(EnumConstants.EC_RoleEveryLvAddCombat));
        // Integer division truncates: at level 10 with 100 per level the standard is 1000, and a
        // value of 1500 gives 150. value * 100 is computed in int, so it holds while value is at
        // most 21,474,836.
        int percent = value * 100 / standard;
        int s = Const(EnumConstants.ET_ScoreGradeS);
        // SSS needs twice the S threshold: with S at 100, 150 percent is S and 200 or more is SSS.
        if (percent >= s * 2)
        {
            return EnumCombatGrade.ECG_SSS;
        }
        if (percent >= s)
        {
            return EnumCombatGrade.ECG_S;
        }
        if (percent >= Const(EnumConstants.ET_ScoreGradeA))
        {
            return EnumCombatGrade.ECG_A;
        }
        if (percent >= Const(EnumConstants.ET_ScoreGradeB))
        {
            return EnumCombatGrade.ECG_B;
        }
        // A part that always returns 0, such as pets, gets percent 0 and so lands here unless the
        // B threshold is 0 or less.
        return EnumCombatGrade.ECG_C;
    }

    public static EnumCombatGrade GetEquipmentsCombatGrade() { return Grade(GetTotalEquipCombat()); }
    public static EnumCombatGrade GetNewEquipCombatGrade() { return Grade(GetTotalNewEquipCombat()); }
    public static EnumCombatGrade GetGemCombatGrade() { return Grade(GetTotalGemCombat()); }
    public static EnumCombatGrade GetFuWenCombatGrade() { return Grade(GetTotalFuWenCombat()); }
    public static EnumCombatGrade GetWingCombatGrade() { return Grade(GetWingCombat()); }
    public static EnumCombatGrade GetClothesCombatGrade() { return Grade(GetClothesCombat()); }
    public static EnumCombatGrade GetWeaponAvatarCombatGrade() { return Grade(GetTotalWeaponAvatarCombatValue()); }
    public static EnumCombatGrade GetPhalanxCombatGrade() { return Grade(GetTotalPhalanxCombat()); }
    public static EnumCombatGrade GetCardCombatGrade() { return Grade(GetCurrentUseCardTeamCombat(CombatValueType.AttackCombat)); }
    public static EnumCombatGrade GetPetCombatGrade() { return Grade(GetTotalPetCombat()); }
    /// <summary>
    /// Reads the same pet total as GetPetCombatGrade, so both always give the same grade.
    /// </summary>
    public static EnumCombatGrade GetHolyMonsterCombatGrade() { return Grade(GetTotalPetCombat()); }
    public static EnumCombatGrade GetRideCombatGrade() { return Grade(GetTotalRideCombat()); }
    public static EnumCombatGrade GetMagicWeaponCombatGrade() { return Grade(GetTotalMagicWeaponCombat()); }
    public static EnumCombatGrade GetSkillCombatGrade() { return Grade(GetSkillCombatValue(CombatValueType.AttackCombat)); }
    public static EnumCombatGrade GetSkillGrade() { return GetSkillCombatGrade(); }
}
