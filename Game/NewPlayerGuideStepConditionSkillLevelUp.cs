/*
 * Looks up a skill by weapon ID (param 0) and string key (param 1) in the current weapon list. It
 * passes when the skill's level reaches param 2, and a missing skill fails.
 */
using UnityEngine;

// 技能等级大于多少
public class NewPlayerGuideStepConditionSkillLevelUp : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList,
                                             GetIntParam(0), GetStringParam(1));
        if (NullUtil.IsNull(skill))
        {
            return false;
        }
        return skill.m_level >= GetIntParam(2);
    }
}
