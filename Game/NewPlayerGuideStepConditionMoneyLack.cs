/*
 * Without event data of its own type this condition always fails. Only such event data can pass,
 * through the base comparison of slot 0.
 */
using UnityEngine;

// 金钱不足
public class NewPlayerGuideStepConditionMoneyLack : NewPlayerGuideStepCondition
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
        return false;
    }
}
