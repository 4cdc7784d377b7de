/*
 * Defers wholly to base overloads: the parameterless CheckParam without matching event data, and
 * otherwise the base comparison of slot 0.
 */
using UnityEngine;

// 开启新系统
public class NewPlayerGuideStepConditionOpenSystem : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd, 0);
    }
}
