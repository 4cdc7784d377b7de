/*
 * Passes only when the VIP level equals param 0 exactly. Event data of this condition's type goes
 * to the base comparison of slot 0.
 */
using UnityEngine;

// VIP等级是否等于
public class NewPlayerGuideStepConditionVIPLevelUp : NewPlayerGuideStepCondition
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
        return GetIntParam(0) == VipSys.Instance.GetVipLv();
    }
}
