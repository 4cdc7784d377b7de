/*
 * Relies on base CheckParam overloads: the parameterless one without matching event data, and
 * otherwise the one-argument overload taking the event data.
 */
using UnityEngine;

// 是否送过花蕊
public class NewPlayerGuideStepConditionSendFlower : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd);
    }
}
