/*
 * Passes when the weapon skill whose ID is in param 0 has a nonzero level in the current weapon
 * list. Event data of this condition's own type instead goes to the base comparison of slot 0.
 */
using System.Collections.Generic;
using UnityEngine;

// 获取技能
public class NewPlayerGuideConditionObtainSkill : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd, 0);
    }

    protected override bool CheckParam()
    {
        int weaponType = GetIntParam(0);
        var weaponList = PSkillSys.Instance.m_weaponList;
        int lv = PSkillSys.Instance.GetSkillLvById(weaponList, weaponType);
        return lv != 0;
    }
}
