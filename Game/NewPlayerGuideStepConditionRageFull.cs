/*
 * Passes when the local player's rage is full. Event data of this condition's type goes to the
 * base one-argument CheckParam overload instead of the live check.
 */
using UnityEngine;

// 怒气是否满
public class NewPlayerGuideStepConditionRageFull : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type)
        {
            return CheckParam();
        }

        return CheckParam(npgtd);
    }

    protected override bool CheckParam()
    {
        return CPlayer.GetSelf().m_rage.IsRageFull();
    }
}
