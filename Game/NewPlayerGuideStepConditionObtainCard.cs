/*
 * Checks card ownership. Mode 1 in param 0 passes when the card ID in param 1 is owned, and mode 2
 * passes when at least param 1 enabled cards exist. Event data of this type with parameters uses
 * the base comparison of slots 0–1.
 */
using UnityEngine;

public class NewPlayerGuideStepConditionObtainCard : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (NullUtil.IsNull(npgtd) || npgtd.m_type != m_type || npgtd.GetParamsCount() <= 0)
        {
            return CheckParam();
        }
        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    {
        int fType = GetIntParam(0);
        if (fType == 1)
        {
            return CCardSys.Instance.CheckCardHasOwnedByID(GetIntParam(1));
        }
        else if (fType == 2)
        {
            return GetIntParam(1) <= CCardSys.Instance.GetEnableCardList().Count;
        }
        return false;
    }
}
