/*
 * Without event data of its own type this condition always fails. With it, the result comes from
 * the base comparison of slots 0 and 1.
 */
using UnityEngine;

public class NewPlayerGuideStepConditionEvolveEquipment : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    {
        return false;
    }
}
