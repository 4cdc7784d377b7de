/*
 * Passes exactly when event data of this condition's own type arrives. Live state and params are
 * never checked.
 */
using UnityEngine;

// 触发QTE
public class NewPlayerGuideStepConditionTriggerQTE : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return false;
        }

        return true;
    }
}
