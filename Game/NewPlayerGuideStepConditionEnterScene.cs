/*
 * Passes when param 0 equals the integer value of GameRoot's current state type. Event data of
 * this condition's type goes to the base comparison of slot 0.
 */
using UnityEngine;

// 进入场景
public class NewPlayerGuideStepConditionEnterScene : NewPlayerGuideStepCondition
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
        return GetIntParam(0) == (int)GameRoot.Instance.GetCurStateType();
    }
}
