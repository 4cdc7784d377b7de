/*
 * Passes when CCardSys returns an enabled card for the ID in param 0. The event data, even when
 * null, is ignored.
 */
using UnityEngine;

// 拥有指定卡牌
public class NewPlayerGuideStepConditionHaveCard : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        int id = GetIntParam(0);
        return CCardSys.Instance.GetEnableCardByID(id) != null;
    }
}
