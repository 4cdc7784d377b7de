/*
 * Passes whenever CPlayerTitleSys.CheckAllTitleRedPoint reports true. Params and event data are
 * ignored.
 */
using UnityEngine;

// 获取称号
public class NewPlayerGuideStepConditionObtainTitle : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        return CPlayerTitleSys.Instance.CheckAllTitleRedPoint();
    }
}
